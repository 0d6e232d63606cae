/*
 * Six unlock kinds numbered from one; zero matches none.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum UnlockType
    {
        Sale = 1,
        Tour = 2,
        Loading = 3,
        Order = 4,
        ArticleConvert = 5,
        AdminSettings = 6
    }
}

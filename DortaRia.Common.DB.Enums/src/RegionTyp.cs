/*
 * Two region kinds stored as int, starting at one; zero is undefined.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum RegionTyp : int
    {
        Loadlocation = 1,
        Abladestelle = 2
    };
}

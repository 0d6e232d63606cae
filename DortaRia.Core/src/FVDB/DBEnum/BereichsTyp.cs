/*
 * Five kinds numbered 0 to 4; notSet is zero and therefore the default.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum BereichsTyp
    {
        notSet,
        verkauf,
        kaution,
        motorgas,
        returns
    }
}

/*
 * Nine names numbered 0 to 8 by position; inserting one shifts all later values.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tADR
    {
        id,
        unNr,
        unSubGroup,
        info,
        mengenTyp,
        faktorID,
        faktorTemperatur,
        changeDate,
        infoResourceID,
    }
}

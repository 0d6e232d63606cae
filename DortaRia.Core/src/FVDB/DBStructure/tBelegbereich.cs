/*
 * Ten names numbered 0 to 9 by position, deviceID first and changeDate last.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tBelegbereich
    {
        deviceID,
        firmenID,
        typ,
        beleg1von,
        beleg1bis,
        beleg2von,
        beleg2bis,
        belegStart,
        activeBeleg,
        changeDate
    }
}

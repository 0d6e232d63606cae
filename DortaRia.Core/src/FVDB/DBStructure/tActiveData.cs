/*
 * Three names, id, wert and changeDate, numbered 0 to 2.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tActiveData
    {
        id,
        wert,
        changeDate
    }
}

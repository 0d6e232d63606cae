/*
 * Byte groupings numbered 0 to 3; Default is zero.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum safetySumtyp : byte
    {
        Default = 0,
        Kennzeichen = 1,
        KFZTyp = 2,
        DatenGebiet = 3
    }
}

/*
 * Four safety sum kinds; Default is zero, the value when unset.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum SafetySumTyp
    {
        Default = 0,
        Kennzeichen = 1,
        KfzTyp = 2,
        DatenGebiet = 3
    }
}

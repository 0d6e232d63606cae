/*
 * Measuring system types numbered 0 to 17. Bartec, Sening and Otc90 match MeasurementSystemDevice,
 * but later names are one lower, because that enum has DebugTest at 4. For example, Flowcom is 6
 * here and 7 there.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    public enum TypMeasuringSystem
    {
        Unknown = 0,
        Bartec = 1,
        Sening = 2,
        Otc90 = 3,
        Bartec136 = 4,
        BartecTiger = 5,
        Flowcom = 6,
        LiquipEmh600 = 7,
        Tecalemit = 8,
        HaarXMaster = 9,
        LiquidControlsLcr2 = 10,
        SimpleRegister = 11,
        GardnerDenverDataPlus2 = 12,
        GardnerDenverLc98 = 13,
        Tcs3000 = 14,
        LiquipDfv100 = 15,
        MidComECount = 16,
        LiquidControlsLcrIQ = 17
    }
}

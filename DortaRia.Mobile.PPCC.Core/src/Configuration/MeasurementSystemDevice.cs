namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    /// <summary>
    /// No specific values for Liquip - you need XFlow-PPCC-Mess-Protokoll.pdf, which is Liquip confidential.
    /// </summary>
    public enum MeasurementSystemDevice
    {
        /// <summary>
        /// Values are stored and differ from TypMeasuringSystem and SerialPortDevice; for example,
        /// Bartec136 is 5 here but 4 in TypMeasuringSystem. Always map between them by name.
        /// </summary>
        None = 0,
        Bartec = 1,
        Sening = 2,
        Otc90 = 3,
        DebugTest = 4,
        Bartec136 = 5,
        BartecTiger = 6,
        Flowcom = 7,
        LiquipEmh600 = 8,
        Tecalemit = 9,
        HaarXMaster = 10,
        LiquidControlsLcr2 = 11,
        SimpleRegister = 12,
        GardnerDenverDataPlus2 = 13,
        GardnerDenverLc98 = 14,
        Tcs3000 = 15,
        LiquipDfv100 = 16,
        MidComECount = 17,
        LiquidControlsLcrIQ = 18
    }
}

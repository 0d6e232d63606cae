namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Referrenced as byte in the database.
    /// </summary>
    public enum MessdatenTyp
    {
        NotUsed = 0,
        /// <summary>
        /// The trailing numbers list the record codes each system delivers.
        /// </summary>
        Bartec = 1, // 101,102,103,104,105,106,107,115 //nimmt nur der FITA von der peco
        Sening = 2, // 101,102,103,104,105,106,107,115 //TCS -> nimmt das NG305 und der NA270
        UserEdit = 3, // 101,102,103,104,105,106,107,115 //manuelle eingabe
        Flowcom = 4, // 011,021,022,027,029,103,105,106,107 //elektonisch neuerstes verahren
        Liquip = 5, // 111,121,125,127,129,103,105,106,107 //digital-elektro hebel
        Tecalemit = 6, // 121,122,125,-->127,128,103,105,106,107 //mechaischer hubzählwerk
        /// <summary>
        /// Per the existing note, no key value or file is handed over for this system.
        /// </summary>
        HaarXMaster = 7, //123 //--> leider kein krit. wert/datei übergaben beim fv33
        LiquidControlsLcr2 = 8,
        SimpleRegister = 9,
        /// <summary>
        /// Gardner Denver DataPlus2
        /// </summary>
        GardnerDenverDataPlus2 = 10,
        /// <summary>
        /// Gardner Denver LC 98
        /// </summary>
        GardnerDenverLc98 = 11,
        /// <summary>
        ///  Gilbarco -> kombinierte Erfassung mit
        /// Temola (Temperatur) und
        /// Veeders (Füllung)
        /// </summary>
        Tcs3000 = 12,
        /// <summary>
        /// Octagon/MidCom eCount
        /// </summary>
        MidComECount = 13
    }
}

namespace DortaRia.Core.FVDB.DBEnum
{
    public enum PrinterType
    {
        /// <summary>
        /// Für Testzwecke - Druckausgabe nach Excel-Sheet - Eintrag [ CUSTOM:false:NoPrinter:: - Datei LST in Pfad fahrverksystem/out 
        /// </summary>
        NoPrinter,
        /// <summary>
        /// Values follow declaration order after NoPrinter, which is 0.
        /// </summary>
        Oneil,
        Seiko,
        TallyGenicom,
        EpsonTmU295,
        Sening590,
        TallyBartec,
        IntermecPB51,
        TallyCodepage437,
        Blaster,
        TallyDP580,
        Pdf,
        ZebraImz320,
        IntermecPC43d
    }
}

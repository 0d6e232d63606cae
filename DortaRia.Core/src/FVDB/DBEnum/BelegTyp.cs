namespace DortaRia.Core.FVDB.DBEnum
{
    /// <summary>
    /// Starts at 1; 0 is unnamed. Implicit members continue from Inventur=13: TourPapiere 14 up to
    /// DeliveryAuthorizationDocument 20.
    /// </summary>
    public enum BelegTyp : byte
    {
        Barverkauf = 1,
        Lieferschein = 2,
        Rechnung = 3,
        Lieferschein_Rechnung_Barverkauf = 4,
        LieferscheinMitPreis = 5,
        LiefuAuftrBestaet_OhnePreis = 6,
        LiefuAuftrBestaet_MitPreis = 7,
        Quittung = 9,
        Befoerderungspapier = 10,
        Bankeinzug=11,
        MesssystemBeleg=12,
        Inventur=13,
        TourPapiere, //Touren-Etikette / Tourplan
        Assessment, // Gefahrgutbeförderung/Beladung (FS II G)
        SafetyCheck,
        CustomerDocument,
        LoadingReceipt, // Lieferschein - aus Ladung
        LoadPlan,
        DeliveryAuthorizationDocument,

        /// <summary>
        /// Zahlschein values 100 to 102 sit apart from the document types below 100.
        /// </summary>
        Zahlschein = 100,
        ZahlscheinBank = 101,
        ZahlscheinEmpty = 102,

        //Don 't make new entries greater than 100 !
        Sammelabrechnung = 50,
        /// <summary>
        /// Values 50 to 52 are fixed; implicit additions after Inventur count up from 20 and must
        /// stay below 50.
        /// </summary>
        Verkaufsprotokoll = 51, // Don 't use this
        CashBalance=52,

        // The names the print-sale icons use: a cash sale, a card payment at the terminal, and
        // the document decided after printing.
        Bar = Barverkauf,
        EC_Automat = 8,
        DecideAfterPrint = Lieferschein_Rechnung_Barverkauf
    }
}

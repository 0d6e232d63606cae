/*
 * Byte print kinds. VerkBeleg to Inventur are set explicitly as 1 to 7, then the implicit values
 * carry on from TourPapiere at 8 to LoadPlan at 15. Zero has no name.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum PrintBelegTyp : byte
    {
        VerkBeleg = 1,
        Verkaufsprot = 2,
        SammelAbr = 3,
        BelegVordruck = 4,
        ADR = 5,
        MSBeleg=6,
        Inventur = 7,
        TourPapiere, //Touren-Etikette / Tourplan
        TourPlain, //Touren-Etikette / Tourplan
        Assessment, //Gefahrgutbeförderung / Beladung (FS II G)
        SafetyCheck,
        CashBalance,
        CustomerDocument,
        LoadingReceipt,
        LoadPlan
    }
}

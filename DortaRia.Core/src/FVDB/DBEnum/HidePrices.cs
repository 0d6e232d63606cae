/*
 * Three levels numbered 0 to 2; Never is zero and the default.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum HidePrices
    {
        Never,
        WhenOnlyDeliveryNoteAllowed,
        AlwaysOnScreenNeverOnPrintOut
    }
}

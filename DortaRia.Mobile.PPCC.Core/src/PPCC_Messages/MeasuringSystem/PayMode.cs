/*
 * Payment method of a delivery; NotDefined is 0 and is the default.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    public enum PayMode
    {
        NotDefined,
        Cash,
        Check,
        CreditCard
    }
}

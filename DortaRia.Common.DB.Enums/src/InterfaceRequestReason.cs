/*
 * Request reasons numbered 1 and 2; 0 names neither of them.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum InterfaceRequestReason
    {
        TransactionCompleted = 1,
        GetPrice = 2,
    }
}

/*
 * Three options; None is zero and the default, followed by two print groupings.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum AllowMultiCustomerForOsr
    {
        None,
        PrintPerDeliveryLocation,
        PrintPerBillingCustomer
    }
}

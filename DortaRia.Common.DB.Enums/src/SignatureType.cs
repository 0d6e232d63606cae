/*
 * Five signature kinds numbered from one; zero matches none.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum SignatureType
    {
        Sale = 1,
        SafetyCheck = 2,
        TourEnd = 3,
        SaleStart = 4,
        DeliveryAuthorization = 5
    };
}

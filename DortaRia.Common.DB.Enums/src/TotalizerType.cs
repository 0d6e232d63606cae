/*
 * Byte-sized totalizer points. None is zero, then come trip start, continued and end, followed by
 * start and end pairs for sale, compartment transfer and sale item.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum TotalizerType : byte
    {
        None = 0,
        TripStart = 1,
        TripContinued = 2,
        TripEnd = 3,
        SaleStart = 4,
        SaleEnd = 5,
        CompartmentTransferStart = 6,
        CompartmentTransferEnd = 7,
        RegisterDeliveryData = 8,
        SaleItemStart = 9,
        SaleItemEnd = 10,
        // Names the code also uses for these values.
        RegistrationData = RegisterDeliveryData,
    }
}

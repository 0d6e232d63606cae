/*
 * Receipt kinds, each pairing a delivery ticket or bill with a unit; values 0 to 2 use liters, 3
 * to 5 kilograms.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    public enum ReceiptType
    {
        /// <summary>
        /// -1 lies outside both ranges and leaves the choice to the driver.
        /// </summary>
        DriverSelects = -1,
        DeliveryTicketWithoutPriceUnitLiter = 0,
        DeliveryTicketWithPriceUnitLiter = 1,
        BillUnitLiter = 2,
        DeliveryTicketWithoutPriceUnitKg = 3,
        DeliveryTicketWithPriceUnitKg = 4,
        BillUnitKg = 5
    }
}

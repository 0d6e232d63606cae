namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Chooses which pair of Order item summary and detail members an additional field is shown
    /// with.
    /// </summary>
    public enum AdditionalFieldOrderItemLocation
    {
        /// <summary>
        /// Order.ItemsSummary, Order.ItemDetails
        /// </summary>
        NormalOrders = 0,

        /// <summary>
        /// Order.ItemsSummaryOsr(), Order.ItemDetailsOsr
        /// </summary>
        OsrOrders = 1,

        /// <summary>
        /// Order.ItemsSummaryOsrNewEquipment, Order.ItemDetailsOsrNewEquipment
        /// </summary>
        OsrOrdersNewEquipment = 2
    }
}

namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Values are not flags; only one receipt grouping applies at a time.
    /// </summary>
    public enum AllowMultiCustomers
    {
        None = 0,

        /// <summary>
        /// A order receipt per delivery location in every session
        /// </summary>
        PrintPerDeliveryLocation = 1,

        /// <summary>
        /// A order receipt per billing customer in every session
        /// </summary>
        PrintPerBillingCustomer = 2,
    }
}

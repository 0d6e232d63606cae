namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Starts at one; a default value matches no group.
    /// </summary>
    public enum SafetyGroup
    {
        Login = 1,
        Customer = 2,
        Order = 3,
        OrderItem = 4,
        SaleProduct = 5,
        LoadingAdditionalFields = 6,
        TripClose = 7,
        Route = 8,
        TripItemClose = 9,
        StockReconciliation = 10,
        Logout = 11,
        VehicleInspection = 12,
        LoadingProduct = 13
    }
}

namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Groups start at one; zero is NotSet, so a default value matches no group.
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
        LoadingProduct = 13,
        // Names the code also uses for these values.
        NotSet = 0,
        Abmeldung = Logout,
        TourClose = TripClose,
        CustomerSafety = Customer,
        TourStart = Route,
        LoadedArticle = LoadingProduct,
        OsrStart = 14,
        EmptyArticle = 15,
        ReturnArticle = 16,
        ReplacementVehicle = 17,
        LoginReplacementVehicle = 18,
        Customer2 = 19,
        // The names the safety check screen titles use: a stop's customer, the product picked
        // up, delivered or charged as container, and the route deviation; a time deviation has
        // a group of its own.
        Stop = Customer,
        Stop2 = Customer2,
        PickUp = LoadedArticle,
        Delivery = SaleProduct,
        ContainerCharge = EmptyArticle,
        RouteDeviation = Route,
        TimeDeviation = 20,
    }
}

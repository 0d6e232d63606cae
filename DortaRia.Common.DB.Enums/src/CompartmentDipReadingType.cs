namespace DortaRia.Common.DB.Enums
{
    public enum CompartmentDipReadingType : byte
    {
        TripStart = 1,
        TripEnd = 2,
        LoadingEnd = 3,
        SaleEnd = 4,
        Inventory = 5,
        // Names the code also uses for these values.
        BeforeUnloading = 6,
    }
}

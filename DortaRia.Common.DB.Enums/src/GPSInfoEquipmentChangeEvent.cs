namespace DortaRia.Common.DB.Enums
{
    public enum GPSInfoEquipmentChangeEvent
    {
        New = 0,
        MoveFrom = 1,
        MoveTo = 2,
        BarcodeChange = 3,
        // Names the code also uses for these values.
        ClosedValve_AddNewTankAfterFueling = 4,
    }
}

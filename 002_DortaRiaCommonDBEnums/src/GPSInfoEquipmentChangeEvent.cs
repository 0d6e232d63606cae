namespace DortaRia.Common.DB.Enums
{
    public enum GPSInfoEquipmentChangeEvent
    {
        New = 0,
        MoveFrom = 1,
        MoveTo = 2,
        BarcodeChange = 3
    }
}

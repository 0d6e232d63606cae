namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    /// <summary>
    /// Icon shown next to an editable data field.
    /// </summary>
    public enum DataFieldIcon
    {
        Truck,
        Person,
        // The names the icon converter uses.
        TruckSearch = Truck,
        Driver = Person
    }
}

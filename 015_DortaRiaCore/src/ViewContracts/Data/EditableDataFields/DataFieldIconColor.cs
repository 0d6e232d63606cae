namespace DortaRia.Core.ViewContracts.Data.EditableDataFields
{
    /// <summary>
    /// Colour for a data field icon, in full and light variants.
    /// </summary>
    public enum DataFieldIconColor
    {
        Green,
        Red,
        LightGreen,
        LightRed,
    }
}

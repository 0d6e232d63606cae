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
        Black,
        /// <summary>The icon in the view's own color.</summary>
        Default,
        // Names the Android views use for the driver's answer colors.
        DriverPositive = LightGreen,
        DriverNegative = Red,
        DriverContarcted = LightRed,
    }
}

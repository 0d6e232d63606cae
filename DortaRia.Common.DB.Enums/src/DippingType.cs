namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// IsPercent treats values 1 and 4 as percent readings.
    /// </summary>
    public enum DippingType
    {
        None = 0,

        PercentWithDippingLabel = 1,

        Inch = 2,

        Centimeter = 3,

        PercentWithPercentageLabel = 4,

        Litres = 5,

        Gallons = 6,
        // Names the code also uses for these values.
        none = None,
        Integration = 7,
    }
}

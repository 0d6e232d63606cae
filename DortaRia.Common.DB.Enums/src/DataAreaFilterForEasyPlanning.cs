namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Both filters match on an external number column that is not a foreign key.
    /// </summary>
    public enum DataAreaFilterForEasyPlanning
    {
        Disabled = 0,

        /// <summary>
        /// Not a foreign key
        /// </summary>
        UseCustomerExtNr1 = 1,

        /// <summary>
        /// Not a foreign key
        /// </summary>
        UseOrderExtNr1 = 2
    }
}

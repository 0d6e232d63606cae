namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Stored values are persisted, so existing numbers must not be renumbered.
    /// </summary>
    public enum ArtikelUmwandlungTyp
    {
        /// <summary>
        /// Wird beim Import auf Normal korrigiert
        /// </summary>
        Unknown = 0,

        Normal = 1,

        /// <summary>
        /// Umwandlung darf nicht geändert werden
        /// </summary>
        Locked = 2,

        Spuelung_A = 3,

        Spuelung_B = 4,

        Spuelung_C = 5,

        Spuelung_D = 6,

        InventoryToDeliveryProduct = 7,
        // Names the code also uses for these values.
        BeiBeladungAbAufbau = 8,
    }
}

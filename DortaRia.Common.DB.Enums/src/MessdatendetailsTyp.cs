/*
 * Measurement detail kinds numbered 1 to 14, with one further name for an existing value.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum MessdatendetailsTyp
    {
        Beleg = 1,
        Nullbeleg = 2,
        UserEditBeleg = 3,
        UserEditNullbeleg = 4,
        UserEditSpuelung = 5,
        Spuelung = 6,
        GravityDrop = 7,
        UserEditCompartmentTransfer = 8,
        CompartmentTransfer = 9,
        TotalizerDifference = 10,
        UnaccountedDeliveryData = 11,
        OsrEndDeliveryData = 12,
        CorrectionBasedOnOsrEndDeliveryData = 13,
        // Names the code also uses for these values.
        Post = 14,
        /// <summary>
        /// Shares value 11 with UnaccountedDeliveryData, so the two names compare equal, and
        /// Enum.GetName or ToString may return either name.
        /// </summary>
        UngebuchteZaehlerEntnahme = UnaccountedDeliveryData,
    }
}

namespace DortaRia.Core.FVDB.DBEnum
{
    /// <summary>
    /// SendProductsAndPresets is 0, the default.
    /// </summary>
    public enum RegisterOrderDataSendMode
    {
        SendProductsAndPresets,  // Verkaufsort - Produkte und Vorgaben senden
        SendNothing,                    // Verkaufsort - es wird bei Freigabe nichts gesendet
        SendProductsWithoutPresets,  // Verkaufsort - Produkte senden, Vorgaben laden
    }
}

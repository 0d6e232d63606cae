namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Stored as a byte; value 7 is not used, and 60 and 61 are a separate block.
    /// </summary>
    public enum FakturatextBelegart : byte
    {
        FZBar = 1, //Barverkauf
        FZLief = 2, //Verkauf gegen Lieferschein
        FZRech = 3, //Verkauf gegen Rechnung
        FZAlle = 4, //Alle Belegarten für FZ
        SamlAbrKZ = 5,
        SamlAbrFZ = 6,
        KZBar = 8,
        KZLief = 9, //Einkauf gegen Lieferscheinnr.
        KZRech = 10, //Einkauf gegen Rechnung (keine nr.)
        KZAlle = 11,
        AdrPapier = 12,
        FZpgZaehler = 60, //Druck per
        FZpgPauschale = 61
    }
}

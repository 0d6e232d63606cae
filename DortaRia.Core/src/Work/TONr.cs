namespace DortaRia.Core.Work
{
    /// <summary>
    /// Columns of a line of the sale being entered (VerkaufTable.Verkauf), in column order; each
    /// line becomes a tVerkauflinie row when the sale is stored.
    /// </summary>
    public enum TONr
    {
        Eintrag = 0,
        ArtID = 1,
        ArtNr = 2,
        Bez = 3,
        Menge = 4,
        /// <summary>Quantity delivered beyond the order.</summary>
        Menge_Mehr = 5,
        Preis = 6,
        Rabatt = 7,
        MwSt = 8,
        Text = 9,
        /// <summary>The line is a text line, not an article.</summary>
        IsText = 10,
        TankNr = 11,
        BestellID = 12,
        BestellEintrag = 13,
        CustomerContractID = 14,
        UnloadPointCustomerPos = 15,
        /// <summary>The driver's answer whether the tank was not filled up completely (null: not asked).</summary>
        TankFull = 16,
    }
}

namespace DortaRia.Core.FVDB.Sonderpreis
{
    /// <summary>A price that holds from a quantity on (tiers are kept by descending quantity).</summary>
    public class PriceTier
    {
        public decimal Quantity { get; set; }
        public decimal? Price { get; set; }
    }

    /// <summary>
    /// The surcharge for selling less than a minimum quantity; such a sale may be limited to a
    /// delivery note.
    /// </summary>
    public class MindermengenInfo
    {
        public decimal Mindestmenge { get; set; }
        public decimal Zuschlag { get; set; }
        public bool NurLieferschein { get; set; }

        public bool IsMinderMengeInUse(decimal menge) => menge > 0 && menge < Mindestmenge;

        /// <summary>The price with the surcharge when the quantity is below the minimum.</summary>
        public decimal GetPreis(decimal menge, decimal preis) => IsMinderMengeInUse(menge) ? preis + Zuschlag : preis;

        public bool MindestbestandOnlyLieferschein(decimal menge) => NurLieferschein && IsMinderMengeInUse(menge);
    }
}

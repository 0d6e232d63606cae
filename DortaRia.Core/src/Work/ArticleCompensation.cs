/*
 * Tracks a compensating article by its ID and an availability flag, and converts stock counts
 * between units through an optional Umrechnungsfaktor. GetCompensationStock multiplies the
 * article's stock by Faktor.Faktor, while Convert divides by it and rounds, so the two work in
 * opposite directions. Without a Faktor, both pass the value through unchanged.
 */
using System;
using Newtonsoft.Json;
using DortaRia.Core.FVCommon.Math;

namespace DortaRia.Core.Work
{
    [Serializable]
    public class ArticleCompensation
    {
        [JsonProperty]
        private bool _verfuegbar;

        [JsonProperty]
        public int ArtID { get; private set; }

        public decimal StockStk { get; set; }

        public Umrechnungsfaktor Faktor { get; set; }

        private ArticleCompensation()
        {
        }

        public ArticleCompensation(int artID, bool verfuegbar)
        {
            this.ArtID = artID;
            this._verfuegbar = verfuegbar;
        }

        public bool IsAvailable
        {
            // An ArtID of 0 or less counts as unavailable, whatever the flag says.
            get { return this.ArtID > 0 && this._verfuegbar; }
        }

        public decimal GetCompensationStock()
        {
            var lagerInfo = FvRegistry.Resolve<ILagerstandInfo>().GetLagerStand(ArtID);
            if (this.Faktor != null)
            {
                return lagerInfo.LagerstandOrig * this.Faktor.Faktor;
            }

            return lagerInfo.LagerstandOrig;
        }

        public decimal Convert(decimal masterStockCount)
        {
            if (this.Faktor != null)
            {
                // For example, 5000 with a Faktor of 1000 gives 5 before rounding. A Faktor of 0
                // throws DivideByZeroException.
                return FVRound.round(masterStockCount / this.Faktor.Faktor);
            }

            return masterStockCount;
        }
    }
}

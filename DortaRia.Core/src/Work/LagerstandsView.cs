using DortaRia.Core.DispoInfo;
using DortaRia.Core.FVDB.LagerLadung;
using DortaRia.Core.FVDB.VerkaufPayment;
using DortaRia.Core.Messsystem.CompartmentData;

namespace DortaRia.Core.Work
{
    /// <summary>The stock of an article: as booked, as loaded, and what is still free after the sale being entered.</summary>
    public class LagerstandsInfo
    {
        public int ArtID { get; set; }
        public decimal LagerstandOrig { get; set; }
        public decimal BeladeLagerstand { get; set; }
        public decimal InVerkauf { get; set; }
        public decimal Verfuegbar => LagerstandOrig - InVerkauf;
    }

    /// <summary>
    /// The stock on the vehicle as the screens show it: the booked stock (tLager) less what the
    /// sale being entered takes. Booked stocks are cached until an article is reset.
    /// </summary>
    public class LagerstandsView : ILagerstandInfo
    {
        private readonly VerkaufTable _tempVerkauf;
        private readonly Beladung _tempBeladung;
        private readonly Dictionary<int, (decimal stand, decimal beladeStand)> _booked = new Dictionary<int, (decimal, decimal)>();

        public LagerstandsView(VerkaufTable tempVerkauf, Beladung tempBeladung)
        {
            _tempVerkauf = tempVerkauf;
            _tempBeladung = tempBeladung;
        }

        /// <summary>Only while selling does the sale being entered take stock.</summary>
        public workingModeTyp WorkingMode { get; set; }

        public LagerstandsInfo GetLagerStand(Article article) => GetLagerStand(article.ID);

        public LagerstandsInfo GetLagerStand(int artID)
        {
            (decimal stand, decimal beladeStand) booked;
            lock (_booked)
            {
                if (!_booked.TryGetValue(artID, out booked))
                {
                    decimal stand = 0, beladeStand = 0;
                    new LagerDB().GetLagerStand(artID, ref stand, ref beladeStand);
                    booked = (stand, beladeStand);
                    _booked[artID] = booked;
                }
            }

            var inSale = 0m;
            if (WorkingMode == workingModeTyp.verkauf && _tempVerkauf?.Verkauf != null)
            {
                inSale = _tempVerkauf.Verkauf.Rows.Cast<System.Data.DataRow>()
                    .Where(r => r[(int)TONr.ArtID] is int id && id == artID)
                    .Sum(r => (r[(int)TONr.Menge] as decimal? ?? 0) + (r[(int)TONr.Menge_Mehr] as decimal? ?? 0));
            }
            return new LagerstandsInfo { ArtID = artID, LagerstandOrig = booked.stand, BeladeLagerstand = booked.beladeStand, InVerkauf = inSale };
        }

        /// <summary>The article whose stock stands in for this one (its substitute), 0 when there is none.</summary>
        public int GetCompensationArticle(int artID) => new FVDB.Artikel.ArtikelDB().GetSubstituteId(artID);

        /// <summary>The booked stock of the article is read again on next use.</summary>
        public void ResetArtikel(int artID)
        {
            lock (_booked)
                _booked.Remove(artID);
        }

        /// <summary>After quantities of a spray-fill article were turned round (cancellation), its stock is read again.</summary>
        public void ToggleSprayFillInfoIfExisting(int artID, bool reload)
        {
            if (reload)
                ResetArtikel(artID);
        }

        public void Cleanup()
        {
            lock (_booked)
                _booked.Clear();
        }
    }
}

using System.Data;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.Artikel;

namespace DortaRia.Core.Work
{
    /// <summary>Books an article quantity into the temporary sale (a line of the order being delivered).</summary>
    public class BookArticle
    {
        private readonly IWorkContext _workContext;

        public BookArticle(IWorkContext workContext)
        {
            _workContext = workContext;
        }

        /// <summary>
        /// Puts the quantity on the sale line of the article at the order entry (tourInfo) and
        /// tank; with addAsNewLine (or when there is none) a new line is added. articleHasMs marks
        /// a quantity from the registers; TankID is the unload point (tank) it went to.
        /// Returns the line (Eintrag), 0 when the article is unknown.
        /// </summary>
        public int BookArticleToTempVerkauf(int artID, decimal menge, bool addAsNewLine, TourInfo tourInfo,
            int tankNumber = 0, bool articleHasMs = false, bool callRecalcTempSale = false, int TankID = 0)
        {
            var sale = _workContext.TempVerkauf;
            var bestellEintrag = tourInfo?.BestellEintrag ?? 0;

            if (!addAsNewLine)
            {
                var row = sale.Verkauf.Rows.Cast<DataRow>().FirstOrDefault(r =>
                    (int)r[(int)TONr.ArtID] == artID
                    && (int)r[(int)TONr.BestellEintrag] == bestellEintrag
                    && (int)r[(int)TONr.TankNr] == tankNumber);
                if (row != null)
                {
                    row[(int)TONr.Menge] = menge;
                    Refresh(artID, callRecalcTempSale);
                    return (int)row[(int)TONr.Eintrag];
                }
            }

            var article = new ArtikelDB().GetArtikelDetails(artID);
            if (article == null)
            {
                Log.Error($"{nameof(BookArticleToTempVerkauf)}: article {artID} unknown");
                return 0;
            }
            article.TInfo = tourInfo ?? new TourInfo();
            article.TankNr = tankNumber;
            article.Customer = sale.Customer;
            var eintrag = sale.AddLine(article, menge, 0m);
            if (articleHasMs)
                Log.Trace($"Register quantity {menge} of article {artID} booked (tank {tankNumber}, unload point {TankID})", LogCategory.Register);
            Refresh(artID, callRecalcTempSale);
            return eintrag;
        }

        private static void Refresh(int artID, bool recalc)
        {
            if (recalc)
                FvRegistry.Resolve<LagerstandsView>()?.ResetArtikel(artID);
        }
    }
}

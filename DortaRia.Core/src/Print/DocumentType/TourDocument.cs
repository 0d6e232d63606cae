using System.Data;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Print.Extensions;
using DortaRia.Core.Print.Model;
using DortaRia.Core.Print.Printer;
using DortaRia.Core.Work;

namespace DortaRia.Core.Print.DocumentType
{
    /// <summary>
    /// A tour document from its layout (tPrinterForm of its document type): the tour, session and driver as keywords,
    /// the document's rows as the table. Tour papers list the tour's orders with their products (in the tour's
    /// order); the sales log lists the receipts of the tour (sales protocol per trip) or of the session, a cancelled
    /// one with its flag (Storno: a cancellation keeps the sale's row, no counter-row); the loading
    /// receipt lists what the tour's loadings loaded.
    /// </summary>
    public class TourDocument : InitPrinter
    {
        private const string OrdersOfTour =
            "SELECT p.sortierung AS Pos, b.bestellnr AS Bestellnr, k.Name1 AS Kunde, k.ort AS Ort, a.bez AS Bez, i.menge AS Menge, i.MengenEinheit AS Einheit " +
            "FROM tBestellung b JOIN tBestellInfo i ON i.tourID = b.tourID AND i.id = b.id " +
            "LEFT JOIN tTourAufbauPart p ON p.tourID = b.tourID AND p.extID = b.id AND p.typ = 2 " +
            "LEFT JOIN tKunde k ON k.id = b.kundenID AND k.pos = b.kundenPos LEFT JOIN tArtikel a ON a.id = i.artikelID " +
            "WHERE b.tourID = @id ORDER BY p.sortierung, b.id, i.eintrag";

        private const string Receipts =
            "SELECT v.Belegnr AS Belegnr, COALESCE(n.Name1, k.Name1) AS Kunde, v.Wertex AS Wertex, v.Wertin AS Wertin, v.Storno AS Storno FROM tVerkauf v " +
            "LEFT JOIN tKunde k ON k.id = v.kundenID AND k.pos = v.kundenPos " +
            "LEFT JOIN tKundeNeu n ON n.verkaufID = v.id AND n.verkaufVersion = v.version WHERE {0} = @id ORDER BY v.Belegnr";

        private const string LoadingsOfTour =
            "SELECT l.beladeID AS Beladung, o.Name1 AS Ladestelle, a.bez AS Bez, l.LADUNGMENGE AS Menge, a.MengenEinheit AS Einheit FROM tLadung l " +
            "LEFT JOIN tLoadlocation o ON o.id = l.loadLocID LEFT JOIN tArtikel a ON a.id = l.artID WHERE l.tourID = @id AND l.typ = 1 ORDER BY l.DateTime, l.id";

        public TourDocument(IWorkContext context, IPrinter printer = null) : base(context, printer)
        {
        }

        /// <summary>
        /// The document type of the selected document and its rows; false for a document whose rows this build does
        /// not gather.
        /// </summary>
        private bool TryGetRows(PrintSelect document, int tourId, int sessId, out BelegTyp belegTyp, out DataTable rows)
        {
            rows = null;
            belegTyp = document switch { PrintSelect.TourPapiere => BelegTyp.TourPapiere, PrintSelect.LoadingReceipt => BelegTyp.LoadingReceipt, _ => BelegTyp.Verkaufsprotokoll };
            if (document == PrintSelect.TourPapiere)
                rows = Query(OrdersOfTour, tourId);
            else if (document == PrintSelect.LoadingReceipt)
                rows = Query(LoadingsOfTour, tourId);
            else if (document == PrintSelect.Verkaufsprotokoll)
                rows = _context.DB.svz.SalesProtocolMode == SalesProtocolMode.SalesFromTrip && tourId != 0
                    ? Query(string.Format(Receipts, "v.tourverkauf"), tourId)
                    : Query(string.Format(Receipts, "v.sessID"), sessId);
            return rows != null;
        }

        private DataTable Query(string sql, int id)
        {
            using (var command = _context.DB.GetDBConnection().CreateCommand())
            {
                command.CommandText = sql;
                command.Parameters.Add(DbParameterFactory.Create("@id", id));
                using (var reader = command.ExecuteReader())
                {
                    var table = new DataTable();
                    table.Load(reader);
                    return table;
                }
            }
        }

        /// <summary>Prints the one document of the selection for the tour; false without its rows or layout.</summary>
        public bool GeneratePrint(int tourId, PrintSelect document)
        {
            var device = FvRegistry.Resolve<KfzDeviceInfo>();
            var sessId = _context.DB.gpsDB.SessID;
            if (!TryGetRows(document, tourId, sessId, out var belegTyp, out var rows))
                return false;

            var hash = new PrintHash(_context.DB).RefreshData(_context, null, null);
            var tour = tourId == 0 ? null : _context.DB.Tour.getTourData(tourId);
            hash.SetEntry(HashKeywords.TourId, tourId);
            hash.SetEntry(HashKeywords.TourNo, tour?.TourNr ?? "");
            AddDriverData(hash, device.DeviceID, sessId);

            SetLayout(hash, belegTyp, device.FirmenID, _context.DB.svz.PrintCultureInfoStr);
            if (pageLayout == null)
                return false;

            PrintWithTable(rows);
            return Printed == PrintPrinted.printed;
        }
    }
}

/*
 * Builds a tour's per-product summary of stock on board at its start and end. The first query
 * walks the tour's tLadung bookings in session and id order and keeps, per product, the stock
 * before the first booking and after the last one. The second query walks every article with its
 * current tLager stock, filters by mode, fills in name, unit and decimal places, and emits the
 * result in article number order. Products reach the result only through this second pass, so a
 * booked product whose article row is missing, or that the mode filters out, is dropped.
 */
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.FVDB.Tour
{
    /// <summary>One product of a tour's summary: on board at the tour's start and at its end.</summary>
    public class TripProductGroup
    {
        public int ProductId { get; set; }
        public string ProductName { get; set; }
        public string Unit { get; set; }
        public byte QuantityDecimalPlaces { get; set; }
        public bool IsEmptyProduct { get; set; }
        /// <summary>
        /// GetProductSummaryForTour always sets both OnboardStart and OnboardEnd.
        /// </summary>
        public decimal? OnboardStart { get; set; }
        public decimal? OnboardEnd { get; set; }
    }

    /// <summary>What a tour took along and brought back, from its stock bookings (tLadung).</summary>
    public static class ProductSummaryDb
    {
        /// <summary>
        /// Per product the stock before the tour's first booking and after its last one; products
        /// the tour did not book count with their stock on board now for both, unless only the
        /// tour's products are asked for. The mode selects empty (returnable) and other products.
        /// </summary>
        public static List<TripProductGroup> GetProductSummaryForTour(FahrverkDB db, int tourId, bool onlyProductsOfTour, ProductMode mode)
        {
            var conn = db.GetDBConnection();
            var groups = new Dictionary<int, TripProductGroup>();
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn))
            {
                select.SELECT(tLadung.artID, tLadung.LADUNGMENGE, tLadung.STAND);
                select.WHERE().EQUAL(tLadung.tourID, tourId);
                // Ascending order is required: the start comes from a product's first row and the
                // end from its last row, so the rows must run from the earliest booking to the
                // latest.
                select.ORDERBY(new Enum[] { tLadung.sessID, tLadung.id }, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        int artId = reader.GetInt32(tLadung.artID, 0);
                        decimal stand = (decimal)reader.GetDouble(tLadung.STAND, 0);
                        if (!groups.TryGetValue(artId, out var group))
                        {
                            // STAND minus the booked quantity gives the stock before the booking;
                            // for example, STAND 120 after loading 100 gives a start of 20. A null
                            // quantity reads as 0.
                            group = new TripProductGroup { ProductId = artId, OnboardStart = stand - (decimal)reader.GetDouble(tLadung.LADUNGMENGE, 0) };
                            groups.Add(artId, group);
                        }

                        // This is overwritten on every row, so it ends as the stock after the
                        // product's last booking.
                        group.OnboardEnd = stand;
                    }
                }
            }

            var result = new List<TripProductGroup>();
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn))
            {
                select.SELECT(tArtikel.id, tArtikel.kurzBez, tArtikel.MengenEinheit, tArtikel.quantityDecimalPlaces, tArtikel.leergut, tLager.STAND);
                // The left outer join keeps articles that have no tLager row; their STAND is null.
                select.JOIN(DBTables.tArtikel, Join.LeftOuter, DBTables.tLager).EQUAL(tArtikel.id, tLager.artID);
                select.ORDERBY(tArtikel.artNr, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        int artId = reader.GetInt32(tArtikel.id, 0);
                        bool isEmpty = reader.GetBool(tArtikel.leergut, false);
                        // For example, a mode holding only EmptyProducts skips every article whose
                        // leergut flag is false; a null flag counts as false.
                        if (!mode.HasFlag(isEmpty ? ProductMode.EmptyProducts : ProductMode.NonEmptyProducts))
                            continue;
                        if (!groups.TryGetValue(artId, out var group))
                        {
                            // An unbooked product appears only when all products are asked for and
                            // its current stock is non-null and non-zero; that stock then serves
                            // as both start and end.
                            if (onlyProductsOfTour || reader.IsDBNull(tLager.STAND))
                                continue;
                            decimal stand = (decimal)reader.GetDouble(tLager.STAND, 0);
                            if (stand == 0)
                                continue;
                            group = new TripProductGroup { ProductId = artId, OnboardStart = stand, OnboardEnd = stand };
                        }

                        group.ProductName = reader.GetString(tArtikel.kurzBez, "");
                        group.Unit = reader.GetString(tArtikel.MengenEinheit, "");
                        group.QuantityDecimalPlaces = reader.GetByte(tArtikel.quantityDecimalPlaces, 0);
                        group.IsEmptyProduct = isEmpty;
                        // Booked groups are added here as well, so the result follows article
                        // number order, not booking order.
                        result.Add(group);
                    }
                }
            }

            return result;
        }
    }
}

/*
 * Builds the view objects for the tour list, the positions of one tour and the stock on board from
 * the local database. LoadTourPositions reads loadings and orders separately and hands both to
 * LoadProducts. LoadProducts queries all of the tour's product lines once and hands each position
 * its own. Child orders are then linked to their parents, and everything is sorted into build
 * order. LoadInventoryProducts joins articles with their stock rows.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.MultiplatformClasses
{
    /// <summary>Loads what the tour and stock screens list: tours, tour positions with their products, products on board.</summary>
    public static class DBLoader
    {
        /// <summary>
        /// Fetched from CoreDb on each access. LoadTours instead uses the connection passed in.
        /// </summary>
        private static IDbConnection Connection => CoreDb.GetDBConnection();

        /// <summary>
        /// The tours of the device (tTour) except deleted ones, by sort order and date; closed, sent
        /// and server-closed tours show as closed, the others as not started.
        /// </summary>
        public static List<ViewContracts.Data.Tour> LoadTours(IDbConnection conn, Action<ViewContracts.Data.Tour> startTour,
            PropertyChangedEventHandler propertyChanged)
        {
            var tours = new List<ViewContracts.Data.Tour>();
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn))
            {
                select.SELECT(tTour.id, tTour.nr, tTour.tourDate, tTour.tourInfo, tTour.loadInfo, tTour.state);
                // Deleted tours are never listed.
                select.WHERE().NOTEQUAL(tTour.state, (byte)TourState.Delete);
                select.ORDERBY(new Enum[] { tTour.sortierung, tTour.tourDate, tTour.id }, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        // A missing state reads as Open, so the tour shows as not started.
                        // Example: Sent shows as Closed, Open as NotStarted.
                        var state = (TourState)reader.GetByte(tTour.state, (byte)TourState.Open);
                        var tour = new ViewContracts.Data.Tour
                        {
                            Id = reader.GetInt32(tTour.id, 0),
                            Number = reader.GetString(tTour.nr, ""),
                            TourDate = reader.GetDateTime(tTour.tourDate, DateTime.Today),
                            TourInfo = reader.GetString(tTour.tourInfo, null),
                            LoadInfo = reader.GetString(tTour.loadInfo, null),
                            StateInternal = state,
                            State = state == TourState.Closed || state == TourState.Sent || state == TourState.ClosedByServer
                                ? TourVisualState.Closed
                                : TourVisualState.NotStarted,
                            StartTourAction = startTour,
                        };
                        // The handler is subscribed on every tour, so each tour keeps a reference
                        // to it.
                        if (propertyChanged != null)
                            tour.PropertyChanged += propertyChanged;
                        tours.Add(tour);
                    }
                }
            }

            return tours;
        }

        /// <summary>
        /// The loadings and orders of the tour in the order of the tour build, each with its
        /// products; OSR child orders are listed too and also hang under their parent order.
        /// </summary>
        public static List<TourPosition> LoadTourPositions(int tourId)
        {
            var conn = Connection;
            var positions = new List<TourPosition>();

            List<TourPositionLoading> loadings;
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn))
            {
                // The loading class sets up its own columns and joins before the tour filter is
                // added.
                TourPositionLoading.ConfigureSqlColumnsAndJoins(select);
                select.WHERE().EQUAL(tTourBeladung.tourID, tourId);
                loadings = select.ExecuteQuery<TourPositionLoading>();
            }

            // Runs on the loadings before they join the position list.
            TourPositionLoading.LoadActualEndTimes(conn, loadings);
            positions.AddRange(loadings);

            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn))
            {
                TourPositionOrder.ConfigureSqlColumnsAndJoins(select);
                select.WHERE().EQUAL(tBestellung.tourID, tourId);
                positions.AddRange(select.ExecuteQuery<TourPositionOrder>());
            }

            // Products are attached before the parent links, so a child order already carries its
            // products when it is linked.
            LoadProducts(conn, tourId, positions);

            // Example: order 7 with ParentId 5 is added to order 5's ChildTourPositions and also
            // stays in the list. A ParentId of 0 means no parent. A missing parent leaves the
            // child unlinked, and o != child stops an order from linking to itself.
            var orders = positions.Where(p => !p.IsLoading).ToList();
            foreach (var child in orders.Where(o => o.ParentId != 0))
            {
                orders.FirstOrDefault(o => o.Id == child.ParentId && o != child)?.ChildTourPositions.Add(child);
            }

            // Loadings and orders interleave by build part and position. OrderBy is stable, so
            // ties keep loadings before orders in query order.
            return positions.OrderBy(p => p.AufbauPartSort).ThenBy(p => p.AufbauPartPos).ToList();
        }

        /// <summary>
        /// Three queries load all of the tour's product lines at once. Each position then takes the
        /// lines whose OrderOrLoadingId equals its Id. Loadings and orders are matched in separate
        /// lists, so a loading and an order with the same id never share products.
        /// </summary>
        private static void LoadProducts(IDbConnection conn, int tourId, List<TourPosition> positions)
        {
            List<ProductLoading> loadingProducts;
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn))
            {
                ProductLoading.ConfigureSqlColumnsAndJoins(select);
                select.WHERE().EQUAL(tTourBeladungPart.tourID, tourId);
                select.ORDERBY(new Enum[] { tTourBeladungPart.beladeID, tTourBeladungPart.pos }, true);
                loadingProducts = select.ExecuteQuery<ProductLoading>();
            }
            // A loading line has no price; its price factor of 1 makes its price sum 0, not 0/0.
            loadingProducts.ForEach(p => p.AmountFactor = 1);

            List<ProductOrder> orderProducts;
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn))
            {
                ProductOrder.ConfigureSqlColumnsAndJoins(select);
                select.WHERE().EQUAL(tBestellInfo.tourID, tourId);
                // Order lines come by order id and entry, so each order's products keep their
                // entry order.
                select.ORDERBY(new Enum[] { tBestellInfo.id, tBestellInfo.eintrag }, true);
                orderProducts = select.ExecuteQuery<ProductOrder>();
            }
            // The article lines a stop's sale added to its order have no order line.
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn))
            {
                // The extra flag configures the query for sale lines. These are sale lines of the
                // tour's orders that have no order line and a real article id.
                ProductOrder.ConfigureSqlColumnsAndJoins(select, true);
                select.WHERE().EQUAL(tBestellung.tourID, tourId).AND().ISNULL(tBestellInfo.id).AND().GREATER(tVerkauflinie.artID, 0);
                select.ORDERBY(new Enum[] { tBestellung.id, tVerkauflinie.eintrag }, true);
                // Appended after the order lines, so within an order the sale-added lines follow
                // its order lines.
                orderProducts.AddRange(select.ExecuteQuery<ProductOrder>());
            }

            foreach (var position in positions)
            {
                IEnumerable<Product> products = position.IsLoading
                    ? loadingProducts.Where(p => p.OrderOrLoadingId == position.Id)
                    : orderProducts.Where(p => p.OrderOrLoadingId == position.Id);
                // A position with no matching lines gets an empty collection, not null.
                position.Products = new ObservableCollection<Product>(products);
            }
        }

        /// <summary>All products with their stock on board (tLager).</summary>
        public static List<Product> LoadInventoryProducts() => LoadInventoryProducts(false, 0);

        /// <summary>
        /// The products with their stock on board (tLager.STAND), by product number: only those
        /// with stock when asked, and only the company's for a company id above 0.
        /// </summary>
        public static List<Product> LoadInventoryProducts(bool onlyWithStock, int companyId)
        {
            // Without a registered FirmenListe, CompanyShortDesc stays null.
            var firmenListe = FvRegistry.Resolve<FirmenListe>();
            var products = new List<Product>();
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection))
            {
                select.SELECT(tArtikel.id, tArtikel.artNr, tArtikel.bez, tArtikel.kurzBez, tArtikel.MengenEinheit, tArtikel.liquid,
                    tArtikel.gesgewicht, tArtikel.leergut, tArtikel.noLager, tArtikel.firmenID, tArtikel.color,
                    tArtikel.quantityDecimalPlaces, tArtikel.gegenart, tLager.STAND, tLager.temperature, tLager.fillLevel);
                // The inner join leaves out articles that have no tLager row.
                select.JOIN(DBTables.tArtikel, Join.Inner, DBTables.tLager).EQUAL(tArtikel.id, tLager.artID);
                if (onlyWithStock)
                    select.WHERE().NOTEQUAL(tLager.STAND, 0);
                // Example: with both filters the condition is STAND <> 0 AND firmenID = companyId.
                // A companyId of 0 or below keeps all companies.
                if (companyId > 0)
                {
                    if (onlyWithStock)
                        select.WHERE().AND();
                    select.WHERE().EQUAL(tArtikel.firmenID, companyId);
                }
                select.ORDERBY(tArtikel.artNr, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        // Articles flagged noLager are skipped even when they have a stock row.
                        if (reader.GetBool(tArtikel.noLager, false))
                            continue;
                        var product = new ProductLoading
                        {
                            ProductId = reader.GetInt32(tArtikel.id, 0),
                            ProductNumber = reader.GetString(tArtikel.artNr, ""),
                            Name = reader.GetString(tArtikel.bez, ""),
                            ShortName = reader.GetString(tArtikel.kurzBez, ""),
                            ProductUnit = reader.GetString(tArtikel.MengenEinheit, ""),
                            IsLiquid = reader.GetBool(tArtikel.liquid, false),
                            Weight = (double)reader.GetDecimal(tArtikel.gesgewicht, 0m),
                            IsEmptyProduct = reader.GetBool(tArtikel.leergut, false),
                            EmptyProductId = reader.GetInt32(tArtikel.gegenart, 0),
                            NoStock = reader.GetBool(tArtikel.noLager, false),
                            CompanyId = reader.GetInt32(tArtikel.firmenID, 0),
                            Color = reader.GetInt32(tArtikel.color, Product.DefaultColor),
                            QuantityDecimalPlaces = reader.GetByte(tArtikel.quantityDecimalPlaces, 0),
                            StockAmount = reader.GetDouble(tLager.STAND, 0),
                            Temperature = reader.IsDBNull(tLager.temperature) ? (double?)null : reader.GetDouble(tLager.temperature, 0),
                            FillLevel = reader.IsDBNull(tLager.fillLevel) ? (byte?)null : reader.GetByte(tLager.fillLevel, 0),
                        };
                        // The planned unit starts out equal to the article's unit.
                        product.PlannedUnit = product.ProductUnit;
                        product.CompanyShortDesc = firmenListe?.GetFirma(product.CompanyId)?.KurzBez;
                        products.Add(product);
                    }
                }
            }

            return products;
        }
    }
}

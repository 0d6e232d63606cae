/*
 * Records stock on board that is set aside for orders, and sums it per product. Store writes one
 * tAllocatedStock row per order with skz 0, and first deletes any row under that order's id, so
 * storing again replaces the row instead of adding a second one. Load sums the quantity per
 * product in one grouped SQL query and can skip rows whose target order is closed, sent or closed
 * by the server. The three public getters only reshape or total Load's result, and every use of
 * Connection asks CoreDb for a connection again.
 */
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.FVDB.Helper;

namespace DortaRia.Core.FVDB.Tour
{
    /// <summary>Stock on board set aside for orders (tAllocatedStock), summed per product.</summary>
    public static class AllocatedStockDb
    {
        /// <summary>
        /// Evaluated on every access, so Store asks CoreDb for a connection twice per order.
        /// </summary>
        private static System.Data.IDbConnection Connection => CoreDb.GetDBConnection();

        /// <summary>Per product the quantity set aside.</summary>
        public static List<(int productId, decimal allocatedStock)> GetAllocatedStocks() =>
            Load(false).Select(a => (a.productId, a.quantity)).ToList();

        /// <summary>Per product the quantity set aside; only for orders not yet closed when asked.</summary>
        public static List<(int productId, decimal quantity)> GetAllocatedStocks(bool onlyOpenOrders) => Load(onlyOpenOrders);

        /// <summary>
        /// Totals over all products and all orders, open or not; with no rows the sum is 0.
        /// </summary>
        public static decimal GetTotalAllocatedQuantity() => Load(false).Sum(a => a.quantity);

        /// <summary>
        /// Keeps the quantities of the loading's line allocated to orders of the tour: one row per order, under the
        /// order's AllocatedStockID (given on the first keep), replaced when kept again.
        /// </summary>
        public static void Store(int tourId, Product loading, IEnumerable<OrderWithAllocatedQuantity> orders)
        {
            // Each order gets its own delete-then-insert pair; an empty sequence writes nothing.
            foreach (var order in orders)
            {
                // The id is set on the caller's order object itself, so a later Store with the
                // same object deletes and rewrites the same row.
                order.AllocatedStockID ??= Guid.NewGuid();
                // Deleting first turns the insert below into a replace: an order stored twice
                // leaves one row with the latest quantity, not two rows that Load would add
                // together.
                using (var delete = new SQLDelete(Connection, DBTables.tAllocatedStock))
                {
                    delete.Where.EQUAL(tAllocatedStock.id, order.AllocatedStockID.Value);
                    delete.Execute();
                }
                using (var insert = new SqlInsert(Connection, DBTables.tAllocatedStock))
                {
                    // The device id comes from the KfzDeviceInfo that VehicleDb.LoadDeviceInfo
                    // registers in FvRegistry.
                    insert.Set(tAllocatedStock.deviceID, FvRegistry.Resolve<KfzDeviceInfo>().DeviceID);
                    insert.Set(tAllocatedStock.id, order.AllocatedStockID.Value);
                    insert.Set(tAllocatedStock.sourceTourID, tourId);
                    insert.Set(tAllocatedStock.sourceLoadingID, loading.OrderOrLoadingId);
                    insert.Set(tAllocatedStock.sourceLoadingPartPos, loading.Pos);
                    insert.Set(tAllocatedStock.targetTourID, order.TourId);
                    // This is null when the order has no tour position; targetOrderRef still keeps
                    // the order number.
                    insert.Set(tAllocatedStock.targetOrderID, order.TourPosition?.Id);
                    insert.Set(tAllocatedStock.targetOrderRef, order.OrderNumber);
                    insert.Set(tAllocatedStock.productID, order.ProductId);
                    // The quantity is stored as a double, and Load converts the summed value back
                    // to decimal.
                    insert.Set(tAllocatedStock.quantity, (double)order.Quantity);
                    // CleanupAllocatedStock deletes only rows whose skz is not 0, so rows written
                    // here survive that cleanup.
                    insert.Set(tAllocatedStock.skz, (byte)0);
                    insert.SetCurrentDate(tAllocatedStock.changeDate);
                    insert.Run();
                }
            }
        }

        private static List<(int productId, decimal quantity)> Load(bool onlyOpenOrders)
        {
            var result = new List<(int productId, decimal quantity)>();
            using (var cmd = Connection.CreateCommand())
            {
                // With onlyOpenOrders, a row is dropped when a tBestellung order with its target
                // tour and order id is closed, sent or closed by the server. Rows whose order is
                // missing, or whose targetOrderID is null, still count, because NOT EXISTS finds
                // no match for them.
                string openOrders = onlyOpenOrders
                    ? $" WHERE NOT EXISTS (SELECT 1 FROM {DBTables.tBestellung} b WHERE b.{tBestellung.tourID} = a.{tAllocatedStock.targetTourID} " +
                      $"AND b.{tBestellung.id} = a.{tAllocatedStock.targetOrderID} AND b.{tBestellung.state} IN (@closed, @sent, @closedByServer))"
                    : "";
                // Example: rows (product 7, 2.5), (7, 1.5) and (9, 4) give (7, 4.0) and (9, 4.0),
                // in product id order.
                cmd.CommandText = $"SELECT a.{tAllocatedStock.productID}, SUM(a.{tAllocatedStock.quantity}) FROM {DBTables.tAllocatedStock} a" +
                                  openOrders + $" GROUP BY a.{tAllocatedStock.productID} ORDER BY a.{tAllocatedStock.productID}";
                // The parameters are bound only when the clause that names them is part of the
                // text.
                if (onlyOpenOrders)
                {
                    cmd.Parameters.Add(DbParameterFactory.Create("@closed", (byte)Common.DB.Enums.TourState.Closed));
                    cmd.Parameters.Add(DbParameterFactory.Create("@sent", (byte)Common.DB.Enums.TourState.Sent));
                    cmd.Parameters.Add(DbParameterFactory.Create("@closedByServer", (byte)Common.DB.Enums.TourState.ClosedByServer));
                }

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A group with a null product id is skipped, and a null sum is read as 0.
                        if (!reader.IsDBNull(0))
                            result.Add((Convert.ToInt32(reader.GetValue(0)), reader.IsDBNull(1) ? 0m : Convert.ToDecimal(reader.GetValue(1))));
                    }
                }
            }

            return result;
        }
    }
}

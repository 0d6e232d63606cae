/*
 * Keeps the session's cash book: expense and bank-transfer entries in tCashBalance, and payment
 * receipts stored as sales of receipt type Quittung. SaveCashBalance writes one entry under the
 * next per-session id. SavePaymentReceipt writes the sale row, its two text lines and its payment
 * rows in one transaction, and moves the device's sale-id setting and the company's receipt-number
 * counter forward. LoadCashBalance reads both kinds back for the current session and merges them
 * into one list ordered by date. Every method gets its connection, session and device from the
 * IDBManager that Db resolves from FvRegistry.
 */
using System.Data;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.ActiveData;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.CashBalance
{
    /// <summary>
    /// The cash book of the session: expenses and bank transfers (tCashBalance) and the payment
    /// receipts, which are sales (receipt type Quittung) with a receipt number line, an info line and the
    /// payments (tPaymentDetails).
    /// </summary>
    public static class CashBalanceDb
    {
        /// <summary>The second sale line of a payment receipt: the driver's info text.</summary>
        public enum tVerkaufliniePaymentReceiptText
        {
            /// <summary>
            /// These members take the values of the tVerkauflinie columns, so they name the same
            /// columns. Passing this enum type to the second join lets the select tell the info
            /// line apart from the receipt-number line of the same table.
            /// </summary>
            verkaufID = tVerkauflinie.verkaufID,
            eintrag = tVerkauflinie.eintrag,
            Text = tVerkauflinie.Text
        }

        /// <summary>
        /// Entry numbers of the two text lines of a payment receipt. SavePaymentReceipt writes the
        /// receipt number as entry 1 and the info as entry 2, and LoadCashBalance joins on the same
        /// numbers to read them back.
        /// </summary>
        private const int ReceiptTextLine = 1;
        private const int ReceiptInfoLine = 2;

        /// <summary>
        /// Resolved again on every access, so each call uses whatever IDBManager is registered at
        /// that moment.
        /// </summary>
        private static IDBManager Db => FvRegistry.Resolve<IDBManager>();

        /// <summary>
        /// Returns the definitions of a single cash book type, sorted by name, mapped straight into
        /// CashBalanceTypeDefinition.
        /// </summary>
        public static List<CashBalanceTypeDefinition> LoadCashBalanceTypes(CashBalanceType type)
        {
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Db.GetDBConnection()))
            {
                select.SELECT(tCashBalanceDef.type, tCashBalanceDef.id, tCashBalanceDef.name);
                select.WHERE().EQUAL(tCashBalanceDef.type, (int)type);
                select.ORDERBY(tCashBalanceDef.name, true);
                return select.ExecuteQuery<CashBalanceTypeDefinition>();
            }
        }

        /// <summary>
        /// The id is one above the session's highest id, so a session with entries 1 to 3 gets 4,
        /// and an empty session gets 1 through IFNULL. This read and the insert run as separate
        /// commands outside a transaction.
        /// </summary>
        public static void SaveCashBalance(CashBalanceType type, int defId, string receiptNr, decimal amount, string info)
        {
            var conn = Db.GetDBConnection();
            int sessId = Db.GetSessID();
            int id;
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = $"SELECT IFNULL(MAX({tCashBalance.id}), 0) + 1 FROM {DBTables.tCashBalance} WHERE {tCashBalance.sessID} = @sess";
                cmd.Parameters.Add(DbParameterFactory.Create("@sess", sessId));
                id = Convert.ToInt32(cmd.ExecuteScalar());
            }

            using (var insert = new SqlInsert(conn, DBTables.tCashBalance))
            {
                insert.Set(tCashBalance.deviceID, Db.GetDeviceID());
                insert.Set(tCashBalance.sessID, sessId);
                insert.Set(tCashBalance.id, id);
                insert.Set(tCashBalance.type, (int)type);
                insert.Set(tCashBalance.defID, defId);
                insert.Set(tCashBalance.receiptNr, receiptNr);
                // Expenses and bank deposits take the money out of the cash: signed movements.
                insert.Set(tCashBalance.amount, -amount);
                insert.Set(tCashBalance.info, info);
                // deviceDate is the device clock at save time. LoadCashBalance reads it back, and
                // the list is sorted by its Date.
                insert.Set(tCashBalance.deviceDate, DateTime.Now);
                insert.Set(tCashBalance.skz, 0);
                insert.SetCurrentDate(tCashBalance.changeDate);
                insert.Run();
            }
        }

        /// <summary>The session's cash book entries and payment receipts, by date.</summary>
        public static List<CashBalanceItem> LoadCashBalance()
        {
            var conn = Db.GetDBConnection();
            int sessId = Db.GetSessID();
            var items = new List<CashBalanceItem>();
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn))
            {
                // The left outer join on both type and defID keeps entries whose definition is
                // missing; their name is then left empty.
                select.SelectJoints(tCashBalance.receiptNr, tCashBalance.deviceDate, tCashBalance.amount, tCashBalance.type, tCashBalance.info,
                    tCashBalanceDef.name);
                select.JOIN(DBTables.tCashBalance, Join.LeftOuter, DBTables.tCashBalanceDef)
                    .EQUAL(tCashBalance.type, tCashBalanceDef.type).AND().EQUAL(tCashBalance.defID, tCashBalanceDef.id);
                select.WHERE().EQUAL(tCashBalance.sessID, sessId);
                items.AddRange(select.ExecuteQuery<CashBalanceItem>());
            }

            // Each receipt's sale id is kept with its item so that its payment rows can be looked
            // up once this reader is closed.
            var receipts = new List<(int verkaufId, CashBalanceItem item)>();
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn))
            {
                select.SelectJoints(tVerkauf.id, tVerkauf.Belegnr, tVerkauf.Verkaufsdatum, tVerkauf.Wertin, tVerkauflinie.Text, tKunde.Name1,
                    tVerkaufliniePaymentReceiptText.Text);
                select.JOIN(DBTables.tVerkauf, Join.LeftOuter, DBTables.tVerkauflinie)
                    .EQUAL(tVerkauf.id, tVerkauflinie.verkaufID).AND().EQUAL(tVerkauflinie.eintrag, ReceiptTextLine);
                select.JOIN(Join.LeftOuter, DBTables.tVerkauflinie, typeof(tVerkaufliniePaymentReceiptText))
                    .EQUAL(tVerkauf.id, tVerkaufliniePaymentReceiptText.verkaufID).AND().EQUAL(tVerkaufliniePaymentReceiptText.eintrag, ReceiptInfoLine);
                // The customer is matched on both kundenID and kundenPos, the same pair
                // SavePaymentReceipt stores.
                select.JOIN(Join.LeftOuter, DBTables.tKunde)
                    .EQUAL(tVerkauf.kundenID, tKunde.id).AND().EQUAL(tVerkauf.kundenPos, tKunde.pos);
                // Only uncancelled Quittung sales of this session count as payment receipts. Other
                // sale types and cancelled receipts never appear.
                select.WHERE().EQUAL(tVerkauf.sessID, sessId).AND().EQUAL(tVerkauf.Belegart, (byte)BelegTyp.Quittung)
                    .AND().EQUAL(tVerkauf.Storno, false);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        var item = new CashBalanceItem();
                        item.FillData(reader);
                        // The amount is set explicitly from the gross value Wertin, converted from
                        // double to decimal. SavePaymentReceipt stores the payment total there.
                        item.Amount = (decimal)reader.GetDouble(tVerkauf.Wertin, 0);
                        receipts.Add((reader.GetInt32(tVerkauf.id, 0), item));
                    }
                }
            }

            // One query per receipt loads its payments in the order of their pos. A receipt with
            // no payment rows gets an empty list.
            foreach (var (verkaufId, item) in receipts)
            {
                using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn))
                {
                    select.SELECT(tPaymentDetails.paymentMethod, tPaymentDetails.amount, tPaymentDetails.info);
                    select.WHERE().EQUAL(tPaymentDetails.verkaufID, verkaufId);
                    select.ORDERBY(tPaymentDetails.pos, true);
                    item.PaymentDetails = select.ExecuteQuery<PaymentDetailsItem>();
                }

                items.Add(item);
            }

            // Entries and receipts are merged and sorted by date. OrderBy is stable, so rows with
            // equal dates keep their load order.
            return items.OrderBy(i => i.Date).ToList();
        }

        /// <summary>
        /// Stores a payment the customer made (receipt type Quittung) with the next sale id and the
        /// next receipt number of the customer's company; returns the receipt number.
        /// </summary>
        public static int SavePaymentReceipt(int kundenId, int kundenPos, string receiptNr, List<PaymentDetailsItem> paymentDetails, string info)
        {
            // The customer's company is used when the DB manager is a FahrverkDB and the customer
            // is found. Otherwise the company of the device's FirmenID is used, and that may also
            // be null.
            var fahrverkDb = Db as FahrverkDB;
            var customer = fahrverkDb?.Customer?.getKundenDetails(kundenId, kundenPos, null);
            var firma = customer?.Firma ?? FvRegistry.Resolve<FirmenListe>()?.GetFirma(FvRegistry.Resolve<KfzDeviceInfo>()?.FirmenID ?? 0);
            // The total is the sum of the payments, or 0 when the list is null. It becomes both
            // the net and the gross value, because the VAT is set to 0.
            decimal total = paymentDetails?.Sum(p => p.Amount) ?? 0m;
            var conn = Db.GetDBConnection();
            // All rows and both counters are written inside this transaction and are committed
            // together only when Commit is reached.
            using (var transaction = conn.BeginTransaction())
            {
                var activeData = new ActiveDataDB();
                // A sale stored since takes the next free id (PrintSaleHelper), so the receipt takes the higher of the two.
                int verkaufId = Math.Max(int.TryParse(activeData.GetDeviceSetting(transaction, ActiveDataID.activeVerkaufID), out var next) ? next : 0,
                    NextId(conn, transaction, $"SELECT IFNULL(MAX({tVerkauf.id}), 0) + 1 FROM {DBTables.tVerkauf}"));
                // The receipt number comes from the company's receipt range. With no company it is
                // 0, and then the counter update below is skipped.
                int belegNr = firma?.GetInfoNextFreeBelegNr(BereichsTyp.verkauf) ?? 0;

                using (var insert = new SqlInsert(conn, DBTables.tVerkauf))
                {
                    insert.SetTransaction(transaction);
                    insert.Set(tVerkauf.deviceID, Db.GetDeviceID());
                    insert.Set(tVerkauf.id, verkaufId);
                    insert.Set(tVerkauf.Belegnr, belegNr);
                    insert.Set(tVerkauf.firmenID, firma?.ID ?? 0);
                    insert.Set(tVerkauf.kundenID, kundenId);
                    insert.Set(tVerkauf.kundenPos, kundenPos);
                    insert.Set(tVerkauf.abladeID, 0);
                    insert.Set(tVerkauf.Belegart, (byte)BelegTyp.Quittung);
                    insert.Set(tVerkauf.belegTyp, (int)BereichsTyp.verkauf);
                    insert.Set(tVerkauf.fahrerID, FvRegistry.Resolve<ActiveDataInfo>()?.FahrerID ?? 0);
                    insert.Set(tVerkauf.Verkaufsdatum, DateTime.Now);
                    insert.Set(tVerkauf.Wertex, (double)total);
                    insert.Set(tVerkauf.Wertmwst, 0d);
                    insert.Set(tVerkauf.Wertin, (double)total);
                    insert.Set(tVerkauf.mwstCount, 0);
                    insert.Set(tVerkauf.articleCount, (byte)0);
                    insert.Set(tVerkauf.DRUCKKZ, false);
                    insert.Set(tVerkauf.Storno, false);
                    insert.Set(tVerkauf.SKZ, (byte)0);
                    insert.Set(tVerkauf.sessID, Db.GetSessID());
                    insert.Set(tVerkauf.version, 0);
                    insert.Set(tVerkauf.tourverkauf, FvRegistry.Resolve<ActiveDataInfo>()?.TourID ?? 0);
                    // The payment type of the sale is that of the first payment, or Barverkauf
                    // when there are no payments.
                    insert.Set(tVerkauf.zahlart, (byte)(paymentDetails?.FirstOrDefault()?.PaymentMethod ?? ZKonditionenKondi.Barverkauf));
                    insert.SetCurrentDate(tVerkauf.changeDate);
                    insert.Run();
                }

                InsertTextLine(conn, transaction, verkaufId, ReceiptTextLine, receiptNr);
                InsertTextLine(conn, transaction, verkaufId, ReceiptInfoLine, info);

                // Payment positions are numbered 1, 2, … in list order. LoadCashBalance sorts by
                // this number.
                int pos = 0;
                foreach (var payment in paymentDetails ?? new List<PaymentDetailsItem>())
                {
                    using (var insert = new SqlInsert(conn, DBTables.tPaymentDetails))
                    {
                        insert.SetTransaction(transaction);
                        insert.Set(tPaymentDetails.deviceID, Db.GetDeviceID());
                        insert.Set(tPaymentDetails.verkaufID, verkaufId);
                        insert.Set(tPaymentDetails.pos, ++pos);
                        insert.Set(tPaymentDetails.paymentMethod, (byte)payment.PaymentMethod);
                        insert.Set(tPaymentDetails.amount, payment.Amount);
                        insert.Set(tPaymentDetails.info, payment.PaymentInfo);
                        insert.SetCurrentDate(tPaymentDetails.changeDate);
                        insert.Run();
                    }
                }

                using (var cmd = conn.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    // The stored next id becomes verkaufId+1, so the next sale starts above this
                    // receipt.
                    activeData.SetDeviceSetting(cmd, ActiveDataID.activeVerkaufID, verkaufId + 1);
                }

                // The company's receipt range is advanced both in tBelegbereich and in the
                // in-memory InitBelegBereich, so later receipt numbers continue from this one.
                if (firma != null && belegNr > 0)
                {
                    using (var update = new SqlUpdate(conn, DBTables.tBelegbereich))
                    {
                        update.SetTransaction(transaction);
                        update.Set(tBelegbereich.activeBeleg, belegNr);
                        update.SetCurrentDate(tBelegbereich.changeDate);
                        update.SetCondition(tBelegbereich.firmenID, firma.ID);
                        update.SetCondition(tBelegbereich.typ, (int)BereichsTyp.verkauf);
                        update.Execute();
                    }

                    if (firma.InitBelegBereich.TryGetValue(BereichsTyp.verkauf, out var range))
                        range.ActiveBeleg = belegNr;
                }

                transaction.Commit();
                // Returns 0 when no company was found.
                return belegNr;
            }
        }

        /// <summary>
        /// Runs a scalar query inside the given transaction and converts the result to int. Used
        /// here for the next free sale id.
        /// </summary>
        private static int NextId(IDbConnection conn, IDbTransaction transaction, string sql)
        {
            using (var cmd = conn.CreateCommand())
            {
                cmd.Transaction = transaction;
                cmd.CommandText = sql;
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Writes a text-only sale line with no article (artID 0), quantity 0 and price 0. A null
        /// text is stored as an empty string.
        /// </summary>
        private static void InsertTextLine(IDbConnection conn, IDbTransaction transaction, int verkaufId, int eintrag, string text)
        {
            using (var insert = new SqlInsert(conn, DBTables.tVerkauflinie))
            {
                insert.SetTransaction(transaction);
                insert.Set(tVerkauflinie.deviceID, Db.GetDeviceID());
                insert.Set(tVerkauflinie.verkaufID, verkaufId);
                insert.Set(tVerkauflinie.eintrag, eintrag);
                insert.Set(tVerkauflinie.artID, 0);
                insert.Set(tVerkauflinie.Menge, 0d);
                insert.Set(tVerkauflinie.Preis, 0d);
                insert.Set(tVerkauflinie.Text, text ?? "");
                insert.Set(tVerkauflinie.SKZ, (byte)0);
                insert.SetCurrentDate(tVerkauflinie.changeDate);
                insert.Run();
            }
        }
    }
}

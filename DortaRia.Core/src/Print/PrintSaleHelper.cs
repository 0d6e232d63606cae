/*
 * Stores a sale entered on the device and prints its receipt, or prints a stored sale again for a
 * reprint or cancellation. A new sale takes the next free receipt number of its company. It is
 * written with its lines, order links, measuring data and stock bookings in one transaction, then
 * the in-memory receipt range moves on and the receipt prints; only a successful print marks the
 * sale printed. Stock bookings go through BookStock, which a cancellation uses too. A second
 * helper prints safety checks and tour documents on demand.
 */
using System.Data;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.CustomerContracts;
using DortaRia.Core.DB;
using DortaRia.Core.FVCommon.Math;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.Kunde;
using DortaRia.Core.FVDB.Messdaten;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.VerkaufPayment;
using DortaRia.Core.Print.DocumentType;
using DortaRia.Core.SafetyCheck;
using DortaRia.Core.Work;

namespace DortaRia.Core.Print
{
    /// <summary>What a reprint or cancellation of a stored sale needs: its ids and how it was printed.</summary>
    public class ReprintOrStornoData
    {
        public ReprintOrStornoData(VerkaufIDBelegNr oldIDs, VerkaufStornoKZ oldStornoKZ, printStartTyp startDruck)
        {
            OldIDs = oldIDs;
            OldStornoKZ = oldStornoKZ;
            StartDruck = startDruck;
        }

        public VerkaufIDBelegNr OldIDs { get; }
        public VerkaufStornoKZ OldStornoKZ { get; set; }
        public printStartTyp StartDruck { get; set; }
        public int FahrerID { get; set; }
        public int RowCount { get; set; }
        public int PrintCount { get; set; }
        public DateTime VerkaufsDate { get; set; }
        public int TourID { get; set; }
        public int BestellID { get; set; }
    }

    public static class PrintSaleHelper
    {
        /// <summary>
        /// Prints the receipt of the sale being entered. A new sale (no reprint data) is first
        /// stored under the next free receipt number of its company, with its lines, and its
        /// articles are booked off the stock; a reprint or cancellation prints the stored sale
        /// again under its old number.
        /// </summary>
        public static PrintPrinted StartPrinter(VerkaufTable tempVerkauf, ref BelegTyp belegTyp, ZKonditionenKondi zahlart, PrintDruckTyp druckTyp,
            out VerkaufIDBelegNr hauptVerkID, out bool childPrintCancel, out Dictionary<BereichsTyp, int> printerBereichsCountDict,
            ReprintOrStornoData reprintOrStornoData, decimal? nettoWert, string signature, string nettoBelegNettoWert, bool returnSheetReprint,
            Action<int> stored = null)
        {
            var wc = UI.Resolve<IWorkContext>();
            childPrintCancel = false;
            printerBereichsCountDict = new Dictionary<BereichsTyp, int>();

            if (reprintOrStornoData != null)
            {
                // The reprint keeps the old ids; since the same object is held by
                // reprintOrStornoData, the raised print version is seen there too.
                hauptVerkID = reprintOrStornoData.OldIDs;
                hauptVerkID.DruckVersion++;
                // A payment receipt has no priced lines; its amount comes with the reprint. A sale prints its stored signer again.
                var reprinted = Print(wc, tempVerkauf, belegTyp, hauptVerkID, druckTyp, signature ?? FVDB.Signature.SignatureDb.LoadSaleEndSignerName(hauptVerkID.VerkaufID), nettoWert);
                // A cancellation's lines, their quantities turned round, put the articles back into the stock (and contract).
                if (reprinted == PrintPrinted.printed && druckTyp == PrintDruckTyp.Storno)
                    BookStock(wc, tempVerkauf, hauptVerkID.VerkaufID, reprintOrStornoData.TourID, LadungTyp.CancelSale, null);
                // The customer entered on the device goes with the sale's new version too.
                if (reprinted == PrintPrinted.printed && tempVerkauf.Customer?.IsNew == true)
                    using (var transaction = wc.DB.getDBConnection().BeginTransaction())
                    {
                        // Saved in its own transaction under the raised print version, and only
                        // after a successful print.
                        new KundeNeuDB().SaveKundeNeuData(tempVerkauf.Customer, hauptVerkID.VerkaufID, hauptVerkID.DruckVersion, FvRegistry.Resolve<KfzDeviceInfo>().DeviceID, transaction);
                        transaction.Commit();
                    }
                return reprinted;
            }

            // The customer's printing company wins over its own company; with no customer both are
            // null.
            var firma = tempVerkauf.Customer?.DruckFirma ?? tempVerkauf.Customer?.Firma;
            const BereichsTyp bereich = BereichsTyp.verkauf;
            var belegNr = firma?.GetInfoNextFreeBelegNr(bereich) ?? 0;
            // Zero means no company or no number left in its range; nothing is stored yet, so the
            // caller gets a start error and a null id.
            if (belegNr == 0)
            {
                Log.Error("PrintSaleHelper: no free receipt number for company " + firma?.ID);
                hauptVerkID = null;
                return PrintPrinted.printStartErr;
            }

            // Until this returns nothing of the sale is in the database; after it the receipt
            // number is used even if printing then fails.
            var verkaufId = StoreSale(wc, tempVerkauf, belegTyp, zahlart, firma, bereich, belegNr);
            // The caller learns the new sale id before printing starts.
            stored?.Invoke(verkaufId);
            // Stored: started again from here (the print and its questions), the app resumes on the tour, not on the sale:
            // the order is closed and the state kept without the sale, which is still printed from tempVerkauf.
            wc.TM?.Bestellung.SetState(TourState.Closed);
            wc.TempVerkauf = new VerkaufTable(wc);
            Utils.ViewStateSaver.SaveViewStateTourOrDepotMenu();
            wc.TempVerkauf = tempVerkauf;
            // A new sale prints as its first version.
            hauptVerkID = new VerkaufIDBelegNr(firma, bereich, belegNr, verkaufId) { DruckVersion = 1 };
            printerBereichsCountDict[bereich] = 1;
            // No amount is given, so the receipt prints the gross it sums from the lines.
            var printed = Print(wc, tempVerkauf, belegTyp, hauptVerkID, druckTyp, signature);
            // Decided after printing: the driver names the document the receipt printed is.
            if (printed == PrintPrinted.printed && belegTyp == BelegTyp.DecideAfterPrint)
            {
                // Because belegTyp is passed by ref, the caller sees the type the driver chose;
                // the payment is derived from that type.
                belegTyp = UI.Resolve<ViewContracts.Dialogs.IPrintSaleDialog>().ShowDialog();
                zahlart = ViewModels.PrintSaleViewModel.PaymentOf(belegTyp);
            }
            // Only a printed receipt is marked printed; after a failed print the sale stays stored
            // with its print flag false, as StoreSale wrote it.
            if (printed == PrintPrinted.printed)
                wc.DB.dbVerkauf.SetVerkaufPrintStorno(1, belegTyp, hauptVerkID, false, VerkaufStornoKZ.noStorno, false, VerkaufDruckKZ.printed, true, zahlart);
            return printed;
        }

        /// <summary>
        /// Prints under the ids' company, or company 1 when none is set. A missing layout and any
        /// exception both come back as printerror, the exception logged, so callers need not catch.
        /// </summary>
        private static PrintPrinted Print(IWorkContext wc, VerkaufTable sale, BelegTyp belegTyp, VerkaufIDBelegNr ids, PrintDruckTyp druckTyp, string signature, decimal? amount = null)
        {
            try
            {
                return new SaleReceipt(wc).GeneratePrint(sale, belegTyp, ids.Firma?.ID ?? 1, ids.BelegNr, druckTyp, signature, amount)
                    ? PrintPrinted.printed
                    : PrintPrinted.printerror;
            }
            catch (Exception e)
            {
                Log.Error(e, "PrintSaleHelper.Print");
                return PrintPrinted.printerror;
            }
        }

        /// <summary>
        /// Writes the sale, its lines and every link in one transaction and returns the sale id.
        /// The receipt range moves on to belegNr in the database inside the transaction, and in
        /// memory only after the commit, so a failure before the commit leaves both unchanged.
        /// </summary>
        private static int StoreSale(IWorkContext wc, VerkaufTable sale, BelegTyp belegTyp, ZKonditionenKondi zahlart, Firma firma, BereichsTyp bereich, int belegNr)
        {
            var conn = wc.DB.getDBConnection();
            var deviceId = FvRegistry.Resolve<KfzDeviceInfo>().DeviceID;
            var activeData = FvRegistry.Resolve<ActiveDataInfo>();
            var lines = sale.Verkauf.Rows.Cast<DataRow>().ToList();
            // A line's net after discount: price 10, quantity 3 and discount 10 give 27.
            decimal Net(DataRow r) => Convert.ToDecimal(r[(int)TONr.Preis]) * Quantity(r) * (1 - Convert.ToDecimal(r[(int)TONr.Rabatt]) / 100m);
            // The sums are kept in cents, as the receipt prints them.
            var net = FVRound.round(lines.Sum(Net));
            // At rate 19 that line's gross is 32.13, and the stored VAT becomes 5.13, the
            // difference of the rounded sums.
            var gross = FVRound.round(lines.Sum(r => Net(r) * (1 + Convert.ToDecimal(r[(int)TONr.MwSt]) / 100m)));
            // The sale of an order is linked both ways (tVerkauf.bestellID, tBestellung.verkaufID) and each order line to its sale line.
            var orderId = lines.Select(r => r[(int)TONr.BestellID] as int? ?? 0).FirstOrDefault(o => o > 0);

            using (var transaction = conn.BeginTransaction())
            {
                int id;
                using (var cmd = conn.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    // Ids count per device: the first sale of a device gets 1, as MAX over no rows
                    // is null and becomes 0.
                    cmd.CommandText = $"SELECT IFNULL(MAX({tVerkauf.id}), 0) + 1 FROM {DBTables.tVerkauf} WHERE {tVerkauf.deviceID} = @device";
                    cmd.Parameters.Add(DbParameterFactory.Create("@device", deviceId));
                    id = Convert.ToInt32(cmd.ExecuteScalar());
                }

                using (var insert = new SqlInsert(conn, DBTables.tVerkauf))
                {
                    insert.SetTransaction(transaction);
                    insert.Set(tVerkauf.deviceID, deviceId);
                    insert.Set(tVerkauf.id, id);
                    insert.Set(tVerkauf.Belegnr, belegNr);
                    insert.Set(tVerkauf.firmenID, firma.ID);
                    insert.Set(tVerkauf.kundenID, sale.Customer?.ID ?? 0);
                    insert.Set(tVerkauf.kundenPos, sale.Customer?.POS ?? 0);
                    insert.Set(tVerkauf.abladeID, sale.Customer?.Abladestelle?.ID ?? 0);
                    insert.Set(tVerkauf.Belegart, (byte)belegTyp);
                    insert.Set(tVerkauf.belegTyp, (int)bereich);
                    insert.Set(tVerkauf.fahrerID, activeData?.FahrerID ?? 0);
                    insert.Set(tVerkauf.Verkaufsdatum, DateTime.Now);
                    insert.Set(tVerkauf.Wertex, net);
                    // VAT is stored as the difference of rounded gross and net, so net plus VAT
                    // always equals the stored gross.
                    insert.Set(tVerkauf.Wertmwst, gross - net);
                    insert.Set(tVerkauf.Wertin, gross);
                    // A text line has no VAT rate.
                    insert.Set(tVerkauf.mwstCount, lines.Where(r => r[(int)TONr.IsText] is not true).Select(r => Convert.ToDecimal(r[(int)TONr.MwSt])).Distinct().Count());
                    // All lines count here, text lines included.
                    insert.Set(tVerkauf.articleCount, lines.Count);
                    // Stored as not printed; StartPrinter marks it printed only after a successful
                    // print.
                    insert.Set(tVerkauf.DRUCKKZ, false);
                    insert.Set(tVerkauf.Storno, false);
                    insert.Set(tVerkauf.SKZ, (byte)0);
                    insert.Set(tVerkauf.sessID, wc.DB.gpsDB.SessID);
                    insert.Set(tVerkauf.tourverkauf, activeData?.TourID ?? 0);
                    insert.Set(tVerkauf.version, 1);
                    insert.Set(tVerkauf.zahlart, (byte)zahlart);
                    // Without an order this column is not set.
                    if (orderId > 0)
                        insert.Set(tVerkauf.bestellID, orderId);
                    insert.SetCurrentDate(tVerkauf.changeDate);
                    insert.Run();
                }
                // The order gets the sale id back, matched on order id and the active tour.
                if (orderId > 0)
                    using (var update = new SqlUpdate(conn, DBTables.tBestellung))
                    {
                        update.SetTransaction(transaction);
                        update.Set(tBestellung.verkaufID, id);
                        update.Set(tBestellung.skz, 0);
                        update.SetCurrentDate(tBestellung.changeDate);
                        update.SetCondition(tBestellung.id, orderId);
                        update.SetCondition(tBestellung.tourID, activeData?.TourID ?? 0);
                        update.Execute();
                    }
                if (sale.Customer?.IsNew == true)
                    new KundeNeuDB().SaveKundeNeuData(sale.Customer, id, 1, deviceId, transaction);

                var messdaten = new MessdatenDB();
                foreach (var line in lines)
                {
                    using (var insert = new SqlInsert(conn, DBTables.tVerkauflinie))
                    {
                        insert.SetTransaction(transaction);
                        insert.Set(tVerkauflinie.deviceID, deviceId);
                        insert.Set(tVerkauflinie.verkaufID, id);
                        insert.Set(tVerkauflinie.eintrag, line[(int)TONr.Eintrag]);
                        insert.Set(tVerkauflinie.artID, line[(int)TONr.ArtID]);
                        insert.Set(tVerkauflinie.Menge, Quantity(line));
                        insert.Set(tVerkauflinie.Preis, line[(int)TONr.Preis]);
                        insert.Set(tVerkauflinie.Rabatt, line[(int)TONr.Rabatt]);
                        insert.Set(tVerkauflinie.Text, line[(int)TONr.Text]);
                        insert.Set(tVerkauflinie.mwst, line[(int)TONr.MwSt]);
                        insert.Set(tVerkauflinie.tanknr, line[(int)TONr.TankNr]);
                        insert.Set(tVerkauflinie.customerContractID, line[(int)TONr.CustomerContractID]);
                        insert.Set(tVerkauflinie.UnloadPointCustomerPos, line[(int)TONr.UnloadPointCustomerPos]);
                        insert.Set(tVerkauflinie.SKZ, (byte)0);
                        insert.SetCurrentDate(tVerkauflinie.changeDate);
                        insert.Run();
                    }
                    // Only article lines of an order point their order line, found by its order
                    // entry, at this sale line's entry.
                    if (orderId > 0 && line[(int)TONr.ArtID] is int lineArtId && lineArtId > 0)
                        using (var update = new SqlUpdate(conn, DBTables.tBestellInfo))
                        {
                            update.SetTransaction(transaction);
                            update.Set(tBestellInfo.verkLinieEintrag, line[(int)TONr.Eintrag]);
                            update.SetCurrentDate(tBestellInfo.changeDate);
                            update.SetCondition(tBestellInfo.tourID, activeData?.TourID ?? 0);
                            update.SetCondition(tBestellInfo.id, orderId);
                            update.SetCondition(tBestellInfo.eintrag, line[(int)TONr.BestellEintrag]);
                            update.Execute();
                        }
                    // A line the register delivered (or a flush booked) links its measuring data to the sale and the sale line.
                    if (line[(int)TONr.ArtID] is int msArtId && msArtId > 0)
                        foreach (var ms in wc.TM?.Bestellung.BestellInfo.GetTourMSData((int)line[(int)TONr.BestellEintrag], msArtId) ?? [])
                        {
                            // Both calls run in the sale's transaction, so the links roll back
                            // with the sale.
                            messdaten.SetVerkaufInfos(wc.DB.GetSessID(), ms.MessDatenID, id, ms.ReceiptID, transaction);
                            messdaten.SetVerkaufInfos(wc.DB.GetSessID(), ms.MessDatenID, ms.MessDatenEintrag, id, (int)line[(int)TONr.Eintrag], transaction);
                        }
                }
                // Booked in the same transaction, so stock and contract changes stand or fall with
                // the sale.
                BookStock(wc, sale, id, activeData?.TourID ?? 0, LadungTyp.Sale, transaction);

                using (var update = new SqlUpdate(conn, DBTables.tBelegbereich))
                {
                    update.SetTransaction(transaction);
                    // The device's range for this company and area records belegNr as its active
                    // number.
                    update.Set(tBelegbereich.activeBeleg, belegNr);
                    update.SetCurrentDate(tBelegbereich.changeDate);
                    update.SetCondition(tBelegbereich.deviceID, deviceId);
                    update.SetCondition(tBelegbereich.firmenID, firma.ID);
                    update.SetCondition(tBelegbereich.typ, (int)bereich);
                    update.Execute();
                }
                transaction.Commit();

                // A sale resumed after a restart holds its own copy of the company: the device's company counts on too.
                foreach (var company in new[] { firma, FvRegistry.Resolve<FirmenListe>()?.GetFirma(firma.ID) })
                    if (company != null && company.InitBelegBereich.TryGetValue(bereich, out var range))
                        range.ActiveBeleg = belegNr;
                return id;
            }
        }

        /// <summary>
        /// Sold quantity of a line: quantity plus extra quantity, so 2 and 0.5 give 2.5; a
        /// cancellation's turned-round quantities give a negative sum.
        /// </summary>
        private static decimal Quantity(DataRow line) => Convert.ToDecimal(line[(int)TONr.Menge]) + Convert.ToDecimal(line[(int)TONr.Menge_Mehr]);

        /// <summary>
        /// Books the sale's articles off the stock on board, a line taken from compartments each compartment's share with
        /// what is left in it, and a line sold on a contract off the contract's quantity.
        /// </summary>
        internal static void BookStock(IWorkContext wc, VerkaufTable sale, int verkaufId, int tourId, LadungTyp typ, IDbTransaction transaction)
        {
            var ladung = wc.DB.GetLagerLadungDB();
            // Compartments are loaded only when some line has compartment adjustments; otherwise
            // no compartment inventory is passed with the bookings.
            var compartments = sale.ArtVerkInfo.Values.Any(i => i.Compartments != null) ? Compartments.CompartmentDb.LoadInventoryCompartments() : null;
            // Adds the change to the loaded compartment and returns what is left, so lines taking
            // from one compartment see a running rest: 500 less 200 passes 300, then less 100
            // passes 200. Null when nothing was loaded or the compartment is not found.
            decimal? Left(CompartmentAdjustment c) => compartments?.GetCompartment(c.VehicleId, c.CompartmentId) is { } held ? held.CompartmentQuantity += c.QuantityChange : null;
            foreach (DataRow line in sale.Verkauf.Rows)
            {
                var quantity = Quantity(line);
                // Only lines with a positive article id book stock. A line without compartment
                // info books one adjustment of minus its quantity, with only the quantity change
                // set.
                if (line[(int)TONr.ArtID] is int artId && artId > 0)
                    foreach (var c in sale.ArtVerkInfo.GetValueOrDefault((int)line[(int)TONr.Eintrag])?.Compartments ?? [new CompartmentAdjustment { QuantityChange = -quantity }])
                        ladung.SetLagerstand(c.QuantityChange, artId, false, DateTime.Now, 0, tourId, 0, 0, verkaufId, typ,
                            kfzId: c.VehicleId, compartmentId: c.CompartmentId, compartmentInventory: Left(c), transaction: transaction);
                // A contract line takes its quantity off the contract: the remaining quantity is
                // computed for this sold amount and then stored, in the given transaction.
                if (line[(int)TONr.CustomerContractID] is int contractId && contractId > 0)
                    CustomerContractSelectionHelper.UpdateContractQuantity(sale.Customer?.ID ?? 0, contractId, CustomerContractSelectionHelper.GetRemainingContractQuantity(
                        new ViewContracts.Data.ProductOrder { Sold = true, SoldAmount = (double)quantity }, sale.Customer?.ID ?? 0, contractId), transaction);
            }
        }
    }

    public static class PrintProgsHelper
    {
        /// <summary>
        /// Prints a login or logout check (and a vehicle inspection) when the settings ask for it:
        /// automatically when items were left unchecked, or when the driver wants it.
        /// </summary>
        public static void PrintSafetyCheckIfNeeded(FVDB.SafetyResultDb.SavedSafetyResult savedResult, ISafetyCheckController controller)
        {
            // Nothing prints without a saved result or an initialized work context.
            if (savedResult == null || !UI.IsWorkContextInitialized(out var wc))
                return;
            var mode = wc.DB.svz.GetEnum<FVDB.SVZ.PrintLoginLogoutSafetyCheck>(FVDB.SVZ.SvzValues.PrintLoginLogoutSafetyCheck);
            // An item counts as unchecked unless its flag is true, so an unset flag also triggers
            // the automatic print.
            bool print = mode.HasFlag(FVDB.SVZ.PrintLoginLogoutSafetyCheck.AutomaticallyWhenUncheckedItemsExist)
                         && controller?.SafetyCheckList?.Any(item => item.Checked != true) == true;
            // The driver is asked only when the automatic rule has not already decided to print.
            if (!print && mode.HasFlag(FVDB.SVZ.PrintLoginLogoutSafetyCheck.AskDriver))
                print = Forms.FVMsgBox.ShowMsg(Dortaria.TextMessage.TextMsgNg.Print_CheckList_Question, Dortaria.TextMessage.TextMsgNg.Print_CheckList_Question_Title,
                    Forms.MessageBoxButtons.YesNo) == ViewContracts.Dialogs.DialogResult.Yes;
            if (!print)
                return;
            // The document loads the saved result by device, session and result id before it is
            // generated.
            var document = new DocumentType.SafetyCheck(wc);
            document.LoadData(FvRegistry.Resolve<KfzDeviceInfo>().DeviceID, savedResult.SessID, savedResult.ResultID);
            document.GeneratePrint(wc.DB.svz.PrintCultureInfoStr);
        }

        /// <summary>
        /// Prints the tour documents of the selection (tour papers, sales log…), each from its layout; the request is
        /// journaled. True when every selected document was printed.
        /// </summary>
        public static bool PrintTourDocuments(IWorkContext context, int tourId, PrintSelect documents)
        {
            // The confirmation flag is not a document, so it is removed before the selection is
            // checked and walked.
            documents &= ~PrintSelect.WithoutUserConfirmation;
            // With nothing selected or no settings, false is returned and nothing is journaled.
            if (documents == PrintSelect.None || context?.DB?.svz == null)
                return false;
            Log.Event("PrintTourDocuments", new Dictionary<string, string>
            {
                ["TourId"] = tourId.ToString(),
                ["Documents"] = documents.ToString(),
            }, LogCategory.Print);
            var printed = true;
            // Each selected flag prints as its own document; &= does not short-circuit, so a
            // failed document does not stop the rest, and the result is false if any failed.
            foreach (var document in Enum.GetValues<PrintSelect>().Where(d => d != PrintSelect.None && documents.HasFlag(d)))
                printed &= new DocumentType.TourDocument(context).GeneratePrint(tourId, document);
            return printed;
        }
    }
}

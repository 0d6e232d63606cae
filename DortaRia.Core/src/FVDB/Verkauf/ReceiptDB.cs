/*
 * Loads the sales recorded for this device as receipt view objects, each with customer details,
 * blocked and signed flags, and item lines. GetAllReceipts runs one joined query over sales,
 * customers, tours, sale lines, articles, orders, order info and signatures. It then folds
 * consecutive rows that share a sale id into one receipt. ShowPrice is called for each article row
 * while the reader is still on that row, and it reads the order's or customer's payment mode to
 * decide whether prices are shown. The currency name and the payment-mode lookup come from the
 * objects passed to the constructor.
 */
#region

using System;
using System.Collections.Generic;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.Kunde;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.SVZ;

#endregion

namespace DortaRia.Core.FVDB.Verkauf
{
    public class ReceiptDb : DbBase
    {
        /// <summary>
        /// Supplies the currency name and the settings that SvzHelpers.HidePricesForDisplay
        /// consults when ShowPrice decides whether prices are visible.
        /// </summary>
        private readonly SVZ.SVZ _svz;
        /// <summary>
        /// Turns a payment-mode byte and a firm id into the mode that the price-visibility check is
        /// based on.
        /// </summary>
        private readonly PaymentModesDb _paymentModesDb;

        public ReceiptDb(IDBManager coreDb, SVZ.SVZ svz, PaymentModesDb paymentModesDb) : base(coreDb)
        {
            _svz = svz;
            _paymentModesDb = paymentModesDb;
        }

        [LocalizationRequired(false)]
        /// <summary>
        ///     Lest alle registrierten Beleg aus der DB
        /// </summary>
        public List<ViewContracts.Data.Receipt> GetAllReceipts()
        {
            // Read once before the query so every receipt and every article gets the same currency
            // symbol.
            var currencySymbol = _svz.WaehrungsBezeichnung;
            var allReceipts = new List<ViewContracts.Data.Receipt>();
            try
            {
                using (var Select = CreateSelect())
                {
                    // Both firmenID columns are selected: the receipt's firm id comes from
                    // tVerkauf, while tKunde.firmenID is read only by ShowPrice for the
                    // payment-mode lookup.
                    Select.SelectJoints(
                        tVerkauf.id, tVerkauf.Belegnr, tVerkauf.firmenID, tVerkauf.kundenID, tVerkauf.Belegart,
                        tVerkauf.Verkaufsdatum,
                        tVerkauf.DRUCKKZ, tVerkauf.Storno, tVerkauf.sessID, tVerkauf.version, tVerkauf.Wertin,
                        tVerkauf.Wertex, tVerkauf.belegTyp,
                        tKunde.Nr, tKunde.pos, tKunde.Name1, tKunde.Name2, tKunde.adr, tKunde.ort, tKunde.plz, tKunde.plzStr, tKunde.landID, tKunde.zahlKondi, tKunde.firmenID, tKunde.signatureSettings,
                        tTour.state,
                        tVerkauflinie.Menge, tVerkauflinie.Preis, tVerkauflinie.Text, tVerkauflinie.eintrag,
                        tArtikel.id, tArtikel.artNr, tArtikel.bez, tArtikel.MengenEinheit, tArtikel.proMenge, tArtikel.leergut, tArtikel.gegenart,
                        tBestellung.zahlKondi, tBestellInfo.productName,
                        tSignatur.sign1, tSignatur.sign2
                        );

                    // All joins are left outer, so a sale is kept even when its customer, tour,
                    // lines, order or signature is missing; those columns then read as DB null,
                    // which is why the loop below checks IsDBNull or passes defaults.
                    Select.JOIN(DBTables.tVerkauf, Join.LeftOuter, DBTables.tKunde)
                        .EQUAL(tVerkauf.kundenID, tKunde.id)
                        .AND()
                        .EQUAL(tVerkauf.kundenPos, tKunde.pos);

                    Select.JOIN(Join.LeftOuter, DBTables.tTour)
                        .EQUAL(tVerkauf.tourverkauf, tTour.id);

                    // Yields one row per sale line, so a sale with three lines arrives as three
                    // rows; a sale without lines arrives as one row whose line and article columns
                    // are null.
                    Select.JOIN(Join.LeftOuter, DBTables.tVerkauflinie)
                        .EQUAL(tVerkauf.id, tVerkauflinie.verkaufID);

                    Select.JOIN(Join.LeftOuter, DBTables.tArtikel)
                        .EQUAL(tVerkauflinie.artID, tArtikel.id);

                    Select.JOIN(Join.LeftOuter, DBTables.tBestellung)
                        .EQUAL(tBestellung.tourID, tVerkauf.tourverkauf)
                        .AND()
                        .EQUAL(tBestellung.id, tVerkauf.bestellID);

                    // Order info is matched per line through verkLinieEintrag, so each line can
                    // carry its own product name.
                    Select.JOIN(Join.LeftOuter, DBTables.tBestellInfo)
                        .EQUAL(tBestellInfo.tourID, tBestellung.tourID)
                        .AND()
                        .EQUAL(tBestellInfo.id, tBestellung.id)
                        .AND()
                        .EQUAL(tBestellInfo.verkLinieEintrag, tVerkauflinie.eintrag);

                    // Only document-type signatures whose ext1 holds the sale id are joined; a
                    // non-null sign1 or sign2 later marks the receipt as signed.
                    Select.JOIN(Join.LeftOuter, DBTables.tSignatur)
                        .EQUAL(tSignatur.typ, FVCommon.SignaturType.Dokument.GetHashCode())
                        .AND()
                        .EQUAL(tVerkauf.id, tSignatur.ext1);

                    Select.WHERE()
                        .EQUAL(tVerkauf.deviceID, DeviceId);

                    // Sorts sales by id descending and lines by entry ascending; the grouping
                    // below depends on all rows of one sale being adjacent, which this ordering
                    // provides.
                    Select.ORDERBY(new Enum[] {tVerkauf.id, tVerkauflinie.eintrag}, new[] {false, true});

                    var customerInValid = false;
                    // Captured once; any sale whose sessID differs from this session is treated as
                    // blocked.
                    var currentSessionId = SessId;

                    using (var reader = Select.Do())
                    {
                        // -1 marks that no receipt has been started yet, so the first row never
                        // adds an empty receipt.
                        var lastBelegid = -1;
                        ViewContracts.Data.Receipt receipt = null;

                        while (reader.Read())
                        {
                            var saleId = reader.GetInt32(tVerkauf.id);
                            // A change of sale id closes the current receipt and starts a new one.
                            // For example, rows with ids 7, 7, 5 give receipt 7 with two lines,
                            // which is added when id 5 appears; receipt 5 is added after the loop.
                            if (saleId != lastBelegid)
                            {
                                if (lastBelegid != -1)
                                    allReceipts.Add(receipt);
                                receipt = new ViewContracts.Data.Receipt();
                                receipt.SaleID = saleId;
                                receipt.ReceiptNr = reader.GetInt32(tVerkauf.Belegnr).ToString();
                                receipt.FirmID = reader.GetInt32(tVerkauf.firmenID);
                                receipt.CustomerID = reader.GetInt32(tVerkauf.kundenID);
                                receipt.ReceiptType = (BelegTyp) reader.GetByte(tVerkauf.Belegart);
                                receipt.SaleDate = reader.GetDateTime(tVerkauf.Verkaufsdatum);
                                receipt.IsPrinted = reader.GetBool(tVerkauf.DRUCKKZ);
                                receipt.IsStorno = reader.GetBool(tVerkauf.Storno);

                                // Blocked starts as true for sales written in another session; the
                                // tour state can only add to it further down.
                                var isBlocked = currentSessionId != reader.GetInt32(tVerkauf.sessID);

                                receipt.SaleVersion = reader.GetInt32(tVerkauf.version);
                                receipt.TotalPrice_InclTax = (decimal) reader.GetDouble(tVerkauf.Wertin);
                                receipt.TotalPrice_ExclTax = (decimal) reader.GetDouble(tVerkauf.Wertex);
                                // Yields -1 when belegTyp is null.
                                receipt.ReceiptTyp = reader.GetInt32(tVerkauf.belegTyp, -1);

                                customerInValid = false;
                                // A null customer number means no customer row matched; that case,
                                // or a customer flagged new by KundeNeuDB, makes the number come
                                // from GetNewCustomerNr instead.
                                if (!reader.IsDBNull(tKunde.Nr))
                                    receipt.CustomerNr = reader.GetString(tKunde.Nr);
                                else
                                    customerInValid = true;

                                // Defaults to position 1 when no customer row was joined.
                                var customerPos = reader.GetInt32(tKunde.pos, 1);
                                if (KundeNeuDB.IsKundeNeu(receipt.CustomerID, customerPos, receipt.FirmID))
                                    customerInValid = true;

                                receipt.CustomerPos = customerPos;

                                if (customerInValid)
                                    receipt.CustomerNr = new KundeNeuDB().GetNewCustomerNr(receipt.SaleVersion,
                                        receipt.SaleID, receipt.FirmID, receipt.CustomerID, receipt.CustomerPos);

                                receipt.CustomerName1 = reader.GetString(tKunde.Name1);
                                receipt.CustomerName2 = reader.GetString(tKunde.Name2, "");
                                receipt.CustomerAddress = reader.GetString(tKunde.adr);
                                receipt.CustomerCity = reader.GetString(tKunde.ort);
                                receipt.CustomerSignatureSettings =
                                    (Common.DB.Enums.CustomerSignatureSettings) reader.GetByte(
                                        tKunde.signatureSettings);
                                var plz = reader.GetInt32(tKunde.plz);
                                var plzStr = reader.GetString(tKunde.plzStr);
                                var countryId = reader.GetInt32(tKunde.landID);
                                receipt.CustomerPostal = FVCommon.AddressConverter.GetZip(plz, plzStr, countryId);
                                // The tour state is checked only if the sale is not already
                                // blocked and a tour row exists; any state at or beyond Closed
                                // blocks the receipt.
                                if (!isBlocked && !reader.IsDBNull(tTour.state))
                                    isBlocked = reader.GetByte(tTour.state) >= (byte)TourState.Closed;

                                receipt.IsBlocked = isBlocked;
                                receipt.CurrencySymbol = currencySymbol;
                                receipt.IsSigned = !reader.IsDBNull(tSignatur.sign1) ||
                                                   !reader.IsDBNull(tSignatur.sign2);

                                // Quittung receipts start with a text line showing the total
                                // including tax followed by the currency symbol, e.g. a total of
                                // 12.5 becomes "12.5 " plus the symbol, formatted in the current
                                // culture.
                                if (receipt.ReceiptType == BelegTyp.Quittung)
                                {
                                    receipt.Articles.Add(new ViewContracts.Data.ReceiptArticle()
                                    {
                                        IsTextLine = true,
                                        Number = Dortaria.TextMessage.TextMsgNg.CashBalance_NewItem_Amount,
                                        Name = receipt.TotalPrice_InclTax.ToString() + " " + currencySymbol,
                                    });
                                }
                            }

                            // A row with an article number becomes an article line; otherwise a
                            // row with text becomes a text line; a row with neither, such as a
                            // sale without lines, adds nothing.
                            if (!reader.IsDBNull(tArtikel.artNr))
                            {
                                // Must run here because the delegate inside ShowPrice reads
                                // columns of the row the reader is currently on.
                                var showPrice = ShowPrice(receipt, reader);
                                var article = new ViewContracts.Data.ReceiptArticle()
                                {
                                    Quantity = (decimal) reader.GetDouble(tVerkauflinie.Menge),
                                    Price = (decimal) reader.GetDouble(tVerkauflinie.Preis),
                                    Number = reader.GetString(tArtikel.artNr),
                                    Name = reader.GetString(tBestellInfo.productName, null) ??
                                           reader.GetString(tArtikel.bez),
                                    QuantityUnit = reader.GetString(tArtikel.MengenEinheit),
                                    PerQuantity = (decimal) reader.GetDouble(tArtikel.proMenge),
                                    CurrencySymbol = currencySymbol,
                                    ShowPrice = showPrice,
                                    IsEmptyProduct = reader.GetBool(tArtikel.leergut),
                                    EmptyProductId = reader.GetInt32(tArtikel.gegenart),
                                    ProductId = reader.GetInt32(tArtikel.id)
                                };
                                // receipt is null only if the first row's sale id equals the -1
                                // sentinel; in that case the null-conditional drops the line.
                                receipt?.Articles.Add(article);
                            }
                            else if (!reader.IsDBNull(tVerkauflinie.Text))
                            {
                                var article = new ViewContracts.Data.ReceiptArticle()
                                {
                                    Name = reader.GetString(tVerkauflinie.Text),
                                    IsTextLine = true
                                };
                                if (receipt != null && receipt.ReceiptType == BelegTyp.Quittung)
                                {
                                    // On Quittung receipts, text entry 1 is labelled as the
                                    // receipt-number line and entry 2 as the info line; other
                                    // entries stay unlabelled.
                                    var eintrag = reader.GetInt32(tVerkauflinie.eintrag);
                                    if (eintrag == 1)
                                        article.Number = Dortaria.TextMessage.TextMsgNg.CashBalance_NewItem_ReceiptNr;
                                    else if (eintrag == 2)
                                        article.Number = Dortaria.TextMessage.TextMsgNg.CashBalance_NewItem_Info;
                                }

                                receipt?.Articles.Add(article);
                            }

                            // Remembered so that the next row can detect the boundary to a new
                            // sale.
                            lastBelegid = saleId;
                        } // Ende Datensätze

                        //Den letzten Datensatz noch anhängen
                        if (receipt != null)
                            allReceipts.Add(receipt);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, so callers get the exception instead of a
                // partial list.
                Log.Error(ex);
                throw;
            }
            return allReceipts;
        }

        /// <summary>
        /// Returns the negation of HidePricesForDisplay. When the delegate is invoked, it takes the
        /// order's payment condition if present, else the customer's, and the customer's firm id,
        /// or -1 when none is joined.
        /// </summary>
        private bool ShowPrice(ViewContracts.Data.Receipt receipt, SQLReader reader)
        {
            return !SvzHelpers.HidePricesForDisplay(_svz, () =>
            {
                var paymentMode = reader.GetByte(!reader.IsDBNull(tBestellung.zahlKondi)
                    ? tBestellung.zahlKondi
                    : tKunde.zahlKondi);
                return _paymentModesDb.getZahlungsMode(paymentMode, reader.GetInt32(tKunde.firmenID, -1));
            });
        }
    }
}

/*
 * Reads and writes customer records and the data hung on them: full customer details, free-text
 * customer info with its change log, depot article balances, on-hold state, e-mail and barcode
 * lookups. Customers are addressed by an id plus position pair throughout, and every public method
 * catches its own exceptions, logs them and returns an empty or default result. getKundenDetails
 * builds a Customer from one tKunde row, then enriches it through the injected payment-mode,
 * company and unloading-point helpers and getKundenInfo. SearchKunde composes a filtered, capped
 * customer search whose filters depend on whether an order-adjustment product is given.
 * SetParameter lets one command object be reused across several statements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVCommon;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Firma;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.IOC;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Work;
using DortaRia.Core.Work.Articles;
using static DortaRia.Core.FVDB.SVZ.SvzHelpers;
using static DortaRia.Core.Logic.MessageQhyper.MessageUpdateHandler;

namespace DortaRia.Core.FVDB.Kunde
{
    public partial class CustomerDb : DbBase
    {
        /// <summary>
        /// Caps two things in SearchKunde: how many customer keys are turned into the id/pos
        /// filter, and how many distinct customers are returned before the too-many flag is raised.
        /// </summary>
        private const int kMaxCustomersForOrderDashboard = 100;

        /// <summary>
        /// Supplies the waypoint type passed into every Customer and the settings read by
        /// HidePricesForPrinting in getKundenDetails.
        /// </summary>
        private readonly SVZ.SVZ _svz;
        /// <summary>
        /// Resolves the customer's payment mode from the payment-condition byte and the customer's
        /// company id.
        /// </summary>
        private readonly PaymentModesDb _paymentModesDb;
        /// <summary>
        /// Gives the unloading-point count and, when preset, the first unloading point's details
        /// for a loaded customer.
        /// </summary>
        private readonly UnloadPointDb _unloadPointDb;
        /// <summary>
        /// Database fallback for the print company when it is not already held in the registered
        /// FirmenListe.
        /// </summary>
        private readonly CompanyDb _companyDb;

        /// <summary>
        /// Only stores the collaborators; no queries run until a method is called.
        /// </summary>
        public CustomerDb(DB.IDBManager coreDb, SVZ.SVZ svz, PaymentModesDb paymentModesDb, UnloadPointDb unloadPointDb, CompanyDb companyDb) : base(coreDb)
        {
            _svz = svz;
            _paymentModesDb = paymentModesDb;
            _unloadPointDb = unloadPointDb;
            _companyDb = companyDb;
        }

        /// <summary>
        /// Looks up by id and position only, because passing a null customer number selects that
        /// branch in the full overload.
        /// </summary>
        public Customer getKundenDetails(int searchID, int kundenPos, Work.Firma firma, bool alwaysTakeFirstAbladestelle = false)
        {
            return getKundenDetails(searchID, kundenPos, firma, null, alwaysTakeFirstAbladestelle);
        }

        /// <summary>
        /// Returns null when no row matches, when more than one row matches, or when any step
        /// throws. With kundenNr null the row is found by id and pos and searchFirma is ignored;
        /// otherwise it is found by number, narrowed to searchFirma's id when one is given. The
        /// print company, payment mode, extra info and unloading point are only resolved after the
        /// reader is closed and a single row was confirmed.
        /// </summary>
        public Customer getKundenDetails(int searchID, int kundenPos, Work.Firma searchFirma, string kundenNr, bool alwaysTakeFirstAbladestelle = false)
        {
            Customer newCustomer = null;
            try
            {
                using (var sqlselect = CreateSelect())
                {
                    sqlselect.SELECT(DBTables.tKunde);
                    var where = sqlselect.WHERE();
                    // Example: kundenNr "4711" with a company of id 3 builds WHERE Nr = '4711' AND
                    // firmenID = 3, while kundenNr null builds WHERE id = searchID AND pos =
                    // kundenPos.
                    if (kundenNr == null)
                    {
                        where.EQUAL(tKunde.id, searchID);
                        where.AND();
                        where.EQUAL(tKunde.pos, kundenPos);
                    }
                    else
                    {
                        where.EQUAL(tKunde.Nr, kundenNr);
                        if (searchFirma != null)
                        {
                            where.AND();
                            where.EQUAL(tKunde.firmenID, searchFirma.ID);
                        }
                    }

                    // These two values are read inside the reader block but are only used after it
                    // closes, so they are kept outside it.
                    byte neuerZahlungsModus = 0;
                    int kundenZahlungsdruck = 0;

                    // The same company list serves both the customer's own company and the first
                    // lookup for the print company.
                    var firmenListe = FvRegistry.Resolve<FirmenListe>();

                    using (var reader = sqlselect.Do())
                    {
                        // Only the first row is used here; a second row is checked for separately
                        // below and discards the result.
                        if (reader.Read())
                        {
                            // Sometimes, we get null values
                            byte? zahlKondiDefault = null;
                            // Nullable columns are tested first so that a missing value stays null
                            // instead of collapsing to the reader's default of 0.
                            if (!reader.IsDBNull(tKunde.zahlKondiDefault))
                            {
                                zahlKondiDefault = reader.GetByte(tKunde.zahlKondiDefault, 0);
                            }

                            int? readBankverbID = null;
                            if (!reader.IsDBNull(tKunde.bankverbID))
                            {
                                readBankverbID = reader.GetInt32(tKunde.bankverbID, 0);
                            }
                            // The country id is read once because both the zip conversion and the
                            // Customer constructor need it.
                            int landId = reader.GetInt32(tKunde.landID, 0);

                            newCustomer = new Customer(reader.GetInt32(tKunde.id, -1),
                                    reader.GetString(tKunde.Nr, ""),
                                    reader.GetInt32(tKunde.pos, -1),
                                    firmenListe.GetFirma(reader.GetInt32(tKunde.firmenID, -1)),
                                    reader.GetString(tKunde.Name1, ""),
                                    reader.GetString(tKunde.Name2, ""),
                                    reader.GetString(tKunde.Name3, ""),
                                    reader.GetString(tKunde.adr, ""),
                                    reader.GetString(tKunde.ort, ""),
                                    reader.GetString(tKunde.ortsteil, ""),
                                    AddressConverter.GetZip(reader.GetInt32(tKunde.plz, -1), reader.GetString(tKunde.plzStr, null), landId),
                                    reader.GetInt32(tKunde.tage, -1),
                                    reader.GetInt32(tKunde.typ, 0),
                                    reader.GetString(tKunde.kontaktName, ""),
                                    reader.GetString(tKunde.kontaktTel, ""),
                                    reader.GetString(tKunde.kontaktTel2, ""),
                                    reader.GetString(tKunde.kontaktHandy, ""),
                                    reader.GetByte(tKunde.faktorKennz, 0),
                                    reader.GetBool(tKunde.useMwst, true),
                                    reader.GetString(tKunde.kundenInfo, ""),
                                    (KundeImportTyp)reader.GetByte(tKunde.importTyp, 0),
                                    zahlKondiDefault,
                                    reader.GetString(tKunde.ustID, ""),
                                    reader.GetString(tKunde.wegInfo, ""),
                                    _svz.WegpunktTyp,
                                    reader.GetInt32(tKunde.druckTyp, 0),
                                    landId,
                                    readBankverbID,
                                    reader.GetString(tKunde.cultureInfo, null),
                                    reader.GetString(tKunde.druckInfo, null),
                                    reader.GetInt32(tKunde.mwstGrp, 0),
                                    reader.GetInt32(tKunde.umwandlungKennz, 0),
                                    reader.GetString(tKunde.taxGroup, null),
                                    reader.GetString(tKunde.popupInfo, null),
                                    (CustomerSignatureSettings)reader.GetByte(tKunde.signatureSettings, 0),
                                    (CustomerPrintOptions)reader.GetByte(tKunde.printOptions, 0),
                                    (CustomerProductOptions)reader.GetByte(tKunde.productOptions, 0),
                                    reader.GetString(tKunde.bundesland, null),
                                    reader.GetBool(tKunde.arrivalNotification, false),
                                    reader.GetBool(tKunde.onHold, false),
                                    reader.GetBool(tKunde.poNumberMandatory, false),
                                    reader.GetString(tKunde.eodPopupInfo, null),
                                    reader.GetString(tKunde.email, null),
                                    (CustomerAutoEmailOptions)reader.GetByte(tKunde.autoEmailOptions, 0),
                                    reader.GetBool(tKunde.photoMandatory, false),
                                    reader.GetBool(tKunde.deliveryAuthRequired, false));
                            // Records which input (id, pos or number) led to which customer, so a
                            // wrong match can be traced from the event log.
                            string name = "GetCustomerDetails";
                            var parameters = new Dictionary<string, string>() { { "InputCustomerId", searchID.ToString() },
                                                              { "InputCustomerPos", kundenPos.ToString() },
                                                              { "InputCustomerNumber", kundenNr },
                                                              { "FoundCustomerName", newCustomer.Name1+" "+newCustomer.Name2 },
                                                              { "FoundCustomerId", newCustomer.ID.ToString() },
                                                              { "FoundCustomerPos", newCustomer.POS.ToString() },
                                                              { "FoundCustomerNumber", newCustomer.Nr }};
                            Log.Event(name, parameters);

                            // These values are set after construction; the print company id and
                            // payment-condition byte are also kept in locals for the lookups that
                            // follow the reader.
                            newCustomer.SonderPreisGrp = reader.GetInt32(tKunde.preisGrp, -1);
                            kundenZahlungsdruck = reader.GetInt32(tKunde.druckFirmenID, 0);
                            neuerZahlungsModus = reader.GetByte(tKunde.zahlKondi, 0);
                            newCustomer.ZahlKondi = neuerZahlungsModus;
                            newCustomer.maxRabatt = reader.GetByte(tKunde.maxRabatt, 0);
                            // When the column is missing the maximum cash discount falls back to
                            // 0.1.
                            newCustomer.MaxSkonto = reader.GetDecimal(tKunde.skonto, 0.1m);
                            // Stays null when the column is empty, so a customer without its own
                            // setting is told apart from one set to the first enum value.
                            newCustomer.BillQuantityType = (BillQuantityType?)reader.GetValueOrNull<byte>(tKunde.billQuantityType);
                        }

                        // A second row means the search key was ambiguous; the customer is dropped
                        // so that callers never act on an arbitrary match.
                        if (reader.Read())
                        {
                            Log.Error($"{GetType().Name}.getKundenDetails: Query returned multiple customers, but there should only be one.");
                            newCustomer = null;
                        }
                    }

                    // Everything below needs a single, fully read customer and runs only after the
                    // reader has been disposed.
                    if (newCustomer != null)
                    {
                        // A print company id of 0 or less leaves druckFirma null, and
                        // SetDruckFirma is still called with that null.
                        Work.Firma druckFirma = null;
                        if (kundenZahlungsdruck > 0)
                        {
                            // The cached company list is tried first; the database is only queried
                            // for ids the list does not contain.
                            if (firmenListe.Firmen.ContainsKey(kundenZahlungsdruck))
                            {
                                druckFirma = firmenListe.GetFirma(kundenZahlungsdruck);
                            }
                            else
                            {
                                var foundFirmen = _companyDb.GetFirma(kundenZahlungsdruck);
                                // The database result is used only when exactly one company comes
                                // back; none or several leave the print company null.
                                if (foundFirmen.Count == 1)
                                {
                                    druckFirma = foundFirmen[0];
                                }
                            }
                        }

                        newCustomer.SetDruckFirma(druckFirma);

                        // The payment mode depends on both the condition byte read above and the
                        // customer's company, so the same byte can map to different modes per
                        // company.
                        newCustomer.zahlungsMode = _paymentModesDb.getZahlungsMode(neuerZahlungsModus, newCustomer.Firma.ID);

                        // Under this company configuration, when prices are hidden on printouts
                        // for this payment mode, any maximum discount is forced to 0 so no
                        // discount can be granted on hidden prices.
                        if (SpecialCompanyConfig.Fenlelix && HidePricesForPrinting(_svz, newCustomer.zahlungsMode) && newCustomer.maxRabatt > 0)
                        {
                            newCustomer.maxRabatt = 0;
                        }

                        // Get additional Cust. Info
                        newCustomer.ZusatzInfo = getKundenInfo(newCustomer.ID.ToString(), newCustomer.POS);

                        // Also keyed by the found customer's id; the unloading point is preset only when exactly
                        // one exists, unless the caller forces the first one.
                        newCustomer.AbladeCount = _unloadPointDb.getAbladeCount(newCustomer.ID.ToString(), newCustomer.POS);
                        // Example: with AbladeCount 1 the single unloading point is preset; with 3
                        // it is left unset unless alwaysTakeFirstAbladestelle is true, in which
                        // case the first one is taken.
                        if (newCustomer.AbladeCount == 1 || alwaysTakeFirstAbladestelle)
                        {
                            // No unloading-point number is given, so the first entry for this
                            // customer and position is used.
                            var ablDetailsDB = _unloadPointDb.GetFirstAbladeDetails(newCustomer, abladeNr: null, newCustomer.POS);
                            newCustomer.setAbladestelle(ablDetailsDB);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one in the enrichment steps, is only logged; newCustomer
                // keeps whatever was built so far.
                Log.Error(ex);
            }

            // Null when the customer was not found or was ambiguous.
            return newCustomer;
        }

        /// <summary>
        /// Returns the empty string when there is no info row or the query fails, so callers never
        /// receive null. Only the first matching row is read.
        /// </summary>
        public string getKundenInfo(string searchID, int kundenPOS)
        {
            string Info = "";

            try
            {
                // A plain parameterised command is used here instead of the select builder;
                // SetParameter binds the values.
                using (IDbCommand command = CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "Select info FROM tKundenInfo WHERE kundenID = @kundenID AND kundenPos = @kundenPos";
                    SetParameter(command, "@kundenID", searchID);
                    SetParameter(command, "@kundenPos", kundenPOS);

                    using (IDataReader datareader = command.ExecuteReader())
                    {
                        if (datareader.Read())
                            Info = datareader.GetString(0);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            return Info;
        }

        /// <summary>
        /// Decides among insert, update, delete or nothing by whether a dated info row exists and
        /// whether newInfo has text, then writes a log row for any change. Returns true only when
        /// both the change and its log row each affected exactly one row.
        /// </summary>
        [LocalizationRequired(false)]
        public bool setKundenInfo(string custID, int kundenPos, string newInfo)
        {
            bool updated = false;

            try
            {
                using (IDbCommand command = CreateCommand())
                {

                    command.CommandType = System.Data.CommandType.Text;
                    // A null or DBNull maximum date is taken to mean no info row exists yet for
                    // this customer and position.
                    command.CommandText = " SELECT MAX(changeDate) AS newDate  FROM  tKundenInfo WHERE kundenID = @kundenID AND kundenPos = @kundenPos";
                    SetParameter(command, "@kundenID", custID);
                    SetParameter(command, "@kundenPos", kundenPos);
                    bool infoTableExisting = true;
                    object objecDatum = command.ExecuteScalar();
                    if (objecDatum == null || objecDatum == DBNull.Value)
                    {
                        infoTableExisting = false;
                    }

                    string commandText = null;
                    // Example: text given and no row yields INSERT; text given and a row yields
                    // UPDATE; null or empty text with a row yields DELETE; null or empty text and
                    // no row runs nothing and returns false.
                    if (newInfo != null && newInfo.Length > 0)
                    {
                        // The info parameter is only bound on the insert and update paths; the
                        // delete path has no @info in its statement.
                        SetParameter(command, "@info", newInfo);
                        if (!infoTableExisting)
                        {
                            // Create Info Entry 
                            commandText = "INSERT INTO tKundenInfo  (kundenID,kundenPOS, info, changeDate) VALUES (@kundenID, @kundenPos, @info, datetime('now','localtime'))";
                        }
                        else
                        {
                            commandText = "UPDATE tKundenInfo SET  info=@info, changeDate=datetime('now','localtime') WHERE kundenID = @kundenID AND kundenPos = @kundenPos";
                        }
                    }
                    else if (infoTableExisting)
                    {
                        // delete Info Entry 
                        commandText = "DELETE FROM tKundenInfo WHERE kundenID = @kundenID AND kundenPos = @kundenPos";
                    }

                    if (commandText != null)
                    {
                        // The same command object is reused, so the id and position parameters
                        // bound for the date query are still in place.
                        command.CommandText = commandText;
                        // An update matching more than one row counts as not updated, so no log
                        // row is written for it.
                        if (command.ExecuteNonQuery() == 1)
                            updated = true;
                    }

                    // The log row is written only after the change succeeded, and its result
                    // becomes the return value.
                    if (updated)
                    {
                        // Log Data
                        if (newInfo != null && newInfo.Length == 0)
                        {
                            newInfo = null;
                        }

                        // The current driver id is read from the active data and written with the
                        // log row.
                        var activeData = FvRegistry.Resolve<ActiveDataInfo>();
                        // SetParameter overwrites @info if it was bound above, or adds it on the
                        // delete path where it was never bound.
                        SetParameter(command, "@info", newInfo);
                        command.CommandText = "INSERT INTO tKundenInfoLog  (kundenID, kundenPos,changeDate, fahrerID, info) VALUES (@kundenID, @kundenPos, datetime('now','localtime')," + activeData.FahrerID + ", @info)";
                        if (command.ExecuteNonQuery() == 1)
                            updated = true;
                        else
                        {
                            updated = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one after the change succeeded but before logging,
                // leaves the result as false.
                Log.Error(ex, "Info", "FahrverkDB.setKundenInfo");
            }

            return updated;
        }

        /// <summary>
        /// Lists the articles held in a customer's depot, merging several depot rows of one article
        /// into a single entry. Returns an empty list when nothing matches or the query fails.
        /// </summary>
        public List<ArticleDepot> GetKundenDepotArtikel(int kundenID, int kundenPos)
        {
            List<ArticleDepot> artList = new List<ArticleDepot>();
            try
            {
                using (var sqlselect = CreateSelect())
                {
                    // Only article identity and depot quantity columns are read; the inner join
                    // drops depot rows whose article is missing from tArtikel.
                    sqlselect.SelectJoints(tArtikel.id, tArtikel.artNr, tArtikel.bez, tArtikel.kurzBez, tKundeDepot.mengeIst, tKundeDepot.mengeMax);
                    sqlselect.JOIN(DBTables.tKundeDepot, Join.Inner, DBTables.tArtikel).EQUAL(tKundeDepot.artikelID, tArtikel.id);
                    sqlselect.WHERE(true).EQUAL(tKundeDepot.kundenID, kundenID)
                    .AND().EQUAL(tKundeDepot.kundenPos, kundenPos);
                    // The rows are ordered by their from-date, so when an article appears several
                    // times its first row in that order supplies the names and the maximum
                    // quantity.
                    sqlselect.ORDERBY(tKundeDepot.fromDate, true);

                    using (var reader = sqlselect.Do())
                    {
                        while (reader.Read())
                        {
                            int artId = reader.GetInt32(tArtikel.id, -1);
                            // Entries are matched by article id, so each article appears once in
                            // the result.
                            var depotArt = artList.FirstOrDefault(i => i.ArtID == artId);
                            if (depotArt == null)
                            {
                                var art = new ArticleDepot
                                {
                                    ArtID = reader.GetInt32(tArtikel.id, -1),
                                    ArtNr = reader.GetString(tArtikel.artNr, ""),
                                    Bez = reader.GetString(tArtikel.bez, ""),
                                    KurzBez = reader.GetString(tArtikel.kurzBez, ""),
                                    MengeIst = reader.GetInt32(tKundeDepot.mengeIst, 0),
                                    MengeMax = reader.GetValueOrNull<int>(tKundeDepot.mengeMax)
                                };
                                artList.Add(art);
                            }
                            else
                            {
                                // Example: depot rows for article 7 with current quantities 3 and
                                // 5 give one entry with MengeIst 8; MengeMax stays as read from
                                // the first row.
                                depotArt.MengeIst += reader.GetInt32(tKundeDepot.mengeIst, 0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Info", "FahrverkDB.GetKundenDepotArtikel");
            }

            return artList;
        }

        /// <summary>
        /// Returns up to kMaxCustomersForOrderDashboard distinct customers as search results and
        /// sets zuVieleGefunden when more rows remain. With orderAdjustmentProductId set, the
        /// result is limited to customers with an open order in the active tour lacking that
        /// product, and searchType is not applied; otherwise searchType picks the import-type
        /// filter. Blacklisted customers, waypoints and customers outside customerKeys are filtered
        /// on top.
        /// </summary>
        public List<SearchLocation> SearchKunde(Search.SearchList custSearch, CustomerSearchType searchType, bool excludeWaypoints, out bool zuVieleGefunden, int? orderAdjustmentProductId = null, bool useCustomerProductWhitelist = false, List<(int, int)> customerKeys = null)
        {
            var sucheAbl = new List<SearchLocation>();
            zuVieleGefunden = false;

            try
            {
                var builder = DBManageTable.SQLCommandBuilderHelper;

                using (var searchCommand = CreateSelect())
                {
                    // These columns are all that SearchLocation needs; the full customer is loaded
                    // later through getKundenDetails.
                    searchCommand.SelectJoints(tKunde.id, tKunde.pos, tKunde.Nr, tKunde.Name1, tKunde.Name2, tKunde.adr,
                                                     tKunde.kontaktTel, tKunde.kontaktTel2, tKunde.kontaktHandy, tKunde.plz,
                                                     tKunde.plzStr, tKunde.landID, tKunde.ort, tKunde.typ, tKunde.ortsteil, tKunde.bundesland);

                    // The inner join keeps only customers with at least one unloading point, and
                    // yields one row per unloading point, which is why rows are de-duplicated
                    // below.
                    searchCommand.JOIN(DBTables.tKunde, Join.Inner, DBTables.tAbladestelle).EQUAL(tKunde.id, tAbladestelle.kundenID).AND().EQUAL(tKunde.pos, tAbladestelle.kundenPos);

                    var where = searchCommand.WHERE(true);
                    // A null search list adds no conditions from the user's input.
                    custSearch?.ApplyToQuery(builder, where);

                    List<(int, int)> blackList = null;
                    if (orderAdjustmentProductId != null)
                    {
                        // The order's customer type is selected so it can take the place of the
                        // customer's own type for the result image.
                        searchCommand.AddSelectColumn(tBestellung.customerType);
                        var ac = FvRegistry.Resolve<ActiveDataInfo>();
                        // Inner join to orders of the active tour in state 0 for this customer;
                        // customers without such an order drop out.
                        searchCommand.JOIN(DortaRia.Core.FVDB.SQL.Join.Inner, DBTables.tBestellung)
                          .EQUAL(tBestellung.tourID, ac.TourID)
                          .AND().EQUAL(tBestellung.kundenID, tKunde.id)
                          .AND().EQUAL(tBestellung.kundenPos, tKunde.pos)
                          .AND().EQUAL(tBestellung.state, (byte)0);

                        // Left join to order info rows for the adjusted product; an order that
                        // already has that product gets a matching row.
                        searchCommand.JOIN(DortaRia.Core.FVDB.SQL.Join.LeftOuter, DBTables.tBestellInfo)
                          .EQUAL(tBestellInfo.tourID, tBestellung.tourID)
                          .AND().EQUAL(tBestellInfo.id, tBestellung.id)
                          .AND().EQUAL(tBestellInfo.artikelID, orderAdjustmentProductId.Value);

                        // Optionally requires the customer to have the product whitelisted for
                        // weight or count adjustment.
                        if (useCustomerProductWhitelist)
                        {
                            searchCommand.JOIN(DortaRia.Core.FVDB.SQL.Join.Inner, DBTables.tKundeArtikelWhiteList)
                                .EQUAL(tKundeArtikelWhiteList.artikelID, orderAdjustmentProductId)
                                .AND().EQUAL(tKundeArtikelWhiteList.kundenID, tKunde.id)
                                .AND().EQUAL(tKundeArtikelWhiteList.kundenPos, tKunde.pos)
                                .AND().IN(tKundeArtikelWhiteList.typ, new List<int> { (int)AdjustmentReason.Weight, (int)AdjustmentReason.Count });
                        }


                        // Grouping per order with a zero count of matched info rows keeps only
                        // orders that do not yet contain the product.
                        searchCommand.GROUPBY(tBestellung.tourID, tBestellung.id);
                        searchCommand.HAVING_COUNT_EQUAL(DortaRia.Core.FVDB.DBStructure.tBestellInfo.id, 0);

                        // Blacklisted customers are not excluded in SQL but skipped while reading,
                        // using these (id, pos) pairs.
                        var blackListDb = new KundeArtikelBlackListDB();
                        blackList = blackListDb.GetBlacklistedCustomersForProduct(orderAdjustmentProductId.Value);
                    }
                    else
                    {
                        // The import-type filter only applies when no order-adjustment product is
                        // given.
                        switch (searchType)
                        {
                            // Only customers imported as area customers.
                            case CustomerSearchType.Area:
                                where.EQUAL(tKunde.importTyp, (byte)KundeImportTyp.Area).AND(true);
                                break;

                            // Area customers plus those imported as area-and-tour.
                            case CustomerSearchType.AreaAndTour:
                                where.IN(tKunde.importTyp, new string[] { ((byte)KundeImportTyp.AreaAndTour).ToString(),
                            ((byte)KundeImportTyp.Area).ToString() }).AND(true);
                                break;

                            // Area customers that have no order in the active tour.
                            case CustomerSearchType.AreaAndNotInCurrentTour:
                                var acArea = FvRegistry.Resolve<ActiveDataInfo>();
                                // The left join combined with the null test on the order id below
                                // keeps only customers for whom no order row matched.
                                searchCommand.JOIN(Join.LeftOuter, DBTables.tBestellung)
                                        .EQUAL(tBestellung.tourID, acArea.TourID)
                                        .AND().EQUAL(tBestellung.kundenID, tKunde.id)
                                        .AND().EQUAL(tBestellung.kundenPos, tKunde.pos);
                                where.EQUAL(tKunde.importTyp, (byte)KundeImportTyp.Area)
                                        .AND().ISNULL(tBestellung.id, true)
                                        .AND(true);
                                break;

                            // An unknown search type is logged and the query runs without an
                            // import-type filter.
                            default:
                                Log.ErrorSwitchIncomplete(searchType, this);
                                break;
                        }
                    }

                    // Keeps only customer types below the waypoint type, read here through the
                    // work context's database settings.
                    if (excludeWaypoints)
                    {
                        where.Test(tKunde.typ, Op.Smaller, UI.Resolve<IWorkContext>().DB.svz.WegpunktTyp).AND(true);
                    }

                    // An empty or null key list adds no restriction.
                    if (customerKeys != null && customerKeys.Any())
                    {
                        // Only the first kMaxCustomersForOrderDashboard keys are used for the
                        // filter.
                        if (customerKeys.Count > kMaxCustomersForOrderDashboard)
                        {
                            customerKeys = customerKeys.Take(kMaxCustomersForOrderDashboard).ToList();
                        }

                        where.BracketOpen();
                        // Example: keys (5,1) and (6,2) produce ((id = 5 AND pos = 1) OR (id = 6
                        // AND pos = 2)); OR is placed after every key except the last.
                        foreach (var key in customerKeys.Take(kMaxCustomersForOrderDashboard))
                        {
                            where.BracketOpen().EQUAL(tKunde.id, key.Item1).AND().EQUAL(tKunde.pos, key.Item2).BracketClose();
                            if (key != customerKeys.Last())
                            {
                                where.OR();
                            }
                        }

                        where.BracketClose();
                    }

                    // Keys are "id;pos" strings, so a customer repeated by the unloading-point
                    // join is added once.
                    var addedCustomers = new HashSet<string>();

                    // When a customer-number search text exists, numbers starting with it are
                    // ordered first; otherwise results are ordered by number and company.
                    var suchNr = custSearch?.GetSearchString(tKunde.Nr);
                    if (!string.IsNullOrEmpty(suchNr))
                    {
                        searchCommand.OrderByStartingMatchFirst(tKunde.Nr, suchNr, tKunde.firmenID);
                    }
                    else
                    {
                        searchCommand.ORDERBY(new Enum[] { tKunde.Nr, tKunde.firmenID }, true);
                    }

                    int counter = 0;
                    using (var reader = searchCommand.Do())
                    {
                        bool type = true;
                        // Read runs before the count test, so type turns false only when another
                        // row exists after kMaxCustomersForOrderDashboard customers were added;
                        // that row may be a duplicate or blacklisted one.
                        while (reader.Read() && (type = counter < kMaxCustomersForOrderDashboard))
                        {
                            int kunId = reader.GetInt32(tKunde.id, -1);
                            int kundenPos = reader.GetInt32(tKunde.pos, -1);

                            // Blacklisted customers are skipped before they are counted, so they
                            // never use up the result cap.
                            if (blackList?.Contains((kunId, kundenPos)) == true)
                            {
                                continue;
                            }

                            string itemId = kunId + ";" + kundenPos;
                            if (!addedCustomers.Contains(itemId))
                            {
                                addedCustomers.Add(itemId);
                                int loc = reader.GetInt32(tKunde.plz, -1);
                                string locStr = reader.GetString(tKunde.plzStr, null);
                                int landId = reader.GetInt32(tKunde.landID, 0);
                                string ort = reader.GetString(tKunde.ort, "");
                                // The order's customer type is only read when its column was
                                // selected, which happens only on the order-adjustment path.
                                int customerType = orderAdjustmentProductId.HasValue ? reader.GetInt32(tBestellung.customerType, 0) : 0;
                                // Example: an order customer type of 2 sets ImageType 2; a type of
                                // 0 falls back to the customer's own type.
                                int imageType = (customerType > 0 ? customerType : reader.GetInt32(tKunde.typ, -1));

                                var suchRecord = new SearchLocation()
                                {
                                    Id = kunId,
                                    Pos = kundenPos,
                                    Number = reader.GetString(tKunde.Nr, ""),
                                    Name1 = reader.GetString(tKunde.Name1, ""),
                                    Name2 = reader.GetString(tKunde.Name2, ""),
                                    Adr = reader.GetString(tKunde.adr, ""),
                                    CityZip = AddressConverter.GetCityAddressLine(locStr, ort, landId, reader.GetString(tKunde.bundesland, null), loc),
                                    ContactPhone = reader.GetString(tKunde.kontaktTel, null),
                                    ContactPhone2 = reader.GetString(tKunde.kontaktTel2, null),
                                    ContactPhoneMobile = reader.GetString(tKunde.kontaktHandy, null),
                                    ImageType = imageType,
                                    District = reader.GetString(tKunde.ortsteil, null),
                                    LocationType = TourPositionType.Order
                                };
                                sucheAbl.Add(suchRecord);

                                // Only added customers count toward the cap; duplicate
                                // unloading-point rows do not.
                                counter++;
                            }
                        }

                        // True only when the loop stopped on the cap rather than because the
                        // reader ran out.
                        zuVieleGefunden = !type;
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the customers gathered so far are returned and zuVieleGefunden keeps
                // its last value.
                Log.Error(ex);
            }

            return sucheAbl;
        }


        /// <summary>
        /// Maps a scanned barcode to a customer id and position. Returns true only when both the id
        /// and the position read are above zero; otherwise both out values are -1 or whatever was
        /// read.
        /// </summary>
        public bool SearchKundeBarcode(string barCode, out int kundenID, out int kundenPos)
        {
            // The barcode is upper-cased before the lookup, so a lower-case scan matches a stored
            // upper-case barcode.
            barCode = barCode.ToUpper();
            kundenID = -1;
            kundenPos = -1;
            bool found = false;
            try
            {
                using (var searchCommand = CreateSelect())
                {
                    searchCommand.SELECT(DBTables.tKundeBarcode);
                    searchCommand.WHERE(true).EQUAL(tKundeBarcode.barcode, barCode);

                    using (var reader = searchCommand.Do())
                    {
                        // Only the first matching barcode row is used.
                        if (reader.Read())
                        {
                            kundenID = reader.GetInt32(tKundeBarcode.kundenID, -1);
                            kundenPos = reader.GetInt32(tKundeBarcode.kundenPos, -1);
                        }
                    }

                    // The -1 defaults fail this test, so no match, a query error and non-positive
                    // stored values all return false.
                    if (kundenID > 0 && kundenPos > 0)
                    {
                        found = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Info", "FahrverkDB.SearchKundeBarcode");
            }

            return found;
        }

        /// <summary>
        /// Returns the on-hold flag together with the customer's popup info as the hold text, or
        /// (false, empty) when the customer is not found or the query fails.
        /// </summary>
        public (bool IsOnHold, string OnHoldInfo) getKundeOnHoldDetails(int kundenID, int kundenPos)
        {
            try
            {
                using (var sqlselect = CreateSelect())
                {
                    sqlselect.SELECT(tKunde.onHold, tKunde.popupInfo);
                    var where = sqlselect.WHERE(true);
                    where.EQUAL(tKunde.id, kundenID);
                    where.AND();
                    where.EQUAL(tKunde.pos, kundenPos);

                    using (var reader = sqlselect.Do())
                    {
                        if (reader.Read())
                        {
                            // Empty database values become false and the empty string, matching
                            // the not-found result.
                            return (reader.GetBool(tKunde.onHold, false), reader.GetString(tKunde.popupInfo, string.Empty));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Info", "FahrverkDB.getKundeOnHoldDetails");
            }

            // Callers cannot tell a missing customer from one that is not on hold.
            return (false, string.Empty);
        }

        /// <summary>
        /// Sets the e-mail on the single customer row for this id and position; a null e-mail is
        /// passed to the update as it is.
        /// </summary>
        public void UpdateCustomerEmail(int custID, int custPos, string newEmail)
        {
            try
            {
                using var update = CreateUpdate(DBTables.tKunde);
                update.SetCondition(tKunde.id, custID);
                update.SetCondition(tKunde.pos, custPos);
                update.Set(tKunde.email, newEmail);
                // The update is executed expecting exactly one affected row; any exception is
                // caught below, and callers get no result to check.
                update.Execute(ExpectAffectedRows.ExactlyOne);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Binds a named parameter, replacing the value if the name is already bound, so one
        /// command can run several statements in a row as setKundenInfo does. Null values are
        /// stored as DBNull so the provider writes SQL NULL.
        /// </summary>
        private static void SetParameter(IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter;
            if (command.Parameters.Contains(name))
            {
                parameter = (IDbDataParameter)command.Parameters[name];
            }
            else
            {
                parameter = command.CreateParameter();
                parameter.ParameterName = name;
                command.Parameters.Add(parameter);
            }

            parameter.Value = value ?? DBNull.Value;
        }
    }
}

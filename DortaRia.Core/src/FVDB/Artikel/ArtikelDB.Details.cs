/*
 * Read-only product queries. They cover details by id, the default product of a customer's unload
 * point, conversion targets, the product list for search, and lookup by barcode. Each query builds
 * a select with the shared SQLCommandBuilderHelper on this Connection and reads the results with
 * typed getters, whose second argument is the value used when a column is null.
 * GetSingleDefaultProductForTank finds a product id and then calls GetArtikelDetails, adding the
 * customer context. Company data comes from the FirmenListe in FvRegistry, and a missing
 * registration leaves company fields null.
 */
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.Work;

namespace DortaRia.Core.FVDB.Artikel
{
    public partial class ArtikelDB
    {
        /// <summary>
        /// GetArtikelDetails reads exactly the columns listed here. Every column its reader asks
        /// for, including preis and firmenID, is in this shared list.
        /// </summary>
        private static readonly tArtikel[] DetailColumns =
        {
            tArtikel.id, tArtikel.artNr, tArtikel.firmenID, tArtikel.kurzBez, tArtikel.bez, tArtikel.gesperrt, tArtikel.folgeart,
            tArtikel.transportart, tArtikel.gegenart, tArtikel.selectart, tArtikel.liquid, tArtikel.preis, tArtikel.MwSt,
            tArtikel.proMenge, tArtikel.MengenEinheit, tArtikel.folgeIsInfoArt, tArtikel.pricechange, tArtikel.maxRabatt, tArtikel.gesgewicht,
            tArtikel.fuellgewicht, tArtikel.noLager, tArtikel.faktorID, tArtikel.folgeartUseGewicht, tArtikel.leergut,
            tArtikel.skonto, tArtikel.typ, tArtikel.transportMenge, tArtikel.adrID, tArtikel.folgeartFaktor, tArtikel.color,
            tArtikel.taxID, tArtikel.temperatureCompensated, tArtikel.nameEditable, tArtikel.weightingFactor,
            tArtikel.quantityDecimalPlaces, tArtikel.maxAllowedQty
        };

        /// <summary>The product with its prices, units and follow-up products; null when it does not exist.</summary>
        public Article GetArtikelDetails(int artikelId)
        {
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection))
            {
                select.SELECT(DetailColumns);
                select.WHERE().EQUAL(tArtikel.id, artikelId);
                using (var reader = select.Do())
                {
                    // No row means no product, so null is returned. If there are several rows,
                    // only the first is used.
                    if (!reader.Read())
                        return null;
                    // Most defaults are 0, "" or false. The exceptions are ProMenge (default 1),
                    // FaktorID (default -1) and TaxId (default null). WeightingFactor checks
                    // IsDBNull itself, so a null column stays null instead of becoming 0.
                    var article = new Article
                    {
                        ID = reader.GetInt32(tArtikel.id, 0),
                        Nr = reader.GetString(tArtikel.artNr, ""),
                        Bezeichnung = reader.GetString(tArtikel.bez, ""),
                        KurzBez = reader.GetString(tArtikel.kurzBez, ""),
                        MengeEinheit = reader.GetString(tArtikel.MengenEinheit, ""),
                        Gesperrt = reader.GetBool(tArtikel.gesperrt, false),
                        Folgeartikel = reader.GetInt32(tArtikel.folgeart, 0),
                        Infoartikel = reader.GetBool(tArtikel.folgeIsInfoArt, false),
                        FolgeartUseGewicht = reader.GetBool(tArtikel.folgeartUseGewicht, false),
                        FolgeartFaktor = reader.GetDecimal(tArtikel.folgeartFaktor, 0m),
                        Transportartikel = reader.GetInt32(tArtikel.transportart, 0),
                        TransportMenge = reader.GetDecimal(tArtikel.transportMenge, 0m),
                        Gegenartikel = reader.GetInt32(tArtikel.gegenart, 0),
                        SelectArtID = reader.GetInt32(tArtikel.selectart, 0),
                        liquid = reader.GetBool(tArtikel.liquid, false),
                        MwSt = reader.GetDecimal(tArtikel.MwSt, 0m),
                        ProMenge = reader.GetDecimal(tArtikel.proMenge, 1m),
                        maxRabatt = reader.GetDecimal(tArtikel.maxRabatt, 0m),
                        priceChangeMode = (DBEnum.PriceChange)reader.GetByte(tArtikel.pricechange, 0),
                        maxSkonto = reader.GetDecimal(tArtikel.skonto, 0m),
                        GesamtGewicht = reader.GetDecimal(tArtikel.gesgewicht, 0m),
                        NettoGewicht = reader.GetDecimal(tArtikel.fuellgewicht, 0m),
                        noLager = reader.GetBool(tArtikel.noLager, false),
                        FaktorID = reader.GetInt32(tArtikel.faktorID, -1),
                        istLeergut = reader.GetBool(tArtikel.leergut, false),
                        Typ = reader.GetInt32(tArtikel.typ, 0),
                        AdrID = reader.GetInt32(tArtikel.adrID, 0),
                        Color = reader.GetInt32(tArtikel.color, 0),
                        TaxId = reader.GetString(tArtikel.taxID, null),
                        TemperatureCompensated = reader.GetBool(tArtikel.temperatureCompensated, false),
                        NameEditable = reader.GetBool(tArtikel.nameEditable, false),
                        WeightingFactor = reader.IsDBNull(tArtikel.weightingFactor) ? (decimal?)null : reader.GetDecimal(tArtikel.weightingFactor, 0m),
                        QuantityDecimalPlaces = reader.GetByte(tArtikel.quantityDecimalPlaces, 0),
                        MaxAllowedQty = reader.GetInt32(tArtikel.maxAllowedQty, 0),
                        Firma = FvRegistry.Resolve<FirmenListe>()?.GetFirma(reader.GetInt32(tArtikel.firmenID, 0)),
                    };
                    // The price goes in through SetPrice after the object is built; a null preis
                    // becomes 0.
                    article.SetPrice(reader.GetDecimal(tArtikel.preis, 0m));
                    return article;
                }
            }
        }

        /// <summary>
        /// The product set on the customer's unload point (tAbladestelle.artikelID) for the customer,
        /// null when the unload point has none.
        /// </summary>
        public Article GetSingleDefaultProductForTank(Customer customer, int unloadPointId, int customerPos)
        {
            int artikelId;
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection))
            {
                select.SELECT(tAbladestelle.artikelID);
                select.WHERE().EQUAL(tAbladestelle.kundenID, customer.ID).AND().EQUAL(tAbladestelle.kundenPos, customerPos)
                    .AND().EQUAL(tAbladestelle.id, unloadPointId);
                // If no unload point matches, the nullable scalar is null and becomes 0.
                artikelId = select.ExecuteScalar<int>() ?? 0;
            }

            // An id of 0 or less means the unload point has no product, so null is returned
            // without querying the product.
            if (artikelId <= 0)
                return null;
            // If the stored product id has no tArtikel row, GetArtikelDetails returns null, and so
            // does this method.
            var article = GetArtikelDetails(artikelId);
            if (article != null)
            {
                // The customer context is set only on a product that was found. TankNr receives
                // the unload point id.
                article.Customer = customer;
                article.TankNr = unloadPointId;
                article.UnloadPointCustomerPos = customerPos;
            }

            return article;
        }

        /// <summary>The products the product may be turned into (tArtikelUmwandlung), by number.</summary>
        public List<UmwandelArtikel> GetUmwandelArtikel(int oldArtikelId)
        {
            // If the product has no conversions, the list stays empty.
            var result = new List<UmwandelArtikel>();
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection))
            {
                select.SELECT(tArtikel.id, tArtikel.artNr, tArtikel.bez, tArtikel.kurzBez, tArtikel.MengenEinheit);
                // This is an inner join, so a conversion whose newArtID has no product row is
                // dropped.
                select.JOIN(DBTables.tArtikelUmwandlung, Join.Inner, DBTables.tArtikel).EQUAL(tArtikelUmwandlung.newArtID, tArtikel.id);
                select.WHERE().EQUAL(tArtikelUmwandlung.oldArtID, oldArtikelId);
                // The results are ordered by product number.
                select.ORDERBY(tArtikel.artNr, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        result.Add(new UmwandelArtikel
                        {
                            NewArtID = reader.GetInt32(tArtikel.id, 0),
                            NewArtNr = reader.GetString(tArtikel.artNr, ""),
                            NewBez = reader.GetString(tArtikel.bez, ""),
                            NewKurzBez = reader.GetString(tArtikel.kurzBez, ""),
                            NewMengenEinheit = reader.GetString(tArtikel.MengenEinheit, ""),
                        });
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// The products that may be sold (not locked), by number, with their stock on board and
        /// company; only those that are not liquid when asked.
        /// </summary>
        public List<ViewContracts.Data.SearchProduct> LoadSearchProducts(bool onlyNonLiquid = false)
        {
            // The company list is looked up once for the whole loop. If it is null,
            // CompanyShortName stays null for every product.
            var firmenListe = FvRegistry.Resolve<FirmenListe>();
            var products = new List<ViewContracts.Data.SearchProduct>();
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection))
            {
                select.SelectJoints(tArtikel.id, tArtikel.artNr, tArtikel.bez, tArtikel.MengenEinheit, tArtikel.noLager, tArtikel.liquid,
                    tArtikel.leergut, tArtikel.firmenID, tArtikel.gesperrt, tLager.STAND);
                // This is a left outer join, so a product with no tLager row still appears and its
                // null STAND becomes 0. A product with several tLager rows appears once for each
                // of them.
                select.JOIN(DBTables.tArtikel, Join.LeftOuter, DBTables.tLager).EQUAL(tArtikel.id, tLager.artID);
                select.ORDERBY(tArtikel.artNr, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        // The filtering happens here rather than in SQL. Locked products are
                        // always skipped; liquid ones are skipped only when onlyNonLiquid is true.
                        if (reader.GetBool(tArtikel.gesperrt, false) || (onlyNonLiquid && reader.GetBool(tArtikel.liquid, false)))
                            continue;
                        int companyId = reader.GetInt32(tArtikel.firmenID, 0);
                        // The stock is read as a double and cast to decimal for InventoryAmount.
                        products.Add(new ViewContracts.Data.SearchProduct
                        {
                            Id = reader.GetInt32(tArtikel.id, 0),
                            Nr = reader.GetString(tArtikel.artNr, ""),
                            Name = reader.GetString(tArtikel.bez, ""),
                            Unit = reader.GetString(tArtikel.MengenEinheit, ""),
                            NoStock = reader.GetBool(tArtikel.noLager, false),
                            IsLiquid = reader.GetBool(tArtikel.liquid, false),
                            IsEmpties = reader.GetBool(tArtikel.leergut, false),
                            CompanyId = companyId,
                            CompanyShortName = firmenListe?.GetFirma(companyId)?.KurzBez,
                            InventoryAmount = (decimal)reader.GetDouble(tLager.STAND, 0),
                        });
                    }
                }
            }

            return products;
        }

        /// <summary>The product the barcode belongs to (tArtikelBarcode), 0 when none.</summary>
        public int SearchArtikelBarcode(string barcode)
        {
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(Connection))
            {
                select.SELECT(tArtikelBarcode.artID);
                select.WHERE().EQUAL(tArtikelBarcode.barcode, barcode);
                // Only one row is read. If a barcode belongs to several products, the query does
                // not decide which one is returned; no match gives 0.
                select.TopSelect = 1;
                return select.ExecuteScalar<int>() ?? 0;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Core.FVDB.TaxRate;
using DortaRia.Core.FVCommon.Math;
using Newtonsoft.Json;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.FVDB.Localize;
using DortaRia.Core.Work.Helper;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.Sonderpreis;
using DortaRia.Core.FVDB;
using DortaRia.Core.Utils;
using DortaRia.Core.Forms;
using DortaRia.Common.Extensions;

namespace DortaRia.Core.Work
{
    /// <summary>
    /// Data object for one article line, serialized with Newtonsoft.Json. Private fields marked
    /// JsonProperty carry the state behind read-only or trimming properties, so a restored instance
    /// keeps prices and conversion settings without going through the setters.
    /// </summary>
    [Serializable]
    public class Article
    {
        [JsonProperty]
        FVDB.DBEnum.BereichsTyp _BelegBereichsTyp = FVDB.DBEnum.BereichsTyp.verkauf;
        public bool Valid
        {
            get
            {
                return ID > 0;
            }
        }

        /// <summary>
        /// Checks whether a safety check has to be shown for the article: for negative quantities
        /// of typed articles that are not empties, or for articles of type 1 when the special
        /// company configuration is active
        /// </summary>
        /// <param name="quantity"></param>
        /// <returns></returns>
        public bool ShouldShowSafetyCheck(decimal quantity)
        {
            // An empties article with a negative quantity never triggers the check here. A typed
            // article with a negative quantity always does.
            if (quantity < 0 && istLeergut == false)
            {
                if (Typ > 0)
                {
                    return true;
                }
            }

            // This applies regardless of quantity, so a type 1 article under this configuration is
            // checked even for positive amounts.
            if (SpecialCompanyConfig.Fenlelix && Typ == 1)
            {
                return true;
            }

            return false;
        }

        public List<TourMSData> MSData { get; set; }

        public FVDB.DBEnum.BereichsTyp BelegBereichsTyp
        {
            get
            {
                return _BelegBereichsTyp;
            }
        }

        public void RecoverBelegBereichsTyp(FVDB.DBEnum.BereichsTyp newTyp)
        {
            _BelegBereichsTyp = newTyp;
        }

        /// <summary>
        /// Sets the tank conversion flag first and restores any active swap before storing the new
        /// factor. Otherwise an old swapped-in factor would be lost. A null factor only restores
        /// and clears nothing else.
        /// </summary>
        public void SetFenlelixMessSystemFaktor(Umrechnungsfaktor newFaktor)
        {
            _fenlelixTankSystemConvert = true;
            FenlelixMessSystemFaktorReset(-1);

            if (newFaktor == null) return;

            // The new factor is parked in _fenlelixFaktorTmp and only becomes Faktor when
            // FenlelixMessSystemFaktorUse is called.
            _FenlelixMessSystemFaktorInUse = false;
            _fenlelixFaktorTmp = newFaktor;
        }


        /// <summary>
        /// Swaps Faktor and the parked factor. The InUse flag makes a second call a no-op, so the
        /// swap cannot toggle back by accident.
        /// </summary>
        public void FenlelixMessSystemFaktorUse()
        {
            if (!_FenlelixMessSystemFaktorInUse && _fenlelixFaktorTmp != null)
            {
                // Assigning through the Faktor setter recomputes the unit conversion and Preis2
                // from the current Preis.
                var tmp = Faktor;
                Faktor = _fenlelixFaktorTmp;
                _fenlelixFaktorTmp = tmp;
                _FenlelixMessSystemFaktorInUse = true;
            }
        }

        /// <summary>
        /// This is the reverse of FenlelixMessSystemFaktorUse and does nothing unless a swap is
        /// active. Passing -1 skips the price rounding step.
        /// </summary>
        public void FenlelixMessSystemFaktorReset(int custFirmenID)
        {
            if (_FenlelixMessSystemFaktorInUse && Faktor != null)
            {
                var tmp = Faktor;
                Faktor = _fenlelixFaktorTmp;
                _fenlelixFaktorTmp = tmp;
                _FenlelixMessSystemFaktorInUse = false;

                // For company 1 the price is rounded to 2 decimals after the swap back. SetPrice
                // then recomputes Preis2 from that rounded price.
                if (custFirmenID == 1)
                {
                    decimal newPrice = FVRound.round(Preis, 2);
                    SetPrice(newPrice);
                }
            }
        }

        [JsonProperty]
        bool _FenlelixMessSystemFaktorInUse = false;

        [JsonProperty]
        bool _fenlelixTankSystemConvert = false;

        public bool FenlelixTankSystemConvert
        {
            get { return _fenlelixTankSystemConvert; }
        }

        [JsonProperty]
        Umrechnungsfaktor _fenlelixFaktorTmp = null;
        public TourInfo TInfo { get; set; }

        /// <summary>
        /// Nr des Verkaufstanks
        /// </summary>
        public int TankNr { get; set; }

        public bool FolgeartUseGewicht { get; set; }
        public int FaktorID { get; set; } = -1;

        [JsonProperty]
        Umrechnungsfaktor _faktor = null;
        /// <summary>
        /// Excluded from JSON because _faktor is serialized directly. Deserializing through this
        /// setter would rerun SetMengenUmrechnungFaktor against a price that may not be restored
        /// yet.
        /// </summary>
        [JsonIgnore]
        public Umrechnungsfaktor Faktor
        {
            get
            {
                return _faktor;
            }
            set
            {
                _faktor = value;
                SetMengenUmrechnungFaktor();
            }
        }

        public string Barcode { get; set; }

        public bool istLeergut { get; set; }


        public Customer Customer { get; set; }


        [JsonProperty]
        public Abladestelle Abladestelle { get; private set; }


        [JsonProperty]
        public BulkPlantTank BulkPlantTank { get; private set; }

        public LoadLocation LoadLocation { get; set; }

        public int PercentagePaid { get; set; } = 0;

        public Firma Firma { get; set; }

        /// <summary>
        /// The second unit is active exactly when MengeEinheit2 is set. SetMengenUmrechnungFaktor
        /// clears it when Faktor is null.
        /// </summary>
        public bool useMengenUmrechnung()
        {
            return MengeEinheit2 != null;
        }

        /// <summary>
        /// Preis is derived from Preis2: Preis = Preis2 * ProMenge / (EinheitDiff * proMenge2). For
        /// example, with Preis2 3.50, ProMenge 1, EinheitDiff 1000 and proMenge2 1, Preis is 0.0035
        /// before rounding to FormSettings.PriceRound.
        /// </summary>
        public void SetPreis2(decimal newValue)
        {
            _preis2 = newValue;

            // A zero EinheitDiff or proMenge2 would divide by zero, so Preis is forced to 0
            // instead.
            if (EinheitDiff == 0 || proMenge2 == 0)
            {
                _Preis = 0;
                return;
            }
            _Preis = FVRound.round(newValue * (ProMenge / (EinheitDiff * proMenge2)), FormSettings.PriceRound);
        }

        /// <summary>
        /// Preis2 is recomputed only while a second unit is active. Otherwise the stored Preis2 is
        /// left as it is.
        /// </summary>
        public void SetPrice(decimal newValue, int percentagePaid = 0)
        {
            _Preis = newValue;
            if (useMengenUmrechnung())
            {
                _preis2 = CalculatePrice2(newValue);
            }
            PercentagePaid = percentagePaid;
        }

        /// <summary>
        /// This is the inverse of SetPreis2: Preis2 = Preis * proMenge2 / (ProMenge / EinheitDiff).
        /// With EinheitDiff 0 this throws DivideByZeroException, and with ProMenge 0 it does too.
        /// </summary>
        private decimal CalculatePrice2(decimal price)
        {
            return FVRound.round(price * proMenge2 / (ProMenge / EinheitDiff), FormSettings.PriceRound); ;
        }

        /// <summary>
        /// Die Mengenumrechnungsparameter werden aus dem Umrechnungsfaktor gelesen
        /// </summary>
        private void SetMengenUmrechnungFaktor()
        {
            if (Faktor != null)
            {
                // The price for the second unit starts as Preis times the factor.
                // SetMengenUmrechnung then rounds it and routes it through SetPreis2, which writes
                // Preis back from it.
                decimal umrechnPreis = Preis * Faktor.Faktor;

                // ProMenge is passed as proMenge2, so both units refer to the same quantity base.
                SetMengenUmrechnung(
                      umrechnPreis
                    , Faktor.Einheit
                    , Faktor.Faktor
                    , ProMenge);
            }
            else
            {
                this.MengeEinheit2 = null;
                _einheitDiff = 0.0m;
                _proMenge2 = 0.0m;
                _preis2 = 0.0m;
            }
        }

        /**
         * Methode setzt die nötigen infos für eine Mengenumrechnung auf dem beleg.
         * Diese Methode wird auch für die nachladearitkel benötigt, die nach
         * dem laden der Tour als verkaufsbeleg angelegt werden
         * @param newPrice der neue preis für die zweite mengeneinheit
         * @param newMengenEinheit die neue mengenEinheit die hinzugefügt wird
         * @param newEinheitDiff wie im umrechnungsfaktor gespeichert
         * @param newProMenge2
         * @return
         */
        public bool SetMengenUmrechnung(decimal newPrice, string newMengenEinheit, decimal newEinheitDiff, decimal newProMenge2)
        {
            // If MengeEinheit already equals MengeEinheit2, nothing is changed and false is
            // returned.
            newPrice = FVRound.round(newPrice, FormSettings.PriceRound);

            if (MengeEinheit != MengeEinheit2)
            {
                this._einheitDiff = newEinheitDiff;
                this.MengeEinheit2 = newMengenEinheit;
                this._proMenge2 = newProMenge2;
                this.SetPreis2(newPrice);
                return true;
            }
            return false;
        }

        public FVDB.DBEnum.PriceChange priceChangeMode { get; set; }

        public decimal maxRabatt { get; set; }

        public decimal maxSkonto { get; set; }


        public bool liquid { get; set; }

        /// <summary>
        /// Stock is tracked only for articles that are neither marked noLager nor liquid.
        /// </summary>
        public bool BerechneLagerstand
        {
            get
            {
                return !noLager && !liquid;
            }
        }

        public bool noLager { get; set; }

        public int ID { get; set; }

        /// <summary>
        /// ArtikelNr aus tArtikel
        /// </summary>
        [JsonIgnore]
        public string Nr
        {
            get
            {
                return aNr;
            }
            set
            {
                // Null is stored unchanged. Other values are trimmed, unlike Bezeichnung, KurzBez
                // and MengeEinheit, whose setters throw on null.
                if (value != null)
                    aNr = value.Trim();
                else
                    aNr = value;
            }
        }
        [JsonProperty]
        string aNr;
        [JsonProperty]
        string aKurzBez;
        [JsonProperty]
        string aBez;
        [JsonProperty]
        decimal _Preis;
        [JsonProperty]
        string aMengeEinheit;
        [JsonProperty]
        decimal _einheitDiff;
        [JsonProperty]
        decimal _proMenge2;
        [JsonProperty]
        decimal _preis2;

        /// <summary>
        /// Die Methode gibt eine neue Menge aus Einheit 1 in Einheit 2 zurück
        /// nach der Umrechnung
        /// </summary>
        /// <param name="newMenge"></param>
        /// <returns></returns>
        public decimal getMengeFromEinheit2(decimal newMenge)
        {
            // This multiplies by EinheitDiff and is the inverse of getMenge2, which divides by it.
            return newMenge * EinheitDiff;
        }

        /// <summary>
        /// Einzelpreis als Brutto für die 2.te Mengeneinheit
        /// Bei mengenabängigen Preise(Mindermengen) wird der niedrige Preis zurückgegeben.</summary>
        public decimal Preis2
        {
            get
            {
                return _preis2;
            }
        }
        /// <summary>
        /// Mengenangabe, auf die sich der Preis bezieht für die 2.te Mengeneinheit. (z.B. Preis=EUR 3,50 pro 1000L)</summary>
        public decimal proMenge2
        {
            get
            {
                return _proMenge2;
            }
        }
        /// <summary>
        /// Menge, die Einheit 1 und Einheit 2 entspricht bzw. umrechnen.
        /// </summary>
        public decimal EinheitDiff
        {
            get
            {
                return _einheitDiff;
            }
        }
        /// <summary>
        /// Die Anzeigeeinheit, in der die Menge angzeigt wird.
        /// </summary>
        public string MengeEinheit2 { get; set; }

        /// <summary>
        /// Bezeichnung aus Tabelle tArtikel
        /// </summary>
        [JsonIgnore]
        public string Bezeichnung
        {
            get
            {
                return aBez;
            }
            set
            {
                this.aBez = value.Trim();
            }
        }

        [JsonIgnore]
        public string KurzBez
        {
            get
            {
                return aKurzBez;
            }
            set
            {
                this.aKurzBez = value.Trim();
            }
        }


        /// <summary>
        /// Einzelpreis ohne MwSt für eine Menge von ProMenge
        /// wird aus tMindermengenzuschlag geholt oder in tverkaufsbeleg oder tWareneingangsbeleg gespeichert
        /// Bei mengenabängigen preisen(minderMengen) muss GetMindermengenPreis() verwendet werden
        /// </summary>
        public decimal Preis
        {
            get
            {
                return _Preis;
            }
        }

        /// <summary>
        /// MwSt Satz ohne %
        /// </summary>
        public decimal MwSt { get; set; }

        /// <summary>
        /// Menge, auf die sich der VK-Preis bezieht
        /// </summary>
        public decimal ProMenge { get; set; }

        /// <summary>
        /// Mengeneinheithinter ProMenge, z.B. 1000L
        /// </summary>
        [JsonIgnore]
        public string MengeEinheit
        {
            get
            {
                return aMengeEinheit;
            }
            set
            {
                this.aMengeEinheit = value.Trim();
            }
        }

        public decimal GesamtGewicht { get; set; }

        /// <summary>
        /// Als Folgeartikel wird der unter diesem Index in tArtikel in der Tabelle tFolgeartikel angegebene 
        /// ArtikelDatensatz bei Ausdruck des Verkaufsbelegs mitgedruckt.
        /// </summary>
        public int Folgeartikel { get; set; }

        public decimal FolgeartFaktor { get; set; }

        public int SelectArtID { get; set; }

        public int Gegenartikel { get; set; }
        /// <summary>
        /// Info Artikel werden z.B. in Tankquittungen gedruckt und directory auf dem Folgebeleg angezeigt ohne workflow
        /// benötigen keinen wiegeeintrag, bzw. die mengenvalidierung überspringen.
        /// </summary>
        public bool Infoartikel { get; set; }
        /// <summary>
        /// benötigter Transportartikel. z.B. Maut, wird hinzugefügt aber noch nicht auf dem Folgeartikel angezeigt. Um den 
        /// LKW-Stoppeintrag zu erstellen, wird eine zusätliche Menge Benötigt.
        /// </summary>
        public decimal TransportMenge { get; set; }

        /// <summary>
        /// Als Transportartikel wird der unter diesem Index in tArtikel in der Tabelle tartikel angegebene 
        /// ArtikelDatensatz bei erstellung des Verkaufsbelegs eigenständig ausgelagert und den anderen Belegen vorangestellt. für die Erstellung des LKW/Nebenstreckenfahrt-
        /// Beleg wird die in tArtikel angegeben Menge verwendet. Die hier gespeicherte Menge dient ausschließlich zum Tankquittungsdruck, wird unabhängig von 
        /// der tatsächlich benötigten Menge im Mitteltank angegeben.
        /// </summary>
        
        public int Transportartikel { get; set; }

        /// <summary>
        /// Artikeltyp, unterscheidet verschiedene Kassenarten. kann aber auch für kassenunabhängige funktionen geprüft werden.
        /// </summary>
        public int Typ { get; set; }

        /// <summary>
        /// gesperrte Artikel können nicht über den POS bestellt werden. sie dürfen aber als Folgeartikel, Gegenartikel parametriert werden können.
        /// </summary>
        public bool Gesperrt { get; set; }

        /// <summary>
        /// Wird zu Leerbehältern aktuell in der Tabelle tArtikel hinterlegt. wird in der Bestellung geprüft/berechnet;
        /// </summary>
        public decimal NettoGewicht { get; set; }

        /// <summary>
        /// Farbwert Hauptartikel des Slots.
        /// </summary>
        public int Color { get; set; }

        /// <summary>
        /// Geläufige Adressnummer für den Artikel.
        /// </summary>
        public int AdrID { get; set; }

        /// <summary>
        /// Identifiziert die Steuerklasse der eingegebenen Menge. Z.B. Biodiesel/Diesel kann hier als misch/erzeugnisartikel fracht eingegeben 
        /// werden, obwohl die fracht immer mit dem höheren steuersatz besteuert werden muss.
        /// </summary>
        public string TaxId { get; set; }

        [JsonProperty]
        private TaxRates _taxRates = null;
        /// <summary>
        /// TaxRates for the products
        /// </summary>
        [JsonIgnore]
        public TaxRates TaxRates
        {
            // The getter may load tax rates on every access until they are loaded, including a
            // database lookup and an unload point lookup.
            get
            {
                LoadTaxRates();
                return _taxRates;
            }
            set
            {
                _taxRates = value;
            }
        }

        public bool TemperatureCompensated { get; set; }

        /// <summary>
        /// Whether the product name was overridden by a client-side mapping (separate from NameEdited and NameEditable)
        /// </summary>
        public bool NameOverridden { get; set; }

        public bool NameEditable { get; set; }

        public bool NameEdited { get; set; }

        /// <summary>
        /// Where in the Sale line list for this Sale the Product was added to the Sales. Used for automatically
        /// saved orders, so that articles are inserted in the same order in the Sales.
        /// </summary>
        public int? SaleLinePos { get; set; }

        public decimal? WeightingFactor { get; set; }

        public byte QuantityDecimalPlaces { get; set; }

        /// <summary>
        /// A value of zero decimal places means only whole quantities can be entered.
        /// </summary>
        public bool QuantityAllowsDecimalInput => this.QuantityDecimalPlaces > 0;

        public decimal? Discount { get; set; }

        /// <summary>
        /// List of price tiers for this article, sorted descending by quantity
        /// </summary>
        public List<PriceTier> PriceTiers { get; set; }

        /// <summary>
        /// Once Set contain the ID of the Contract referenced in the Sales/Losung. This prevents
        /// searching for Contracts when adding the Artikel to a Sales and instead directly loadd
        /// the corresponding Contract
        /// </summary>
        public int? CustomerContractID { get; set; }

        /// <summary>
        /// An overage can go onto the contract of either the amount greater than the contract, or just into the current product. When
        /// true, this indicates the overage should go into the current product.
        /// </summary>
        public bool KeepOverageInCurrentProduct { get; set; }

        /// <summary>
        /// The remaining contract amount, once set, the relevant product article will lose with every newly entered the corresponding amount, thus
        /// saves the Contract indirectly.
        /// </summary>
        public decimal? RemainingContractQuantity { get; set; }
        /// <summary>
        /// If the Sales position line where the Article was sold is associated with
        /// an Unloadpoint, the CustomerPos from that Unloadpoint. Used for printing
        /// the LastPurchasedProductsReceipt, to indicate the Article was sold to the
        /// an Unloadpoint. -1 when there is no Unloadpoint for the Sales position line.
        /// </summary>
        public int UnloadPointCustomerPos { get; set; }

		public bool IsSprayFillProduct { get; set; }

		public int MaxAllowedQty { get; set; }

		public string getPreisMengeEinheit()
        {
            return getPreisMengeEinheit(this.ProMenge, this.aMengeEinheit);
        }
        public bool IsNew
        {
            get
            {
                // An article counts as new without tour info, or when it has neither a loading
                // position nor an order entry of at least 1.
                return this.TInfo == null
                    || (this.TInfo.BeladePos < 1
                        && this.TInfo.BestellEintrag < 1);
            }
        }

        /// <summary>
        /// Diese Methode kann zum Überschreiben des Mengenbezogenen Anteils der Preisangabe verwendet werden.
        /// Typ: EUR/Stk 
        /// </summary>
        /// <param name="newProMenge"></param>
        /// <param name="newMengenEinheit"></param>
        /// <returns></returns>
        public string getPreisMengeEinheit(decimal newProMenge, string newMengenEinheit)
        {
            SVZ svz = FvRegistry.Resolve<SVZ>();
            // A base of 1 omits the number, for example "EUR/L" instead of "EUR/1000 L". The
            // currency text comes from the SVZ registry entry.
            if (newProMenge == 1)
                return String.Format("{0}/{1}", svz.WaehrungsBezeichnung, newMengenEinheit);

            return String.Format("{0}/{1} {2}", svz.WaehrungsBezeichnung, newProMenge, newMengenEinheit);
        }

        /// <summary>
        /// Returns the maximum discount that will be automatically applied
        /// when using the specified customer.
        /// </summary>
        /// <param name="cust"></param>
        /// <returns></returns>
        public decimal GetSkontoValue(Customer cust)
        {
            const int noSkonto = 0;

            // The customer's limit is capped by the article's maxSkonto. For example, a customer
            // at 3 and an article at 2 gives 2. A customer limit of 0 or less gives 0. cust must
            // not be null.
            if (cust.MaxUseSkonto > noSkonto)
            {
                //  Value of maximum Skonto available for customer
                decimal maxSkonto = cust.MaxUseSkonto;

                //  If cashier is not allowed to give this much Skonto, take articles limited Skonto

                if (this.maxSkonto < maxSkonto)
                    maxSkonto = this.maxSkonto;

                return maxSkonto;
            }
            return 0;
        }

        public decimal getSkontoUngerundet(Customer cust, decimal preisIncl)
        {
            const int noSkonto = 0;

            decimal maxSkonto = GetSkontoValue(cust);

            if (maxSkonto > noSkonto)
            {
                // maxSkonto is a percentage, so 2 on a price of 100 gives 2.
                return preisIncl * (maxSkonto / 100);
            }
            return 0;
        }

        /// <summary>
        /// Returns the current Vk price of the product INCLUDING the MwSt
        /// for 1,00 MengenEinheit
        /// </summary>
        /// <returns></returns>
        public decimal GetPriceIncl()
        {
            return FVRound.round(FVRound.PriceWithMwStUngerundet(this.Preis, this.MwSt, 1, this.TaxRates));
        }

        public decimal getPreis2Incl()
        {
            return FVRound.round(FVRound.PriceWithMwStUngerundet(this._preis2, this.MwSt, 1, this.TaxRates));
        }

        public string getArtikelInfo()
        {
            return string.Format("{0}-{1}", ID, KurzBez);
        }

        public string getPreisInfoExcl()
        {
            return String.Format("{0} {1}", Preis, getPreisMengeEinheit());
        }

        public string getPreisInfoInclMwSt()
        {
            return string.Format("{0} ({1}% MwSt)", GetPriceIncl(), MwSt);
        }

        public decimal getMenge2(decimal menge)
        {
            // The quantity is rounded to 3 decimals via double, which can lose decimal precision.
            // An EinheitDiff of 0 throws.
            return (decimal)FVRound.round((double)(menge / EinheitDiff), 3);
        }

        public string getProMengeEinheit()
        {
            return String.Format("{0} {1}", this.ProMenge, MengeEinheit);
        }

        public string getProMengeEinheit2()
        {
            return String.Format("{0} {1}", this.proMenge2, MengeEinheit2);
        }

        public decimal getBetragIncl2Ungerundet(decimal menge, decimal rabatt)
        {
            return getBetragInclUngerundet(Preis2, proMenge2, menge, rabatt, MwSt);
        }

        public decimal getBetragIncl1Ungerundet(decimal menge, decimal rabatt)
        {
            return getBetragInclUngerundet(Preis, ProMenge, menge, rabatt, MwSt);
        }

        public decimal getBetragExcl2(decimal menge, decimal rabatt)
        {
            return getBetragExcl(Preis2, proMenge2, menge, rabatt);
        }

        public decimal getBetragExcl1(decimal menge, decimal rabatt)
        {
            return getBetragExcl(Preis, ProMenge, menge, rabatt);
        }

        /// <summary>
        /// The low-quantity surcharge is subtracted from the unit price before the amount is
        /// calculated.
        /// </summary>
        public decimal GetBetragExcl2_OhneMM(decimal menge, decimal rabatt, decimal mmAufschlag)
        {
            return getBetragExcl((Preis2 - mmAufschlag), proMenge2, menge, rabatt);
        }

        public decimal GetBetragExcl1_OhneMM(decimal menge, decimal rabatt, decimal mmAufschlag)
        {
            return getBetragExcl((Preis - mmAufschlag), ProMenge, menge, rabatt);
        }

        private decimal getBetragInclUngerundet(decimal preis, decimal promenge, decimal menge, decimal rabatt, decimal mwSt)
        {
            return FVRound.PriceWithMwStUngerundet(FVRound.calculateBetrag(preis, menge, rabatt, promenge), mwSt, menge, this.TaxRates);
        }

        private decimal getBetragExcl(decimal preis, decimal promenge, decimal menge, decimal rabatt)
        {
            return FVRound.round(FVRound.calculateBetrag(preis, menge, rabatt, promenge));
        }

        public void SetAbladestelle(IDBManagerDataAccess lvDB, int? unloadPointCustomerPos = null)
        {
            var unloadPointDb = lvDB.UnloadPoint;
            var customer = this.Customer;
            var tankNr = TankNr;
            // An explicit position argument takes precedence over the stored
            // UnloadPointCustomerPos.
            var customerPos = unloadPointCustomerPos ?? UnloadPointCustomerPos;
            Abladestelle = unloadPointDb.GetAbladestelle(
                 customer: customer
               , tankNr: tankNr
               , unLoadPointCustomerPos: customerPos
               );
        }

        public void SetBulkPlantTank(IDBManagerDataAccess lvDB)
        {
            BulkPlantTank = lvDB.BulkPlantTank.GetBulkPlantTankDetails(LoadLocation, TankNr);
        }

        public MindermengenInfo MinderMengen;

        public void SetMindermengenZuschlaege(MindermengenInfo mmInfo)
        {
            this.MinderMengen = mmInfo;
        }

        public decimal getPreisControlledIncl(decimal menge)
        {
            decimal preis = GetMindermengenPreis(menge);
            // At 100 percent paid, the price is returned without tax being added.
            if (PercentagePaid == 100)
            {
                return preis;
            }
            else
            {
                return FVRound.round(FVRound.PriceWithMwStUngerundet(preis, MwSt, 1, this.TaxRates));
            }
        }

        public decimal getPreis2ControlledIncl(decimal menge)
        {
            return FVRound.round(FVRound.PriceWithMwStUngerundet(GetMindermengenPreis2(menge), MwSt, 1, this.TaxRates));
        }
        public decimal GetMindermengenPreis(decimal menge)
        {
            return GetLowQuantityOrTieredPrice(menge, Preis, false);
        }

        public decimal GetMindermengenPreis2(decimal menge)
        {
            return GetLowQuantityOrTieredPrice(menge, Preis2, true);
        }


        /// <summary>
        /// Low-quantity surcharges take precedence. Price tiers are used only when no
        /// MindermengenInfo is set, and the base price is the fallback.
        /// </summary>
        private decimal GetLowQuantityOrTieredPrice(decimal menge, decimal preis, bool isPrice2)
        {
            // Using MindermengenZuschlag is a legacy approach before special product pricing/price tiers.
            if (this.MinderMengen != null)
            {
                return this.MinderMengen.GetPreis(menge, preis);
            }
            else if (this.PriceTiers != null)
            {

                // PriceTiers must be sorted by descending quantity, so the first tier at or below
                // menge is the best match. For example, tiers 1000, 500 and 0 with menge 700 pick
                // 500. An unsorted list would pick the wrong tier.
                var priceTierPrice = this.PriceTiers
                    .FirstOrDefault(p => p.Quantity <= menge)?.Price;

                if (priceTierPrice != null)
                {
                    if (isPrice2)
                    {
                        // A tier price is given in unit 1, so it is converted for the second unit.
                        return CalculatePrice2((decimal)priceTierPrice);
                    }
                    else
                    {
                        return (decimal)priceTierPrice;
                    }
                }
            }

            return preis;
        }

        public bool MindestbestandOnlyLieferschein(decimal menge)
        {
            if (MinderMengen != null)
                return MinderMengen.MindestbestandOnlyLieferschein(menge);
            else
                return false;
        }

        public bool IsMinderMengeInUse(decimal menge)
        {
            return this.MinderMengen != null && this.MinderMengen.IsMinderMengeInUse(menge);
        }

        /// <summary>
        /// Returns the price for an item using the product's price 1
        /// </summary>
        /// <param name="quantity"></param>
        /// <returns></returns>
        public decimal GetPriceInclByQuantity(decimal quantity)
        {
            decimal price = FVRound.PriceWithMwStUngerundet(this.Preis, this.MwSt, 1, this.TaxRates);

            // ProMenge 0 or quantity 0 returns 0 instead of dividing. For example, a gross price
            // of 3.50 per ProMenge 1000 with quantity 2000 gives 7.00.
            if (this.ProMenge > 0 && quantity != 0M)
            {
                return FVRound.round(quantity * price / this.ProMenge);
            }

            return 0M;
        }

        /// <summary>
        /// Returns the quantity for an item using the product's price 1
        /// </summary>
        /// <param name="totalPrice"></param>
        /// <returns></returns>
        public decimal GetQuantityByPriceIncl(decimal totalPrice)
        {
            decimal price = FVRound.PriceWithMwStUngerundet(this.Preis, this.MwSt, 1, this.TaxRates);
            // A zero total or a price of 0 or less returns 0, so no division by zero or negative
            // quantity can come back.
            if (totalPrice != 0M && price > 0)
            {
                return FVRound.round(totalPrice * this.ProMenge / price);
            }

            return 0M;
        }

        /// <summary>
        /// The copy shares reference objects such as Customer, Firma, PriceTiers, LoadLocation and
        /// BulkPlantTank with the original. TInfo, MSData, tax rates and low-quantity info are not
        /// carried over.
        /// </summary>
        public Article CopyArticle()
        {
            Article newart = new Article();
            newart.ID = ID;
            newart.Customer = Customer;
            newart.Abladestelle = Abladestelle;
            newart.Nr = aNr;
            newart.Firma = Firma;

            newart.KurzBez = aKurzBez;
            newart.Bezeichnung = aBez;
            newart.ProMenge = ProMenge;
            newart.MengeEinheit = aMengeEinheit;
            newart.GesamtGewicht = GesamtGewicht;
            newart.Folgeartikel = Folgeartikel;
            newart.Infoartikel = Infoartikel;
            newart.Transportartikel = Transportartikel;
            newart.TransportMenge = TransportMenge;
            newart.Gesperrt = Gesperrt;
            newart.priceChangeMode = priceChangeMode;
            newart.maxRabatt = maxRabatt;
            newart.Gegenartikel = Gegenartikel;
            newart.liquid = liquid;
            newart.Typ = Typ;
            newart.noLager = noLager;
            newart.SelectArtID = SelectArtID;
            newart.istLeergut = istLeergut;
            newart.FolgeartUseGewicht = FolgeartUseGewicht;
            newart.NettoGewicht = NettoGewicht;
            newart.maxSkonto = maxSkonto;

            // use tmpFaktor und faktor
            if (SpecialCompanyConfig.Fenlelix)
            {
                if (FenlelixTankSystemConvert)
                {
                    if (_FenlelixMessSystemFaktorInUse)
                    {
                        newart.Faktor = _fenlelixFaktorTmp;
                        newart.SetFenlelixMessSystemFaktor(Faktor);
                    }
                    else
                    {
                        newart.Faktor = Faktor;
                        newart.SetFenlelixMessSystemFaktor(_fenlelixFaktorTmp);
                    }
                }
                else
                {
                    newart.Faktor = _faktor;
                }
            }
            else
            {
                newart.Faktor = _faktor;
            }

            // set the price
            newart.SetPrice(_Preis);
            newart.PriceTiers = this.PriceTiers;

            newart.MwSt = MwSt;
            newart.TankNr = TankNr;
            newart.AdrID = AdrID;
            newart.FolgeartFaktor = FolgeartFaktor;
            newart.TaxId = TaxId;
            newart.TemperatureCompensated = TemperatureCompensated;

            newart.NameEditable = NameEditable;
            newart.NameEdited = NameEdited;
            newart.WeightingFactor = WeightingFactor;
            newart.QuantityDecimalPlaces = this.QuantityDecimalPlaces;
            newart.UnloadPointCustomerPos = this.UnloadPointCustomerPos;
            newart.LoadLocation = this.LoadLocation;
            newart.BulkPlantTank = this.BulkPlantTank;
            newart.IsSprayFillProduct = this.IsSprayFillProduct;

            return newart;
        }

        /// <summary>
        /// Load the current culture info string resource of the current article id
        /// </summary>
        /// <param name="artikelStrings"></param>
        public void LoadCultureInfo(TableStrings artikelStrings)
        {
            if (artikelStrings == null)
            {
                return;
            }

            var artikelResourceText = artikelStrings.Seek(this.ID);
            // Seek positions artikelStrings on this ID. The indexer then reads from that row, so
            // the reads must follow a successful Seek.
            if (artikelResourceText != null)
            {
                // only replace the name if the article has a translation
                this.aKurzBez = artikelStrings[DBStructure.tArtikelResourceText.kurzBez];
                this.aBez = artikelStrings[DBStructure.tArtikelResourceText.bez];
                this.aMengeEinheit = artikelStrings[DBStructure.tArtikelResourceText.MengenEinheit];
            }
        }

        /// <summary>
        /// Load Tax rate for the current customer and his abladestelle
        /// This function will do nothing if the TaxRates has been loaded
        /// or the customer has not been set
        /// </summary>
        public void LoadTaxRates()
        {
            // If tax rates are already loaded, no need to load anymore
            if (this._taxRates is not null && this._taxRates.Values is not null)
            {
                return;
            }

            // Do not load if customer is not set
            if (this.Customer is null)
            {
                return;
            }

            // Load the abladestelle if it is not already
            if (this.Abladestelle is null)
            {
                // Use Workcontext here as its DB might have been updated with new Tour Information
                this.SetAbladestelle(UI.Resolve<IWorkContext>().DB);
            }

            var taxDb = new FVDB.TaxRate.TaxRateDb();
            if (this._taxRates is null)
            {
                this._taxRates = taxDb.GetTaxRates(this.liquid, this.TaxId, this.Customer.TaxGroup, this.Abladestelle?.TaxGroup, this.Abladestelle?.TaxId);
            }
            else
            {
                // Load the Tax Rate Values only
                taxDb.LoadTaxRateValues(this._taxRates);
            }
        }

        public void OverrideProductName(string productName)
        {
            // A null or empty name leaves the article unchanged and does not set NameOverridden.
            if (string.IsNullOrEmpty(productName))
            {
                return;
            }

            // The product name without prefix is the full Product name with up to 50 chars
            this.Bezeichnung = productName;
            this.KurzBez = productName;
            // KurzBez is the short name of the product with up to 22 chars, but in Android these days
            // only Bezeichnung is presented.

            // Only set the name overridden flag after successfully overridden the product name
            this.NameOverridden = true;
        }

        public int? GetPos()
        {
            if (this.TInfo == null)
            {
                return null;
            }

            // Loading articles are positioned by their loading position, and all others by their
            // order entry.
            return this.TInfo.IsLoading ? this.TInfo.BeladePos : this.TInfo.BestellEintrag;
        }

        public void UpdatePrice(decimal newPrice, bool showRechnungsEinheit = true)
        {
            // With a second unit shown, the new price is taken as Preis2 and Preis is derived from
            // it. Otherwise it is taken as Preis.
            if (this.useMengenUmrechnung() && showRechnungsEinheit)
            {
                this.SetPreis2(newPrice);
            }
            // if there are mengenumrechnung but it should not show
            // the invoice unit we shouldn't reset it, we should keep the excisting preis2
            else
            {
                this.SetPrice(newPrice);
            }
        }
    }
}

/*
 * Holds one customer as a JSON-serializable object whose constructor takes every stored column and
 * then creates an image manager bound to the new instance. Most values are read-only after
 * construction; name, number, address and info can be replaced through SetNewCustData, and
 * unloading point, print company and the changed/new flags have their own setter methods. Pricing
 * and payment values are plain settable properties filled in after construction, and MaxUseSkonto
 * combines payment mode and MaxSkonto.
 */
using System;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.Utils.Images;
using Newtonsoft.Json;

namespace DortaRia.Core.Work
{
    /// <summary>
    /// A customer (tKunde row, identified by id and pos) with its company, print company,
    /// payment condition and unloading points.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class Customer
    {
        /// <summary>
        /// Every argument maps to the property of the same name, so callers must pass them in
        /// exactly this order; ImageManager is created last, once the other fields are set, because
        /// it receives this instance.
        /// </summary>
        public Customer(int id, string nr, int pos, Firma firma, string name1, string name2, string name3, string adr,
            string ort, string ortsteil, string plz, int tage, int typ, string kontaktName, string kontaktTel,
            string kontaktTel2, string kontaktHandy, byte faktorKennz, bool useMwst, string kundenInfo,
            KundeImportTyp importTyp, byte? zahlKondiDefault, string ustId, string wegInfo, int wegpunktTyp, int druckTyp,
            int landId, int? bankverbId, string cultureInfo, string druckInfo, int mwstGrp, int umwandlungKennz,
            string taxGroup, string popupInfo, CustomerSignatureSettings signatureSettings, CustomerPrintOptions printOptions,
            CustomerProductOptions productOptions, string bundesland, bool arrivalNotification, bool onHold,
            bool poNumberMandatory, string eodPopupInfo, string email, CustomerAutoEmailOptions autoEmailOptions,
            bool photoMandatory, bool deliveryAuthRequired)
        {
            ID = id;
            Nr = nr;
            POS = pos;
            Firma = firma;
            Name1 = name1;
            Name2 = name2;
            Name3 = name3;
            Adr = adr;
            Ort = ort;
            Ortsteil = ortsteil;
            Plz = plz;
            Tage = tage;
            typ = typ;
            KontaktName = kontaktName;
            KontaktTel = kontaktTel;
            KontaktTel2 = kontaktTel2;
            KontaktHandy = kontaktHandy;
            FaktorKennz = faktorKennz;
            UseMwst = useMwst;
            KundenInfo = kundenInfo;
            ImportTyp = importTyp;
            ZahlKondiDefault = zahlKondiDefault;
            UstID = ustId;
            WegInfo = wegInfo;
            WegpunktTyp = wegpunktTyp;
            DruckTyp = druckTyp;
            LandID = landId;
            BankverbID = bankverbId;
            CultureInfo = cultureInfo;
            DruckInfo = druckInfo;
            MwstGrp = mwstGrp;
            UmwandlungKennz = umwandlungKennz;
            TaxGroup = taxGroup;
            PopupInfo = popupInfo;
            SignatureSettings = signatureSettings;
            PrintOptions = printOptions;
            ProductOptions = productOptions;
            Bundesland = bundesland;
            ArrivalNotification = arrivalNotification;
            OnHold = onHold;
            PoNumberMandatory = poNumberMandatory;
            EodPopupInfo = eodPopupInfo;
            Email = email;
            AutoEmailOptions = autoEmailOptions;
            PhotoMandatory = photoMandatory;
            DeliveryAuthRequired = deliveryAuthRequired;
            ImageManager = new CustomerImageManager(this);
        }

        /// <summary>
        /// Get-only properties can be restored from JSON only through the constructor parameter of
        /// the matching name.
        /// </summary>
        [JsonProperty] public int ID { get; }
        /// <summary>
        /// The private setter lets SetNewCustData replace the number, and lets Json.NET write it
        /// back when loading.
        /// </summary>
        [JsonProperty] public string Nr { get; private set; }
        [JsonProperty] public int POS { get; }
        [JsonProperty] public Firma Firma { get; }
        [JsonProperty] public string Name1 { get; private set; }
        [JsonProperty] public string Name2 { get; private set; }
        [JsonProperty] public string Name3 { get; private set; }
        [JsonProperty] public string Adr { get; private set; }
        [JsonProperty] public string Ort { get; private set; }
        [JsonProperty] public string Ortsteil { get; }
        [JsonProperty] public string Plz { get; private set; }
        [JsonProperty] public int Tage { get; }
        [JsonProperty] public int typ { get; }
        [JsonProperty] public string KontaktName { get; }
        [JsonProperty] public string KontaktTel { get; }
        [JsonProperty] public string KontaktTel2 { get; }
        [JsonProperty] public string KontaktHandy { get; }
        [JsonProperty] public byte FaktorKennz { get; }
        [JsonProperty] public bool UseMwst { get; }
        [JsonProperty] public string KundenInfo { get; private set; }
        [JsonProperty] public KundeImportTyp ImportTyp { get; }
        [JsonProperty] public byte? ZahlKondiDefault { get; }
        [JsonProperty] public string UstID { get; }
        [JsonProperty] public string WegInfo { get; }
        [JsonProperty] public int WegpunktTyp { get; }
        [JsonProperty] public int DruckTyp { get; }
        [JsonProperty] public int LandID { get; }
        [JsonProperty] public int? BankverbID { get; }
        [JsonProperty] public string CultureInfo { get; }
        [JsonProperty] public string DruckInfo { get; }
        [JsonProperty] public int MwstGrp { get; }
        [JsonProperty] public int UmwandlungKennz { get; }
        [JsonProperty] public string TaxGroup { get; }
        [JsonProperty] public string PopupInfo { get; }
        [JsonProperty] public CustomerSignatureSettings SignatureSettings { get; }
        [JsonProperty] public CustomerPrintOptions PrintOptions { get; }
        [JsonProperty] public CustomerProductOptions ProductOptions { get; }
        [JsonProperty] public string Bundesland { get; }
        [JsonProperty] public bool ArrivalNotification { get; }
        [JsonProperty] public bool OnHold { get; }
        [JsonProperty] public bool PoNumberMandatory { get; }
        [JsonProperty] public string EodPopupInfo { get; }
        [JsonProperty] public string Email { get; }
        [JsonProperty] public CustomerAutoEmailOptions AutoEmailOptions { get; }
        [JsonProperty] public bool PhotoMandatory { get; }
        [JsonProperty] public bool DeliveryAuthRequired { get; }

        /// <summary>Customers whose type reaches the waypoint type are waypoints, not buyers.</summary>
        public bool IsWayPoint => WegpunktTyp > 0 && typ >= WegpunktTyp;

        /// <summary>
        /// These are filled after construction; with opt-out serialization they are written to JSON
        /// even without JsonProperty.
        /// </summary>
        public int SonderPreisGrp { get; set; }
        public int ZahlKondi { get; set; }
        /// <summary>
        /// May be null, which MaxUseSkonto treats like a cash sale.
        /// </summary>
        public FVDB.Helper.PaymentModes zahlungsMode { get; set; }
        public byte maxRabatt { get; set; }
        /// <summary>
        /// MaxUseSkonto passes this on only without a payment mode or under a cash-sale condition:
        /// MaxSkonto 2 gives 2 there and 0 otherwise.
        /// </summary>
        public decimal MaxSkonto { get; set; }

        /// <summary>Cash discount the customer may get, none while the condition is not a cash sale.</summary>
        public decimal MaxUseSkonto => zahlungsMode == null || zahlungsMode.HasKondi(ZKonditionenKondi.Barverkauf) ? MaxSkonto : 0m;

        /// <summary>
        /// Nullable so that no quantity type set stays distinguishable from any real value.
        /// </summary>
        public BillQuantityType? BillQuantityType { get; set; }
        public int AbladeCount { get; set; }
        public string ZusatzInfo { get; set; }
        /// <summary>
        /// Changed only through setAbladestelle.
        /// </summary>
        [JsonProperty] public Abladestelle Abladestelle { get; private set; }
        [JsonProperty] public Firma DruckFirma { get; private set; }

        /// <summary>
        /// Never written to JSON; the constructor builds it for every instance.
        /// </summary>
        [JsonIgnore]
        public CustomerImageManager ImageManager { get; }

        /// <summary>Customer data changed on the device (tKundeNeu).</summary>
        [JsonProperty] public bool IsChanged { get; private set; }

        /// <summary>Customer created on the device (tKundeNeu).</summary>
        [JsonProperty] public bool IsNew { get; private set; }

        /// <summary>
        /// Methods rather than public setters keep these properties read-only to outside code.
        /// </summary>
        public void setAbladestelle(Abladestelle abladestelle) => Abladestelle = abladestelle;

        public void SetDruckFirma(Firma druckFirma) => DruckFirma = druckFirma;

        /// <summary>
        /// These flags are only ever set to true here; no member of this class resets them.
        /// </summary>
        public void SetCustChange() => IsChanged = true;

        public void SetCustNew() => IsNew = true;

        /// <summary>Takes over the name and address entered on the device.</summary>
        public void SetNewCustData(string nr, string name1, string name2, string name3, string adr, string ort, string plz, string info)
        {
            // Only these eight values can change after construction; Ortsteil, contact data and
            // the rest keep their constructed values.
            Nr = nr;
            Name1 = name1;
            Name2 = name2;
            Name3 = name3;
            Adr = adr;
            Ort = ort;
            Plz = plz;
            KundenInfo = info;
        }

        /// <summary>
        /// Number and first name line, e.g. Nr 1234 and Name1 "Bakery" give "1234 Bakery".
        /// </summary>
        public override string ToString() => $"{Nr} {Name1}";
    }
}

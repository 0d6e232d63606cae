/*
 * Holds a flat set of public string constants, each pairing an English C# name with the exact key
 * text it stands for. The class has no methods and no state. Any lookup depends only on the string
 * values, never on the constant names, so renaming a constant is harmless while editing a value
 * changes the key itself. Because the members are const, their values are copied into each
 * referencing assembly at compile time, so a changed value only takes effect once those assemblies
 * are rebuilt. Related keys sit in runs whose values share a pattern, pointed out below.
 */
namespace DortaRia.Core.Print
{
    /// <summary>
    /// Members are reached as HashKeywords.Name, and nothing here needs an instance. Being const,
    /// each value can also serve as a switch case label or an attribute argument, which a static
    /// readonly field could not.
    /// </summary>
    public class HashKeywords
    {
        /// <summary>
        /// DueDate_Short has its own value rather than DueDate's value plus a suffix, so neither
        /// key can be built from the other.
        /// </summary>
        public const string DueDate = "faellig";
        public const string DueDate_Short = "faeSh";
        public const string IsPrepayment = "IsPrepayment";
        /// <summary>
        /// The five Card* constants all carry the value prefix "EC", while their C# names say Card.
        /// Code that searches for the text "Card" would find vp_Card* and CardName further down
        /// instead.
        /// </summary>
        public const string CardAccountNo = "ECKonto";
        public const string CardBankCode = "ECBLZ";
        public const string CardAccountName = "ECName";
        public const string CardBankName = "ECBank";
        public const string CardTransaction = "ECTrans";
        /// <summary>
        /// The delivery, main and order customer blocks run in parallel. Each has a number, Name,
        /// Name2, Name3, address, post code and city, district, two phones, mobile and VAT number,
        /// with values prefixed "LiefKnd", "RechKnd" and "OrderKnd". Only the delivery block has
        /// PrintInfo, only the main block has CompanyId, and only these two have PrintCompanyId, so
        /// the member sets differ between blocks.
        /// </summary>
        public const string DeliveryCustomerNo = "LiefKndNr";
        public const string DeliveryCustomerName = "LiefKndName";
        public const string DeliveryCustomerName2 = "LiefKndName2";
        public const string DeliveryCustomerName3 = "LiefKndName3";
        public const string DeliveryCustomerAddress = "LiefKndNameAdr";
        public const string DeliveryCustomerPostCodeAndCity = "LiefKndPLZOrt";
        public const string DeliveryCustomerDistrict = "LiefKndOrtsteil";
        public const string DeliveryCustomerPhone = "LiefKndTel";
        public const string DeliveryCustomerPhone2 = "LiefKndTel2";
        public const string DeliveryCustomerMobile = "LiefKndHandy";
        public const string DeliveryCustomerVATNo = "LiefKndUID";
        public const string DeliveryCustomerPrintInfo = "LiefKndDruckInfo";
        public const string DeliveryCustomerPrintCompanyId = "LiefKndDruckFirmenId";
        public const string MainCustomerNo = "RechKndNr";
        public const string MainCustomerCompanyId = "RechKndFID";
        public const string MainCustomerName = "RechKndName";
        public const string MainCustomerName2 = "RechKndName2";
        public const string MainCustomerName3 = "RechKndName3";
        public const string MainCustomerAddress = "RechKndAdr";
        public const string MainCustomerPostCodeAndCity = "RechKndPLZOrt";
        public const string MainCustomerDistrict = "RechKndOrtsteil";
        public const string MainCustomerPhone = "RechKndTel";
        public const string MainCustomerPhone2 = "RechKndTel2";
        public const string MainCustomerMobile = "RechKndHandy";
        public const string MainCustomerVATNo = "RechKndUID";
        public const string MainCustomerPrintCompanyId = "RechKndDruckFirmenId";
        public const string OrderCustomerNo = "OrderKndNr";
        public const string OrderCustomerName = "OrderKndName";
        public const string OrderCustomerName2 = "OrderKndName2";
        public const string OrderCustomerName3 = "OrderKndName3";
        public const string OrderCustomerAddress = "OrderKndAdr";
        public const string OrderCustomerPostCodeAndCity = "OrderKndPLZOrt";
        public const string OrderCustomerDistrict = "OrderKndOrtsteil";
        public const string OrderCustomerPhone = "OrderKndTel";
        public const string OrderCustomerPhone2 = "OrderKndTel2";
        public const string OrderCustomerMobile = "OrderKndHandy";
        public const string OrderCustomerVATNo = "OrderKndUID";
        /// <summary>
        /// Seller's value starts lowercase, as do several later ones (Title, Version, the page and
        /// date keys, externalOrderTotalAmount). Casing is part of the key text, so under an
        /// ordinal comparison a recased value would not match.
        /// </summary>
        public const string Seller = "verkauefer";
        public const string OrderExtNr1 = "BestellExtNr1";
        public const string ReceiptNoExt = "RnrExt";
        public const string ReceiptAdditionalInfo = "ReceiptAddInfo";
        public const string IsReturnsReceipt = "IsReturnsReceipt";
        public const string AvisoDateFrom = "AvisoDatumVon";
        public const string AvisoDateTo = "AvisoDatumBis";
        /// <summary>
        /// Several values here are two or three letters long ("BNr", "TNr", "TID", "BID", "DID",
        /// "SID"). A one-letter slip in a copied literal can therefore name another existing key
        /// instead of failing, which is a reason to use the constants rather than literals.
        /// </summary>
        public const string ReceiptNo = "BNr";
        public const string DriverNo = "FahrerNr";
        public const string DriverName = "Fahrername";
        public const string OrderNo = "BestellNr";
        public const string OrderInfo = "BestellInfo";
        public const string TourNo = "TNr";
        public const string TourExtNr1 = "TourExtNr1";
        public const string TourExtNr2 = "TourExtNr2";
        public const string TourId = "TID";
        public const string OrderId = "BID";
        public const string OrderDate = "BestellDate";
        public const string OrderDateShort = "BestDS";
        public const string OrderDeliveryDateFrom = "BestLieferdatumVon";
        public const string OrderDeliveryDateTo = "BestLieferdatumBis";
        public const string AlertInfo = "AlertInfo";
        public const string CustomerOrderNo = "CBestNr";
        public const string DeviceId = "DID";
        public const string SessionId = "SID";
        public const string XpointReceiptNo = "Lfnr";
        /// <summary>
        /// The six tank keys are independent entries. TankFillLimitPercent and TankFillLimit are
        /// two keys, not one value in two forms.
        /// </summary>
        public const string TankNo = "Tanknr";
        public const string TankSize = "Tankgroesse";
        public const string TankFillLimitPercent = "TankFillLimitPercent";
        public const string TankFillLimit = "TankFillLimit";
        public const string TankInfo = "TankInfo";
        public const string TankBarcode = "TankBarcode";
        /// <summary>
        /// The value of ReceiptSignature equals ImageKeywords.ReceiptSignature. Any collection that
        /// holds keys from both classes would see them as one key.
        /// </summary>
        public const string SignedReceiptNumber = "SignedReceiptNumber";
        public const string ReceiptSignature = "ReceiptSignature";
        public const string CashBoxName = "CashBoxName";
        public const string ReceiptSignatureFailure = "ReceiptSignatureFailure";
        public const string ReceiptSignatureInfos = "ReceiptSignatureInfos";
        /// <summary>
        /// The company block has twelve keys, from name lines through district courts; the vehicle
        /// company block below mirrors it.
        /// </summary>
        public const string CompanyName = "FirmenName";
        public const string CompanyName2 = "FirmenName2";
        public const string CompanyName3 = "FirmenName3";
        public const string CompanyAddress = "FirmenAdr";
        public const string CompanyPostCodeAndCity = "FirmenPLZOrt";
        public const string CompanyEmail = "FirmenMail";
        public const string CompanyWeb = "FirmenWeb";
        public const string CompanyPhone = "FirmenTel";
        public const string CompanyFax = "FirmenFax";
        public const string CompanyVATNo = "FirmenUID";
        public const string CompanyDistrictCourt1 = "FirmenAG1";
        public const string CompanyDistrictCourt2 = "FirmenAG2";
        /// <summary>
        /// Each VehicleCompany value is the matching Company value with "Kfz" put in front, for
        /// example "FirmenName" becomes "KfzFirmenName", giving twelve pairs. A new company key has
        /// no vehicle counterpart unless one is added here as well.
        /// </summary>
        public const string VehicleCompanyName = "KfzFirmenName";
        public const string VehicleCompanyName2 = "KfzFirmenName2";
        public const string VehicleCompanyName3 = "KfzFirmenName3";
        public const string VehicleCompanyAddress = "KfzFirmenAdr";
        public const string VehicleCompanyPostCodeAndCity = "KfzFirmenPLZOrt";
        public const string VehicleCompanyEmail = "KfzFirmenMail";
        public const string VehicleCompanyWeb = "KfzFirmenWeb";
        public const string VehicleCompanyPhone = "KfzFirmenTel";
        public const string VehicleCompanyFax = "KfzFirmenFax";
        public const string VehicleCompanyVATNo = "KfzFirmenUID";
        public const string VehicleCompanyDistrictCourt1 = "KfzFirmenAG1";
        public const string VehicleCompanyDistrictCourt2 = "KfzFirmenAG2";
        public const string LicensePlate = "Kennz";
        public const string VehicleType = "KfzTyp";
        public const string DeviceName = "DevBez";
        public const string VehicleNo = "KfzNr";
        public const string VehicleName = "KfzBez";
        public const string Odometer = "Odometer";
        /// <summary>
        /// The dangerous goods values share the "Adr" prefix. Quantity and Used come as separate KG
        /// and LT keys, and Used also has a combined Both key. special_DangerousGoodsPrintInfo
        /// further down uses lowercase "adrTxt", so a case-sensitive match on "Adr" would not
        /// include it.
        /// </summary>
        public const string DangerousGoodsVehicleType = "AdrKfzTyp";
        public const string DangerousGoodsQuantityKg = "AdrNettoKG";
        public const string DangerousGoodsQuantityLt = "AdrNettoLT";
        public const string DangerousGoodsUsedKg = "AdrKG";
        public const string DangerousGoodsUsedLt = "AdrLT";
        public const string DangerousGoodsUsedBoth = "AdrBoth";
        public const string DangerousGoodsLastUnit = "AdrLastME";
        public const string DangerousGoodsContent = "AdrStandBez";
        public const string LastUNDetails = "LastUNDetails";
        public const string StockWeight_Net = "LagerNetto";
        public const string StockWeight_Gross = "LagerBrutto";
        /// <summary>
        /// The sales protocol values follow one scheme: "vp", then a category ("Bar", "Lief",
        /// "Rech"), then a state suffix. Stored maps to N, Printed to P, PrintedCanceled to PS and
        /// Canceled to NS, so SalesProt_InvoicePrintedCanceled is "vpRechPS". The vp_Card* keys
        /// below use the same scheme with "Card".
        /// </summary>
        public const string SalesProt_CashStored = "vpBarN";
        public const string SalesProt_CashPrinted = "vpBarP";
        public const string SalesProt_CashPrintedCanceled = "vpBarPS";
        public const string SalesProt_CashCanceled = "vpBarNS";
        public const string SalesProt_DeliveryNoteStored = "vpLiefN";
        public const string SalesProt_DeliveryNotePrinted = "vpLiefP";
        public const string SalesProt_DeliveryNotePrintedCanceled = "vpLiefPS";
        public const string SalesProt_DeliveryNoteCanceled = "vpLiefNS";
        public const string SalesProt_InvoiceStored = "vpRechN";
        public const string SalesProt_InvoicePrinted = "vpRechP";
        public const string SalesProt_InvoicePrintedCanceled = "vpRechPS";
        public const string SalesProt_InvoiceCanceled = "vpRechNS";
        /// <summary>
        /// These aggregate keys drop the category. Printed, Canceled, PrintedCanceled and Stored
        /// get their own words ("vpPrinted", "vpStorno", "vpPS", "vpStored") instead of the
        /// single-letter suffixes. The vpAll* keys repeat the category names, and the card version,
        /// vpAllCard, sits with the other card keys below.
        /// </summary>
        public const string SalesProt_Printed = "vpPrinted";
        public const string SalesProt_Canceled = "vpStorno";
        public const string SalesProt_PrintedCanceled = "vpPS";
        public const string SalesProt_Stored = "vpStored";
        public const string SalesProt_All = "vpAll";
        public const string SalesProt_AllDeliveryNote = "vpAllLief";
        public const string SalesProt_AllInvoice = "vpAllRech";
        public const string SalesProt_AllCash = "vpAllBar";
        /// <summary>
        /// cashBalance is its own key, separate from CashBalanceStart and CashBalanceEnd further
        /// down, whose values differ.
        /// </summary>
        public const string cashBalance = "kassaStand";
        /// <summary>
        /// Each quantity measure comes as a triple: the plain key, an Empty variant and a NonEmpty
        /// variant, with the value equal to the C# name. TotalOnboardEnd, TotalLoaded and
        /// TotalDelivered follow the same triple shape further down.
        /// </summary>
        public const string SaleQuantity = "SaleQuantity";
        public const string SaleQuantityEmpty = "SaleQuantityEmpty";
        public const string SaleQuantityNonEmpty = "SaleQuantityNonEmpty";
        public const string TotalSaleQuantity = "TotalSaleQuantity";
        public const string TotalSaleQuantityEmpty = "TotalSaleQuantityEmpty";
        public const string TotalSaleQuantityNonEmpty = "TotalSaleQuantityNonEmpty";
        public const string LoadingQuantity = "LoadingQuantity";
        public const string LoadingQuantityEmpty = "LoadingQuantityEmpty";
        public const string LoadingQuantityNonEmpty = "LoadingQuantityNonEmpty";
        public const string TotalLoadingQuantity = "TotalLoadingQuantity";
        public const string TotalLoadingQuantityEmpty = "TotalLoadingQuantityEmpty";
        public const string TotalLoadingQuantityNonEmpty = "TotalLoadingQuantityNonEmpty";        
        public const string CardName = "CardName";
        public const string vp_CardStored = "vpCardN";
        public const string vp_CardPrint = "vpCardP";
        public const string vp_CardPrintCanceled = "vpCardPS";
        public const string vp_CardCanceled = "vpCardNS";
        public const string vp_AllCard = "vpAllCard";
        public const string Title = "bezeichnung";
        public const string Cancelation = "Storno";
        /// <summary>
        /// Of the four liquid totals, two have German values and two have English values equal to
        /// their names. The prefix special_ exists only in the C# names; no value carries it.
        /// </summary>
        public const string special_TotalQuantityLiquid = "GesamtmengeFluessig";
        public const string special_TotalQuantityLiquidUnit = "GesamtmengeneinheitFluessig";
        public const string special_TotalGrossQuantityLiquid = "TotalGrossQuantityLiquid";
        public const string special_TotalBillQuantityLiquid = "TotalBillQuantityLiquid";
        public const string WeightedSum = "WeightedSum";
        /// <summary>
        /// The three main sums use short uppercase values ("SUMIn", "SUMBto", "SUMEx"). The Empties
        /// and NonEmpties sums that follow instead use their full C# name as the value.
        /// </summary>
        public const string SumInclTax = "SUMIn";
        public const string SumInclTaxAndDiscount = "SUMBto";
        public const string SumExclTax = "SUMEx";
        public const string SumNonEmptiesOrderCount = "SumNonEmptiesOrderCount";
        public const string SumNonEmptiesCount = "SumNonEmptiesCount";
        public const string SumEmptiesCount = "SumEmptiesCount";
        public const string SumInclTaxNonEmpties = "SumInclTaxNonEmpties";
        public const string SumInclTaxEmpties = "SumInclTaxEmpties";
        public const string SumExclTaxNonEmpties = "SumExclTaxNonEmpties";
        public const string SumExclTaxEmpties = "SumExclTaxEmpties";
        public const string SumInclTaxAndDiscountNonEmpties = "SumInclTaxAndDiscountNonEmpties";
        public const string SumInclTaxAndDiscountEmpties = "SumInclTaxAndDiscountEmpties";
        public const string Version = "vs";
        public const string PrintSign = "DK";
        /// <summary>
        /// The tax and discount groups are parallel. The rate is "ST" or "SK", the sum before tax
        /// or discount adds "A" ("STA", "SKA"), and the amount doubles the leading "S" ("SST",
        /// "SSK"). Only the tax group has a description key. TotalTax and TotalDiscount are
        /// separate overall keys.
        /// </summary>
        public const string TaxGroup_Rate = "ST";
        public const string TaxGroup_SumExclTax = "STA";
        public const string TaxGroup_Amount = "SST";
        public const string TaxGroup_Description = "TAXDESC";
        public const string DiscountGroup_Rate = "SK";
        public const string DiscountGroup_SumExclDiscount = "SKA";
        public const string DiscountGroup_Amount = "SSK";
        public const string TotalTax = "TotalTax";
        public const string TotalDiscount = "TotalDiscount";
        /// <summary>
        /// Page and date keys are lowercase words. "date", "dshort" and "dateAsDateTime" are three
        /// distinct keys, not one key with options.
        /// </summary>
        public const string special_PageOf = "page";
        public const string special_PageNo = "pnr";
        public const string special_DateAsDate = "dateAsDateTime";
        public const string special_Date = "date";
        public const string special_DateShort = "dshort";
        public const string nowOrCompleted = "nowOrCompleted";
        /// <summary>
        /// OCRRef, OCRRef1 and OCRRef2 are three keys. Because "OCRRef" is a prefix of the other
        /// two, a StartsWith match on it would catch all three.
        /// </summary>
        public const string special_OCRBank = "OCRBank";
        public const string special_OCRRef = "OCRRef";
        public const string special_OCRRef1 = "OCRRef1";
        public const string special_OCRRef2 = "OCRRef2";
        public const string special_OCRCode = "OCRC";
        public const string special_OCRAmount = "OCRBetrag";
        public const string special_OCRReceiptNo = "OCRB";
        /// <summary>
        /// There are seven payment slip pairs. Each _WithSpace value is the plain value plus
        /// "Lang", except the amount: there the plain key carries "Short" and the _WithSpace key is
        /// the bare "zsSumIn". This makes "zsSumIn" a prefix of "zsSumInShort".
        /// </summary>
        public const string PaymentSlip_AmountAfterTax = "zsSumInShort";
        public const string PaymentSlip_AccountNo = "zKonto";
        public const string PaymentSlip_AccountOwner = "zInh";
        public const string PaymentSlip_BankNo = "zBNr";
        public const string PaymentSlip_BankName = "zBName";
        public const string PaymentSlip_IBAN = "zBIBAN";
        public const string PaymentSlip_BIC = "zBBIC";
        public const string PaymentSlip_AmountAfterTax_WithSpace = "zsSumIn";
        public const string PaymentSlip_AccountNo_WithSpace = "zKontoLang";
        public const string PaymentSlip_AccountOwner_WithSpace = "zInhLang";
        public const string PaymentSlip_BankNo_WithSpace = "zBNrLang";
        public const string PaymentSlip_BankName_WithSpace = "zBNameLang";
        public const string PaymentSlip_IBAN_WithSpace = "zBIBANLang";
        public const string PaymentSlip_BIC_WithSpace = "zBBICLang";
        public const string special_DangerousGoodsPrintInfo = "adrTxt";
        public const string special_OrderPrintInfo = "bestDruckInfo";
        /// <summary>
        /// LoadLocationNo's value uses "Loadloc" while the other load location values begin with
        /// "Lade". The values do not share one prefix.
        /// </summary>
        public const string LoadLocationNo = "LoadlocNo";
        public const string LoadLocationName = "Ladename";
        public const string LoadLocationAddress = "Ladeadresse";
        public const string LoadLocationCity = "Ladeort";
        public const string LoadLocationPostCode = "Ladeplz";
        public const string LoadLocationContactName = "LadeKontaktName";
        public const string LoadLocationContactTel = "LadeKontaktTel";
        /// <summary>
        /// MSReceivedID, MSIX and MSAll use uppercase "MS". MsReceiptId, MsDeliveryNoteNumber and
        /// MsRegisterId further down use "Ms", so a case-sensitive search for one spelling misses
        /// the other group.
        /// </summary>
        public const string MSReceivedID = "MSReceivedID";
        public const string MS_PrintIX = "MSIX";
        public const string MS_PrintAll = "MSAll";
        /// <summary>
        /// The stocktake block has Name and Name2 but no Name3, unlike the customer and company
        /// blocks.
        /// </summary>
        public const string StocktakeNo = "InvNr";
        public const string StocktakeName = "InvName";
        public const string StocktakeName2 = "InvName2";
        public const string StocktakeAddress = "InvAdr";
        public const string StocktakePostCodeAndCity = "InvPLZOrt";
        /// <summary>
        /// The five keys here share one value prefix, and the eight keys after them share another.
        /// </summary>
        public const string BraletiaSpecialNote = "BraletiaHinweis";
        public const string BraletiaSpecialReference = "BraletiaRef";
        public const string BraletiaSpecialDescription = "BraletiaBesch";
        public const string BraletiaSpecialDeliveredTo1 = "BraletiaGeliefertAn1";
        public const string BraletiaSpecialDeliveredTo2 = "BraletiaGeliefertAn2";
        public const string TotalSpecialNote3 = "TotalNote3";
        public const string TotalSpecialNote4 = "TotalNote4";
        public const string TotalSpecialAviso = "TotalAviso";
        public const string TotalSpecialSalesName = "TotalSalesName";
        public const string TotalSpecialSalesAddr = "TotalSalesAddr";
        public const string TotalSpecialSalesPostCodeAndCity = "TotalSalesPlzOrt";
        public const string TotalSpecialSalesPhone = "TotalSalesTel";
        public const string TotalSpecialSalesFax = "TotalSalesFax";
        public const string sam_provisionsCount = "Provisionsflaschen";
        /// <summary>
        /// The calc_ keys cover time points (current, tour start and end, session start and end),
        /// durations, a break type, working durations, mileage readings and distances. Durations,
        /// working durations and distances each come in three forms: tour, current session, and
        /// session from start to end.
        /// </summary>
        public const string calc_WorkingDateTime = "AktuellZeit";
        public const string calc_TourStartDateTime = "TourStartZeit";
        public const string calc_TourEndDateTime = "TourEndZeit";
        public const string calc_SessionStartDateTime = "SchichtStartZeit";
        public const string calc_SessionEndDateTime = "SchichtEndZeit";
        public const string calc_TourDuration = "GesamtTourZeit";
        public const string calc_CurrentSessionDuration = "GesamtSchichtZeit";
        public const string calc_SessionDuration = "SchichtStartBisEndZeit";
        public const string calc_BreakType = "PausenZeitTyp";
        public const string calc_WorkingTourDuration = "BetriebsTourZeit";
        public const string calc_WorkingCurrentSessionDuration = "BetriebsSchichtZeit";
        public const string calc_WorkingSessionDuration = "BetriebsSchichtStartBisEndZeit";
        public const string calc_TotalBreakDuration = "GesamtPausenZeit";
        public const string calc_CurrentMileage = "AktuellKmStand";
        public const string calc_TourStartMileage = "TourStartKmStand";
        public const string calc_TourEndMileage = "TourEndKmStand";
        public const string calc_SessionStartMileage = "SchichtKmStand";
        public const string calc_SessionEndMileage = "SchichtEndKmStand";
        public const string calc_TourDistance = "GesamtTourKM";
        public const string calc_CurrentSessionDistance = "GesamtSchichtKM";
        public const string calc_SessionDistance = "SchichtStartBisEndKM";
        /// <summary>
        /// These values end in "Date" although the C# names end in DateTime; only the value is the
        /// key.
        /// </summary>
        public const string DeliveryStartDateTime = "DeliveryStartDate";
        public const string DeliveryEndDateTime = "DeliveryEndDate";
        public const string ManifestID = "ManifestID";
        public const string order_defaultPaymentCondition = "bestellDZK";
        public const string AssessmentSection = "AssessmentSection";
        public const string AssessmentDate = "AssessmentDate";
        public const string SafetyCheckDate = "SafetyCheckDate";
        public const string SafetyCheckType = "SafetyCheckType";
        public const string SafetyCheckInfo = "SafetyCheckInfo";
        public const string CashBalanceStart = "CashBalanceStart";
        public const string CashBalanceEnd = "CashBalanceEnd";
        /// <summary>
        /// Sign1Name and Sign2Name are text keys. Their values differ from the image keys "sign1"
        /// and "sign2" in ImageKeywords.
        /// </summary>
        public const string Sign1Name = "Sign1Name";
        public const string Sign2Name = "Sign2Name";
        public const string WasGravityDrop = "WasGravityDrop";
        public const string LoadingStartDate = "LoadingStartDate";
        public const string LoadingEndDate = "LoadingEndDate";
        public const string LoadingInfo = "LoadingInfo";
        public const string LoadingInfo2 = "LoadingInfo2";
        public const string LoadingExtNr1 = "LoadingExtNr1";
        public const string SumLoaded = "SumLoaded";
        public const string SumUnloaded = "SumUnloaded";
        public const string AdditionalFieldsLoading = "AdditionalFieldsLoading";
        public const string AdditionalFieldsOrder = "AdditionalFieldsOrder";
        public const string ContainerCount = "ContainerCount";
        public const string ArticleItemInfoAvailable = "ArticleItemInfoAvailable";
        /// <summary>
        /// The CO2 values spell "CO2" in uppercase, while the C# names use Co2.
        /// </summary>
        public const string GeoCoordLatitude = "GeoCoordLatitude";
        public const string GeoCoordLongitude = "GeoCoordLongitude";
        public const string Co2Emissions = "CO2Emissions";
        public const string Co2PricePart = "CO2PricePart";
        public const string Co2EmissionFactor = "CO2EmissionFactor";
        public const string EnergyContent = "EnergyContent";
        public const string MsReceiptId = "MsReceiptId";
        public const string MsDeliveryNoteNumber = "MsDeliveryNoteNumber";
        public const string MsRegisterId = "MsRegisterId";
        public const string LoadingNo = "LoadingNo";
        public const string CountPlannedOrders = "CountPlannedOrders";
        public const string CountCompletedPlannedOrders = "CountCompletedPlannedOrders";
        public const string TotalOnboardEnd = "TotalOnboardEnd";
        public const string TotalOnboardEndEmpty = "TotalOnboardEndEmpty";
        public const string TotalOnboardEndNonEmpty = "TotalOnboardEndNonEmpty";
        public const string TotalLoaded = "TotalLoaded";
        public const string TotalLoadedEmpty = "TotalLoadedEmpty";
        public const string TotalLoadedNonEmpty = "TotalLoadedNonEmpty";
        public const string TotalDelivered = "TotalDelivered";
        public const string TotalDeliveredEmpty = "TotalDeliveredEmpty";
        public const string TotalDeliveredNonEmpty = "TotalDeliveredNonEmpty";
        public const string TotalAmountPaid = "TotalAmountPaid";
        public const string TotalAmountForCancelledSales = "TotalAmountForCancelledSales";
        public const string CashAmount = "CashAmount";
        public const string ChequeAmount = "ChequeAmount";
        public const string ChequeNumber = "ChequeNumber";
        /// <summary>
        /// The delivery authorization values drop the Delivery prefix ("OrderNumbers",
        /// "IsAuthorized"). IsAuthorized and IsNotAuthorized are two separate keys rather than one
        /// flag.
        /// </summary>
        public const string DeliveryAuthorizationOrderNumbers = "OrderNumbers";
        public const string DeliveryAuthorizationDate = "AuthorizationDate";
        public const string DeliveryAuthorizationTime = "AuthorizationTime";
        public const string DeliveryIsAuthorized = "IsAuthorized";
        public const string DeliveryIsNotAuthorized = "IsNotAuthorized";
        public const string DeliveryCompetentPersonNotAvailable = "IsCompetentPersonNotAvailable";
        /// <summary>
        /// ContainerCountSum is a key separate from ContainerCount earlier in the list.
        /// </summary>
        public const string ExternalOrderTotalAmount = "externalOrderTotalAmount";
        public const string ContainerCountSum = "ContainerCountSum";
    }
}

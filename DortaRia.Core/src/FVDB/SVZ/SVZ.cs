/*
 * Holds the device settings as text keyed by the integer value of SvzValues and converts them on
 * every read. LoadAllSVZValues reads the settings tables in turn into a fresh dictionary, so an id
 * found in a later table replaces the earlier text, and only then swaps the dictionary in. Until
 * it runs, every getter returns its default. Typed properties go through GetString, which trims
 * the text and treats a missing or null entry as absent, then through GetInt, GetDecimal, GetBool,
 * GetEnum or a JSON parse. ColorTheme, DayNightTheme and DeactivateProductsAndBillingLogic can
 * also be set in memory, and a reload leaves those values alone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using Newtonsoft.Json;

namespace DortaRia.Core.FVDB.SVZ
{
    /// <summary>
    /// The device settings: values keyed by <see cref="SvzValues"/> read from tSVZDefault, then
    /// tSVZ, then tSVZDevice (this device) and tSVZFahrer (the active driver), a later table
    /// overriding an earlier one.
    /// </summary>
    public class SVZ
    {
        private readonly IDBManager _db;
        /// <summary>
        /// Replaced as a whole rather than changed in place, so a reader sees either the old or the
        /// new complete set.
        /// </summary>
        private Dictionary<int, string> _values = new Dictionary<int, string>();

        public SVZ(IDBManager db)
        {
            _db = db;
        }

        /// <summary>
        /// Nothing here catches errors; if a select throws, _values keeps the previously loaded
        /// settings.
        /// </summary>
        public void LoadAllSVZValues()
        {
            var values = new Dictionary<int, string>();
            var conn = _db.GetDBConnection();
            // The settings load before the active data, so the session's driver is read where it is stored.
            int.TryParse(new ActiveData.ActiveDataDB().GetDeviceSetting(null, ActiveData.ActiveDataID.fahrerID), out var fahrerId);
            // Selects id and value, limited to rows whose filterColumn equals filter when a column
            // is given, and writes each row into the shared dictionary, overwriting the text an
            // earlier call stored for that id.
            void Load(DBTables table, Enum id, Enum value, Enum filterColumn = null, int filter = 0)
            {
                using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(conn))
                {
                    select.SELECT(id, value);
                    if (filterColumn != null)
                        select.WHERE().EQUAL(filterColumn, filter);
                    using (var reader = select.Do())
                    {
                        while (reader.Read())
                            values[reader.GetInt32(id, 0)] = reader.GetString(value, null);
                    }
                }
            }

            // The order decides precedence: defaults, then general settings, then this device's
            // rows, then the driver's, so the most specific table wins.
            Load(DBTables.tSVZDefault, tSVZDefault.id, tSVZDefault.value);
            Load(DBTables.tSVZ, tSVZ.id, tSVZ.value);
            Load(DBTables.tSVZDevice, tSVZDevice.id, tSVZDevice.value, tSVZDevice.deviceID, _db.GetDeviceID());
            // A driver id that is missing or not a number parses to 0, and then the driver table
            // is skipped.
            if (fahrerId > 0)
                Load(DBTables.tSVZFahrer, tSVZFahrer.id, tSVZFahrer.value, tSVZFahrer.fahrerID, fahrerId);
            _values = values;
        }

        /// <summary>
        /// Surrounding spaces are trimmed, so " 5 " reads as "5"; a null stored value counts as
        /// missing and yields the default.
        /// </summary>
        public string GetString(SvzValues key, string defaultValue = null) =>
            _values.TryGetValue((int)key, out var value) && value != null ? value.Trim() : defaultValue;

        /// <summary>
        /// Integer style with the invariant culture, so "42" gives 42, while "4.5" or empty text
        /// gives the default.
        /// </summary>
        public int GetInt(SvzValues key, int defaultValue = 0) =>
            int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

        /// <summary>
        /// The invariant culture takes a point as the decimal separator and commas as group
        /// separators, so "1,234.5" gives 1234.5.
        /// </summary>
        public decimal GetDecimal(SvzValues key, decimal defaultValue = 0m) =>
            decimal.TryParse(GetString(key), NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

        /// <summary>1/true/yes is on, 0/false/no off; anything else the default.</summary>
        public bool GetBool(SvzValues key, bool defaultValue = false)
        {
            // Lower-cased first, so "TRUE" and "J" count as on and "N" as off.
            switch (GetString(key)?.ToLowerInvariant())
            {
                case "1": case "true": case "yes": case "j": return true;
                case "0": case "false": case "no": case "n": return false;
                default: return defaultValue;
            }
        }

        public T GetEnum<T>(SvzValues key, T defaultValue = default) where T : struct, Enum
        {
            var text = GetString(key);
            // Numeric text is cast without checking for a defined member, so for a flags enum "3"
            // yields the members valued 1 and 2 together.
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
                return (T)Enum.ToObject(typeof(T), number);
            // Otherwise the text is matched against member names ignoring case; null or unknown
            // text gives the default.
            return Enum.TryParse(text, true, out T value) ? value : defaultValue;
        }

        /// <summary>
        /// Each property reads the current dictionary on every access, so a reload takes effect at
        /// once and no converted value is kept.
        /// </summary>
        public bool AllowDeviceChangeAtLogin => GetBool(SvzValues.AllowDeviceChangeAtLogin);
        public SafetyGroupFlags AllowOnlyOneReasonForSafetyCheck => GetEnum<SafetyGroupFlags>(SvzValues.AllowOnlyOneReasonForSafetyCheck);
        public bool AllowShortMessageTextAnswer => GetBool(SvzValues.AllowShortMessageTextAnswer);
        public int MaxCountOfTrailers => GetInt(SvzValues.MaxCountOfTrailers);
        public ViewContracts.Data.TourPrintOption TourPrintOptions => GetEnum<ViewContracts.Data.TourPrintOption>(SvzValues.TourPrintOptions);
        public MesssystemMode MSAutoMode => GetEnum<MesssystemMode>(SvzValues.MSAutoMode);
        public bool Menge0Erlauben => GetBool(SvzValues.menge0Erlauben);
        public bool AllowShowingSafetyCheckPaper => GetBool(SvzValues.AllowShowingSafetyCheckPaper);
        /// <summary>
        /// A missing or unparsable value means AllowUnplannedMode.Never instead of the enum's zero
        /// value.
        /// </summary>
        public AllowUnplannedMode AllowUnplannedTours => GetEnum(SvzValues.AllowUnplannedTour, AllowUnplannedMode.Never);
        public bool BestellungFirmaStattKundeDruckfirma => GetBool(SvzValues.BestellungFirmaStattKundeDruckfirma);
        public int BrightnessSensorDarkThreshold => GetInt(SvzValues.BrightnessSensorDarkThreshold);
        public int BrightnessSensorLightThreshold => GetInt(SvzValues.BrightnessSensorLightThreshold);
        public int CaptureSignatureAtTourSummary => GetInt(SvzValues.CaptureSignatureAtTourSummary);
        public bool ShowTourSummary => GetBool(SvzValues.ShowTourSummary);
        public CashBalanceOptions CashBalanceOptions => GetEnum<CashBalanceOptions>(SvzValues.CashBalanceOptions);
        public bool ChangeOrderNumber => GetBool(SvzValues.ChangeOrderNumber);
        public bool ChangePurchaseOrderNumber => GetBool(SvzValues.ChangePurchaseOrderNumber);
        public int ChangeToDeviceInUseIsAllowedAfterXHoursOfInactivity => GetInt(SvzValues.ChangeToDeviceInUseIsAllowedAfterXHoursOfInactivity);
        public bool CloseAppAndPpccOnLogout => GetBool(SvzValues.CloseAppAndPpccOnLogout);
        private ColorTheme? _colorTheme;
        public ColorTheme ColorTheme
        {
            // Once a value is assigned through the setter, it takes precedence over the stored
            // setting for the rest of this instance's life, reloads included.
            get => _colorTheme ?? GetEnum<ColorTheme>(SvzValues.ColorTheme);
            set => _colorTheme = value;
        }
        public bool Compartments => GetBool(SvzValues.Compartments);
        /// <summary>Compartments are on; the registers' compartment data come through the PPCC settings.</summary>
        public bool CompartmentsAreUsedAndAnyRegisterSupportsCompartmentData => Compartments;
        public string CustomOrderTitle => GetString(SvzValues.CustomOrderTitle);
        public CustomerSearchType CustomerSearchType => GetEnum<CustomerSearchType>(SvzValues.CustomerSearchType);
        private ThemeMode? _dayNightTheme;
        public ThemeMode DayNightTheme
        {
            // Same precedence as ColorTheme: an assigned theme hides the stored one.
            get => _dayNightTheme ?? GetEnum<ThemeMode>(SvzValues.DayNightTheme);
            set => _dayNightTheme = value;
        }
        /// <summary>Set when the device runs without products and billing.</summary>
        public bool DeactivateProductsAndBillingLogic { get; set; }
        public int DefaultDeliveryPointAssessmentFormID => GetInt(SvzValues.DefaultDeliveryPointAssessmentFormID);
        public int DefaultLoadingPointAssessmentFormId => GetInt(SvzValues.DefaultLoadingPointAssessmentFormId);
        /// <summary>
        /// Parsed again on every read, so each access returns a new instance.
        /// </summary>
        public SVZSettings.DeliveryAuthorizationValue DeliveryAuthorization =>
            JsonOrDefault<SVZSettings.DeliveryAuthorizationValue>(SvzValues.DeliveryAuthorization);
        public DepotVersionOptions DepotVersionOptions => GetEnum<DepotVersionOptions>(SvzValues.DepotVersionOptions);
        public int DeviceChangeMinSearchCharacters => GetInt(SvzValues.DeviceChangeMinSearchCharacters);
        public DippingType DippingType => GetEnum<DippingType>(SvzValues.DippingType);
        public bool DisableCancellationOfReceipts => GetBool(SvzValues.DisableCancellationOfReceipts);
        public bool DruckSofortNachKundencheck => GetBool(SvzValues.druckSofortNachKundencheck);
        public PrinterType DruckerTyp => GetEnum<PrinterType>(SvzValues.druckertyp);
        public bool EditTimeLog => GetBool(SvzValues.EditTimeLog);
        public bool EnforceMileageEntry => GetBool(SvzValues.EnforceMileageEntry);
        public EnforcePlannedProducts EnforcePlannedProducts => GetEnum<EnforcePlannedProducts>(SvzValues.EnforcePlannedProducts);
        public EnforceRegister EnforceRegister => GetEnum<EnforceRegister>(SvzValues.EnforceRegister);
        /// <summary>
        /// Splits on commas and semicolons and drops entries that are not positive integers, so "3;
        /// 7,x,,0" gives [3, 7]; a missing setting gives an empty list.
        /// </summary>
        public List<int> GeneralAssessments =>
            (GetString(SvzValues.GeneralAssessments) ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => int.TryParse(s.Trim(), out var id) ? id : 0).Where(id => id > 0).ToList();
        public HidePrices HidePrices => GetEnum<HidePrices>(SvzValues.HidePrices);
        /// <summary>A scanner type is configured.</summary>
        public bool IsBarcodeScanningAvailable => GetInt(SvzValues.scanType) > 0;
        public AskForMileage KMStandTyp => GetEnum<AskForMileage>(SvzValues.kmStandTyp);
        public string LanguageSetting => GetString(SvzValues.LanguageSetting);
        public decimal LineFlushThreshold => GetDecimal(SvzValues.LineFlushThreshold);
        /// <summary>Least number of pixels a login or logout safety check signature needs; 0 asks for none.</summary>
        public int LoginLogoutSafetyCheckNeedsSignature => GetInt(SvzValues.LoginLogoutSafetyCheckNeedsSignature);
        public LoginModes LoginModes => GetEnum<LoginModes>(SvzValues.LoginModes);
        public bool LoginSafetycheckAllItemsPreselected => GetBool(SvzValues.LoginSafetycheckAllItemsPreselected);
        /// <summary>
        /// These defaults apply only when the setting is missing or not an integer; a stored 0 is
        /// returned as 0.
        /// </summary>
        public int MaxInfoTextLen => GetInt(SvzValues.maxInfoTextLen, 255);
        public int MaxTankNumber => GetInt(SvzValues.MaxTankNumber, 255);
        public bool MsIgnoreMsSpuelung => GetBool(SvzValues.msIgnoreMsSpuelung);
        /// <summary>
        /// Defaults to 1 when missing or not an integer.
        /// </summary>
        public int OrderIconQuantityDivisionFactor => GetInt(SvzValues.OrderIconQuantityDivisionFactor, 1);
        public int OsrUseMultiCustomer => GetInt(SvzValues.OsrUseMultiCustomer);
        public int PriceRound => GetInt(SvzValues.priceRound, 2);
        public PrintSelect PrintAfterLoadingFinished => GetEnum<PrintSelect>(SvzValues.PrintAfterLoadingFinished);
        public PrintSelect PrintAfterOrderFinished => GetEnum<PrintSelect>(SvzValues.PrintAfterOrderFinished);
        public string PrintCultureInfoStr => GetString(SvzValues.printCultureInfo);
        public CultureInfo PrintCulture
        {
            get
            {
                try
                {
                    // An empty setting gives the current culture; an unknown culture name throws
                    // CultureNotFoundException, which is caught below with the same result.
                    return string.IsNullOrEmpty(PrintCultureInfoStr) ? CultureInfo.CurrentCulture : new CultureInfo(PrintCultureInfoStr);
                }
                catch (CultureNotFoundException)
                {
                    return CultureInfo.CurrentCulture;
                }
            }
        }
        public PrintSelect PrintOnTourStart => GetEnum<PrintSelect>(SvzValues.PrintOnTourStart);
        public ProductListTankDisplayOptions ProductListTankDisplayOptions => GetEnum<ProductListTankDisplayOptions>(SvzValues.ProductListTankDisplayOptions);
        public QueryOnboardValues QueryOnboardValues => GetEnum<QueryOnboardValues>(SvzValues.QueryOnboardValues);
        public RegisterOrderDataSendMode RegisterOrderDataSendMode => GetEnum<RegisterOrderDataSendMode>(SvzValues.RegisterOrderDataSendMode);
        public bool RegisterReceiveMatchAllLiquidProducts => GetBool(SvzValues.RegisterReceiveMatchAllLiquidProducts);
        /// <summary>
        /// Thirty seconds when the setting is missing or not an integer.
        /// </summary>
        public int RemoteRegisterSystemTimeoutInSec => GetInt(SvzValues.RemoteRegisterSystemTimeoutInSec, 30);
        public SafetyGroupFlags SafetyCheckAdditionalTextUsed => GetEnum<SafetyGroupFlags>(SvzValues.SafetyCheckAdditionalTextUsed);
        public SafetyCheckArticleTyp SafetyCheckArticle => GetEnum<SafetyCheckArticleTyp>(SvzValues.SafetyCheckArticle);
        public SalesProtocolMode SalesProtocolMode => GetEnum<SalesProtocolMode>(SvzValues.SalesProtocolMode);
        public SearchDevicesOrderBy SearchDevicesOrderBy => GetEnum<SearchDevicesOrderBy>(SvzValues.SearchDevicesOrderBy);
        public ShowLogoutSafetyCheck ShowLogoutSafetyCheck => GetEnum<ShowLogoutSafetyCheck>(SvzValues.ShowLogoutSafetyCheck);
        public bool ShowOrderNrAtTrip => GetBool(SvzValues.ShowOrderNrAtTrip);
        public StockReconciliationMode ShowStockReconciliation => GetEnum<StockReconciliationMode>(SvzValues.ShowStockReconciliation);
        public ShowVehicleInspectionType ShowVehicleInspectionSafetyCheck => GetEnum<ShowVehicleInspectionType>(SvzValues.ShowVehicleInspectionSafetyCheck);
        public bool SignMultipleSales => GetBool(SvzValues.SignMultipleSales);
        public SignatureUsage SignatureUsage => GetEnum<SignatureUsage>(SvzValues.SignatureUsage);
        public TankSelectionOptions TankSelectionOptions => GetEnum<TankSelectionOptions>(SvzValues.TankSelectionOptions);
        /// <summary>Tank numbers are the unloading points of the customer.</summary>
        public bool TanknrReferencesAbladestelle => UseTankNummern;
        public TourExecutionOrder TourExecutionOrder => GetEnum<TourExecutionOrder>(SvzValues.TourExecutionOrder);
        public NavigationSystemType UseNavigationSystem => GetEnum<NavigationSystemType>(SvzValues.UseNavigationSystem);
        public bool UseStockAllocation => GetBool(SvzValues.UseStockAllocation);
        public bool UseTankNummern => GetBool(SvzValues.useTankNr);
        public bool UsingTimeManagement => GetBool(SvzValues.useTimeManagement);
        public bool UsingWorkingDateChange => GetBool(SvzValues.usingWorkingDate);
        public int ValueRound => GetInt(SvzValues.valueRound, 2);
        /// <summary>
        /// Defaults to an empty string, not null.
        /// </summary>
        public string WaehrungsBezeichnung => GetString(SvzValues.WaehrungsBez, "");
        public int WegpunktTyp => GetInt(SvzValues.wegpunktTyp);
        public eLogServiceType eLogServiceType => GetEnum<eLogServiceType>(SvzValues.eLogServiceType);
        public NewCustomerOptions useNewCustomer => GetEnum<NewCustomerOptions>(SvzValues.useNewCustomer);
        public bool useBtBarLiefRech => GetBool(SvzValues.useBtBarLiefRech);
        public bool usingTemperature => GetBool(SvzValues.useTemperature);

        /// <summary>The VAT rates MwSt1 … MwSt9, in percent.</summary>
        public decimal[] loadMwSt =>
            Enumerable.Range(0, 9).Select(i => GetDecimal(SvzValues.MwSt1 + i)).ToArray();

        /// <summary>
        /// With SignatureNotMandatory set the minimum is 0, so no signature pixels are needed;
        /// otherwise the stored minimum applies, 0 if missing.
        /// </summary>
        public int GetMinPixelSignatureCustomer(CustomerSignatureSettings settings) =>
            settings.HasFlag(CustomerSignatureSettings.SignatureNotMandatory) ? 0 : GetInt(SvzValues.MinPixelSignatureCustomer);

        /// <summary>Mileage or a safety check must be entered when the session starts.</summary>
        public bool NeedToEnterInformationAtSessionStart() =>
            EnforceMileageEntry || (KMStandTyp != AskForMileage.Never && KMStandTyp != AskForMileage.NotSet) ||
            GetBool(SvzValues.usingSafetyCheck);

        /// <summary>
        /// Never returns null: empty text, the JSON text null and malformed JSON all give a new T,
        /// the last after logging the JsonException.
        /// </summary>
        private T JsonOrDefault<T>(SvzValues key) where T : new()
        {
            var text = GetString(key);
            if (string.IsNullOrEmpty(text))
                return new T();
            try
            {
                return JsonConvert.DeserializeObject<T>(text) ?? new T();
            }
            catch (JsonException e)
            {
                Log.Error(e);
                return new T();
            }
        }
    }

    /// <summary>
    /// Names the CashBalanceOptions value under which the cash balance stays hidden.
    /// </summary>
    public static class CashBalanceProperties
    {
        /// <summary>No cash balance option is on, so the cash balance is not shown.</summary>
        public const CashBalanceOptions KassastandNotVisible = CashBalanceOptions.None;
    }

    public static class SignatureUsageExtensions
    {
        /// <summary>
        /// True for every usage except DriverAndCustomer.
        /// </summary>
        public static bool IsCustomerNameRequired(this SignatureUsage usage) => usage != SignatureUsage.DriverAndCustomer;
    }
}

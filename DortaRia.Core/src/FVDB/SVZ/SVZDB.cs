/*
 * Declares SvzValues, whose explicit numbers are the keys of the SVZ settings, followed by the
 * enums in which many of those settings are expressed; several enums share a name with an
 * SvzValues member. Most of these enums are marked [Flags] and give each option its own bit, so a
 * value is a sum of bits that callers test with bitwise AND or HasFlag. The others are plain
 * choices numbered from 0 or from 1. Some enums add alias members that carry the same number as
 * another member, so the two names are equal and can be used interchangeably. No type here holds
 * state or logic, so all meaning lies in the numbers.
 */
using System;
using DortaRia.Core.FVDB.Localize;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FormManager;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.FVDB.Messdaten;
using DortaRia.Core.Messsystem;

namespace DortaRia.Core.FVDB.SVZ
{
    #region Enum für Werte aus Table SVZ

    /// <summary>
    /// Only some members have explicit numbers, usually after a gap; a member without one takes the
    /// previous value plus one, so PreventNegativeInventory after Vorladung = 222 is 223. Inserting
    /// a member inside such a run shifts every later member of that run up by one. New entries
    /// therefore go at the end or get an explicit number.
    /// </summary>
    public enum SvzValues
    {
        drLineLength = 7,
        drPageLength = 13,
        drRZahlbar = 27,
        drTBV = 29,
        drTBVSt = 30,
        drTL = 31,
        drTLSt = 32,
        drTR = 33,
        drTRSt = 34,
        drLRB = 35,
        drLRBSt = 36,
        WaehrungsBez = 44,
        PreventSellingOutOfStockProducts = 45,
        printCultureInfo = 49,
        DippingType = 66,
        usingSafetyCheck = 67,
        kmStandTyp = 69,
        usingWorkingDate = 71,
        maxInfoTextLen = 73,
        useTimeManagement = 77,
        /// <summary>
        /// MwSt1 to MwSt9 are the consecutive keys 100 to 108.
        /// </summary>
        MwSt1 = 100,
        MwSt2 = 101,
        MwSt3 = 102,
        MwSt4 = 103,
        MwSt5 = 104,
        MwSt6 = 105,
        MwSt7 = 106,
        MwSt8 = 107,
        MwSt9 = 108,
        TimerSendFahrtLos = 119,
        quickEditLoading = 126,
        quickEditOrder = 129,
        UseSaleEndSignature = 130,
        multiarticle = 133,
        druckertyp = 138,
        printerInitStr = 145,
        useTankNr = 147,
        backupStorage = 148,
        useNewCustomer = 149,
        tankSchwund = 150,
        bestellInfoNachliefern = 161,
        druckFirma = 163,
        useTemperature = 165,
        defaultTemperature = 166,
        wegpunktTyp = 167,
        tourValidHours = 168,
        defaultSkonto = 169,
        zeitBeladung = 170,
        zeitKundenbetr = 171,
        zeitTagesEnde = 172,
        scanType = 173,
        MSType = 174,
        zahlscheinUnkenntlich = 176,
        UseNavigationSystem = 177,
        MSAutoBeleg = 178,
        MSEichBelegLenMM = 179,
        MSEichArtLenMM = 180,
        LoadingMode = 181,
        priceRound = 183,
        useBtBarLiefRech = 184,
        valueRound = 185,
        maxCompanyID = 186,
        UsePrintText = 187,
        SpuelungLagerFaktor = 189,
        SpuelungKundeFaktor = 190,
        MSAutoMode = 191,
        adrPapierFirma = 193,
        tourPrintBeforeClose = 194,
        msBestellDiffPercent = 196,
        HidePrices = 198,
        ignoreTransportArticles = 199,
        msAlwaysAutoPrint = 200,
        MSManualDeliveryAutoPrint = 201,
        msIgnoreMsSpuelung = 202,
        newTourAutomode = 203,
        fullLoadAfterOrderSave = 204,
        WayPointWithDuration = 205,
        msUseVerticalPos = 206,
        ocrKundenRef = 207,
		PrintBeforeTransfer = 208,
		TankSelectionOptions = 211,
		umrechnungNurImDruck = 212,
		lieferkundenImmerDrucken = 213,
		druckSofortNachKundencheck = 214,
		defaultGeoRangeKunde = 215,
		defaultGeoRangeLoadloc = 216,
		abfrageVorkommissioniert = 217,
		lieferscheinStattRechnungBeiNeuemArtikel = 218,
		menge0Erlauben = 219,
		msBelegNrRegex = 220 ,
		/// <summary>
		/// Vorladung restarts at 222 and skips 221. The next three members are 223, 224 and 225,
		/// and TourPrintUndTourPapiere then jumps to 227, leaving 226 unused.
		/// </summary>
		Vorladung = 222,
		PreventNegativeInventory,
		VerkaufBelegartDefaultWieGeplant,
		BestellungFirmaStattKundeDruckfirma,
		TourPrintUndTourPapiere = 227,
		MSUmrechnungFaktorKennz,
		/// <summary>
		/// With KundenDepotArtikelCut at 230, ZahlscheinlayoutfirmaWieBeiHauptbeleg becomes 232;
		/// the explicit values that follow leave 233 and 235 unused.
		/// </summary>
		KundenDepotArtikelCut = 230,
        SafetyCheckArticle,     // = 231
		ZahlscheinlayoutfirmaWieBeiHauptbeleg,
		ArtCheckMoreEmptiesThanSale = 234,
		DoublePrint = 236,
		ArtCheckMoreSaleThanEmpties = 237,
		/// <summary>
		/// From 238 the members run without gaps up to EditTimeLog = 260; for example, ColorTheme
		/// is 248 and AllowUnplannedTour is 256.
		/// </summary>
		TourPositionStartMode = 238,
		ShowTourNavigate,
		NavigateViaRoute,
		PrintOnTourStart,
		CloseAppAndPpccOnLogout,
		DayNightTheme,
		LanguageSetting,
		RegisterOrderDataSendMode,
		MinPixelSignatureCustomer,
		MinPixelSignatureDeliverer,
		ColorTheme,
		TourExecutionOrder,			//= 249
		AutoFillAmountOfEmpties,
		BrightnessSensorDarkThreshold,
		BrightnessSensorLightThreshold,
		ExpandTourPositionsAutomatically,
		CustomerSearchType,
		ShowTourCloseSafetyCheck,
		AllowUnplannedTour,
		AllowUnplannedOrder,
		AllowUnplannedLoading,
		AutomaticUnloading,			//259
		EditTimeLog,
		/// <summary>
		/// HideClosedTourPositions restarts at 262, skipping 261, and starts the longest unbroken
		/// run, which ends at SearchTrailersOrderBy = 401. Along the way SignatureUsage is 293,
		/// DepotVersionOptions is 307, EnforceRegister is 332 and LoginModes is 390.
		/// </summary>
		HideClosedTourPositions = 262,
		ShowStockReconciliation,
		ShowInventoryConfirmation,
		MinDrivingTimeLogDurationMinutes,
		VoucherNumberRangeDocumentTypes,
		ShowRouteSafetyCheck,
		AllowedRouteDeviationMeters,
		ShowTripItemCloseSafetyCheck,
		AllowedTimeDeviationMinutes,
		AllowDeviceChangeAtLogin,
		ShortOnWeightArticleId,
		ShortOnWeightLimit,
		TransportArtSale,
		TourPrintOptions,
		ShowCustomerTimeLog,
		ShowTimeDeviationMinutes,
		TourPosExecutionOrder,
		ShowProductsInOrderOverview,
		ShowWaypointCloseMessage,
		LoginSafetycheckAllItemsPreselected,
		PpccRegisterSettings,
		PpccPrinterSettings,
		PpccExternalBoxSettings,
		PpccSwitchBoxSettings,
		PpccGpsDevice,
		PpccGpsFrequency,
		AllowRemovingProductsReceivedFromRegister,
		OrderIconQuantityDivisionFactor,
		DefaultDeliveryPointAssessmentFormID,
		Compartments,
		eLogServiceType,
		SignatureUsage,
		DocumentSendType,
		IntellinkSshPassword,
		ShowOrderNrAtTrip,
		PrintLoginLogoutSafetyCheck,
		MatchTotalizersWithSale,
		AutoCalculateQuantitiesToLoad,
		SafetyCheckAdditionalTextUsed,
		ShowAutomaticTourCloseQuestion,
		DefaultCustomerIconColor,
		TourPositionIconConfig,
		CustomOrderTitle,
		TourPositionTags,
		AllowShortMessageTextAnswer,
		DepotVersionOptions,
		CompartmentEmptyThreshold,
		LineFlushThreshold,
		LoginLogoutSafetyCheckNeedsSignature,
		ChangeOrderNumber,
		CashBalanceOptions,
		ManualRegisterFields,
		PpccSwitchBox2Settings,
		AskForTrailerHubo,
		SalesProtocolMode,
		TankShrinkageAbsoluteThreshold,
		ShowTourSummary,
		RegisterQuantityDecimalPlaces,
		MaxTankNumber,
		CompartmentLoadingThreshold,
		CompartmentUnloadingThreshold,
		AllowUnplannedOsrOrder,
		QueryOnboardValues,
		TagTransBluetoothDeviceName,
		UseDefaultPriceWhenPlannedPriceNotSet,
		UseSprayFills,
		ChangePurchaseOrderNumber,
		PreventOrderCancellationAfterRegisterDataReceived,
		TagTransInspectionDateWarningMonths,
		SignMultipleSales,
		EnforceRegister,
		RegisterReceiveMatchAllLiquidProducts,
		AnnounceUpcomingArrival,
		MaxCountOfTrailers,
		ReadUnaccountedDeliveryData,
		AllowTourOptimize,
		AutoExpandTourInfo,
		ShowTransportPaperQuickPrint,
		AllowChangingProduct,
		QuantityRequiresDualEntry,
		CaptureTotalizersForRegisterDataPacket,
		DisableCancellationOfReceipts,
		TourPositionInfoTextVisibility,
		OsrUnaccountedVolumeThreshold,
		PrintAfterLoadingFinished,
		PrintAfterOrderFinished,
		PrintAfterTrailerConfigurationChanged,
		SplitPrintMaxHeightMm,
		SplitPrintIntervalMs,
		RegisterNoFlowTimerSeconds,
		EnforceMileageEntry,
		RemoveOrderLinesNotReceivedFromRegister,
		OrderSkipOptions,
		RemoteRegisterSystemTimeoutInSec,
		AllowClosingTourWithOpenOrders,
		ArticleItemsRequireAdditionalInfo,
		CaptureSignatureAtTourSummary,
		AllowEnteringGrossAndNetQuantity,
        ShowVehicleInspectionSafetyCheck,
        OsrUseMultiCustomer,
        UseSaleStartSignature,
        ShowRegisterEmergencyStopButton,
        ForceUseOfCompensationProductStock,
        CustomerDocumentDisplayName,
        DefaultOsrEquipmentTankSize,
        ShowQuantityOnLoading,
        ShowQuantityOnDelivery,
        ShowLogoutSafetyCheck,
        BolPhotoMandatory,
        OsrCompartmentChangeToNonMatchingProductAllowed,
        UseStockAllocation,
        ProductQuantityRestrictions,
        GeneralAssessments,
        QuantityDualEntryThreshold,
        ApplyProductBlackAndWhiteListToScanning,
        DeviceChangeMinSearchCharacters,
        AllowOnlyOneReasonForSafetyCheck,
        ChangeToDeviceInUseIsAllowedAfterXHoursOfInactivity,
        AllowAddingNonLiquidProductsToOsrOrders,
        SaleLineSumRoundingDecimalPlaces,
        OsrCloseSolenoidAfterNoFlowSeconds,
        FormFeedBeforePrintingAtEndOfOrder,
        NewEquipmentNameMandatory,
        DisplayProductUnitInQuickEditReadOnly,
        AllowTrailerSwap,
        QuickEditProductScanningMode,
        AllowShowingSafetyCheckPaper,
        EquipmentNumberInputRestriction,
        LoginModes,
		DisableOrderProductSearchUomFilters,
		CustomerDocumentPrintQuestion,
		AutoResetReceiptRange,
		DiptronicToleranceForVolumeVariance,
		PriceQtySequence,
		ProductListTankDisplayOptions,
		CollectiveSettlementPrintCompanyId,
		SearchLoadLocationsOrderBy,
		SearchDevicesOrderBy,
		InventoryProductListOrderBy,
		SearchTrailersOrderBy,
		/// <summary>
		/// LowVolumeFeeThreshold is set to 403, so 402 is unused. The last run ends at
		/// ExternalPriceUsageOptions = 415, and a member appended after it would get 416.
		/// </summary>
		LowVolumeFeeThreshold = 403,
		UseRegistersOnLoading,
		ChillerTemperatureCheck,
		EnforcePlannedProducts,
		IgnoreEmptyOrReturnProductsForQuickedit,
		Co2EmissionsFactors,
		DeliveryAuthorization,
		ExternalPriceSource,
		SeparateDocketForReturns,
		DefaultLoadingPointAssessmentFormId,
		AllowUnplannedProductsOnBulkOrders,
		PriceRoundingOptions,
		ExternalPriceUsageOptions
	}

    #endregion

    #region EnumTypes

    /// <summary>
    /// A plain choice numbered 0 to 3 in declaration order, with no [Flags] attribute.
    /// </summary>
    public enum LoadingMode
    {
        LoadWhatIsMissing,
        LoadWhatIsMissingAndUnloadIfTooMuch,
        LoadExactlyAsPlanned,
        LoadExactlyAsPlannedButZeroIfUnplanned,
    }

    /// <summary>
    /// Gives each option its own bit, from 1 up to 256. For example, 5 sets
    /// SelectTankFromUnloadPoints together with AutoSelectFirstUnloadPointAtStartOfOrder, and None
    /// (0) sets no option.
    /// </summary>
    [Flags]
    public enum TankSelectionOptions
	{
		None = 0,
		SelectTankFromUnloadPoints = 1 << 0,
		SelectTankBeforeSelectingProduct = 1 << 1,
		AutoSelectFirstUnloadPointAtStartOfOrder = 1 << 2,
		AllowUsingTankMultipleTimes = 1 << 3,
		AllowChangingTankAtProductDetail = 1 << 4,
		AutoSelectDefaultProduct = 1 << 5,
		ShowAllUnloadPointsFromBillingCustomer = 1 << 6,
		SortByTankNumber = 1 << 7,
		EnableTankSelectionForAllRegisters = 1 << 8
	}

    /// <summary>
    /// A plain choice numbered 0 to 3; None is 0 and so is also the default value of a field that
    /// was never set.
    /// </summary>
    public enum SignatureMode
    {
        None,
        AfterOrWithoutPrint,
        BeforePrint,
        BeforePrintOnlyPreview
    }

    /// <summary>
    /// Numbered 0 to 3 in declaration order, so DriverAndCustomer is 0 and is the default value.
    /// </summary>
    public enum SignatureUsage
    {
        // Unterschriften von Fahrer und Kunde werden getrennt behandelt
        DriverAndCustomer,

        // Zusätzliches Feld zur Eingabe eines Namens neben der Kundenunterschrift.
        // Zusätzliche Option, ob ein Kunde beim Vorgang anwesend ist, mit theoretischer Möglichkeit
        // auf Kundenunterschrift zu Verzeichten, wenn Kunde nicht anwesend ist.
        // Standard ist, dass der Kunde anwesend ist.
        CustomerNameAndCustomerOptionallyNotPresent,

        // Zusätzliches Feld zur Eingabe eines Namens neben der Kundenunterschrift.
        // Kunde ist anwesend against default,  d.h. man kann nur verzichten, wenn man zusätzlich dazu die Anwesenheit des Kunden ausschaltet.
        CustomerNameAndCustomerDefaultNotPresent,

        // Neben der Unterschrift ist immer ein Name für den Kunden anzugeben.
        // Die Checkbox "Kunde nicht anwesend" ist nicht vorhanden und Kunde ist immer anwesend.
        CustomerAndCustomerNameMandatory
    }

    /// <summary>
    /// PaymentReceipt, Expense and BankTransfer are the bits 1, 2 and 4. The aliases carry the same
    /// numbers, so AllowNewReceipt and DisplayPaymentReceiptMenu are both 1 and cannot be set apart
    /// from each other, and off equals None (0).
    /// </summary>
    [Flags]
    public enum CashBalanceOptions
	{
        None = 0,
        PaymentReceipt = 1 << 0,
        Expense = 1 << 1,
        BankTransfer = 1 << 2,
        // Names the code also uses for these values.
        off = None,
        AllowNewReceipt = PaymentReceipt,
        DisplayPaymentReceiptMenu = PaymentReceipt,
        AllowNewDisbursement = Expense,
        AllowNewExchange = BankTransfer,
    }

    /// <summary>
    /// Bits 1, 2 and 4 can be combined: 3 enforces totalizer and send, 7 enforces all three, and
    /// Disabled (0) enforces none.
    /// </summary>
    [Flags]
    public enum EnforceRegister
    {
        Disabled = 0,
        EnforceTotalizer = 1 << 0,
        EnforceSend = 1 << 1,
        EnforceReceive = 1 << 2
    }

    /// <summary>
    /// Two bits; 3 sets both RegisterReceiptNumber and NullReceiptNumber.
    /// </summary>
    [Flags]
    public enum ManualRegisterFields
    {
        None = 0,
        RegisterReceiptNumber = 1 << 0,
        NullReceiptNumber = 1 << 1
    }

    /// <summary>
    /// DeviceID is 0, which is the value when neither bit is set. Because HasFlag(DeviceID) is true
    /// for every value, that case has to be tested by comparing with 0.
    /// </summary>
    [Flags]
    public enum SearchDevicesOrderBy
    {
        DeviceID = 0,
        VehicleName = 1 << 0,
        RegistrationNumber = 1 << 1
    }

    /// <summary>
    /// Only Number is a bit; ID, the zero value, stands for no bit set.
    /// </summary>
    [Flags]
    public enum SearchLoadLocationsOrderBy
    {
        ID = 0,
        Number = 1 << 0
    }

    /// <summary>
    /// Default is 0, the value when the Name bit is clear.
    /// </summary>
    [Flags]
    public enum SearchTrailersOrderBy
    {
        Default = 0,
        Name = 1 << 0
    }

    /// <summary>
    /// A plain choice numbered 0 to 2, with None as 0.
    /// </summary>
    public enum MSManualDeliveryAutoPrint
    {
        None,
        AutoPrintExceptSendSingle,
        AutoPrintExceptSendSingleForPlannedOrder
    }

    /// <summary>
    /// Backed by byte, so every value fits in one byte; only 0 and 1 are named.
    /// </summary>
    public enum TourPositionStartMode : byte
    {
        StartNormally = 0x00,
        Navigate = 0x01
    }


    /// <summary>
    /// Bits 1, 2 and 4 with no zero member, so 0 means no option and converts to the string "0".
    /// For example, 5 is UseParkingIcon plus ShowLastPositionWithHomeIcon.
    /// </summary>
    [Flags]
    public enum TourPositionIconConfig
    {
        // Bit 0
        UseParkingIcon = 1 << 0,
        // Bit 1
        UseProductBasedIcons = 1 << 1,
        // Bit 2
        ShowLastPositionWithHomeIcon = 1 << 2,
    }

    /// <summary>
    /// Four bits with no zero member, so values range from 0 to 15. For example, 6 sets
    /// AlertInfoVisibleAlways and InfoVisibleWhenExpanded.
    /// </summary>
    [Flags]
    public enum TourPositionInfoTextVisibility
    {
        // Bit 0
        AlertInfoVisibleWhenExpanded = 1 << 0,
        // Bit 1
        AlertInfoVisibleAlways = 1 << 1,
        // Bit 2
        InfoVisibleWhenExpanded = 1 << 2,
        // Bit 3
        InfoVisibleAlways = 1 << 3
    }

    /// <summary>
    /// Powers of two written as plain numbers; OSR together with CashOnly is 3, and Pick is the bit
    /// 16.
    /// </summary>
    [Flags]
    public enum TourPositionTag
    {
        None = 0,
        OSR = 1,
        CashOnly = 2,
        Cancelled = 4,
        BankCardOnly = 8,
        // Names the code also uses for these values.
        Pick = 16,
    }

    /// <summary>
    /// Two bits with no zero member; 3 sets both ChargeDeliveries and ChargeReturns.
    /// </summary>
    [Flags]
    public enum TransportArtSaleMode
    {
        ChargeDeliveries = 1 << 0,
        ChargeReturns = 1 << 1,
    }

    /// <summary>
    /// A plain choice numbered 0 to 2.
    /// </summary>
    public enum Vorladungsart
    {
        None,
        Rueckfrage,
        Automatisch
    }

    /// <summary>
    /// Numbered from 1, so 0, the default of a field that was never set, matches no member.
    /// </summary>
    public enum CustomerSearchType
    {
        Area = 1,
        AreaAndTour = 2,
        AreaAndNotInCurrentTour = 3
    }

    /// <summary>
    /// Two bits; 3 sets both NewCustomer and NewUnloadPoint.
    /// </summary>
    [Flags]
    public enum NewCustomerOptions
    {
        None = 0,
        NewCustomer = 1 << 0,
        NewUnloadPoint = 1 << 1
    }

    /// <summary>
    /// A plain choice: SalesFromSession is 0 and SalesFromTrip is 1.
    /// </summary>
    public enum SalesProtocolMode
    {
        SalesFromSession,
        SalesFromTrip
    }

    /// <summary>
    /// Eight option bits, from 1 to 128. TourDepot is an alias that equals
    /// InventoryManagementDisabled (1), so testing either name tests the same bit.
    /// </summary>
    [Flags]
    public enum DepotVersionOptions
    {
        None = 0,
        InventoryManagementDisabled = 1 << 0,
		CustomerSafetycheckDisabled = 1 << 1,
		PriceChangeAlwaysAllowed = 1 << 2,
		UseDepotPrice = 1 << 3,
		ToursDisabled = 1 << 4,
		AutoOpenProductSearch = 1 << 5,
		CashPaymentAlwaysAllowed = 1 << 6,
		CardPaymentAlwaysAllowed = 1 << 7,
		// The name the main menu uses when it leaves the inventory out.
		TourDepot = InventoryManagementDisabled
	}

    /// <summary>
    /// Has one defined bit: 1 selects RouteDeviation and 0 selects nothing.
    /// </summary>
    [Flags]
    public enum RouteSafetyCheckMode
    {
        None = 0,
        RouteDeviation = 1 << 0
    }


    /// <summary>
    /// Has one defined bit: TimeDeviation is 1.
    /// </summary>
    [Flags]
    public enum TripItemCloseCheckMode
    {
        None = 0,
        TimeDeviation = 1 << 0
    }

    /// <summary>
    /// Has one defined bit: NotAllItemsClosed is 1.
    /// </summary>
    [Flags]
    public enum TourCloseSafetyCheckMode
    {
        None = 0,
        NotAllItemsClosed = 1 << 0
    }


    /// <summary>
    /// Eight bits, from 1 to 128. Inventory is an alias equal to AtInventory (16), and 5 sets
    /// Logout and EndOfTrip.
    /// </summary>
    [Flags]
    public enum StockReconciliationMode
    {
        None = 0,
        Logout = 1 << 0,
        EnterExplanation = 1 << 1,
        EndOfTrip = 1 << 2,
        EndOfOrder = 1 << 3,
        AtInventory = 1 << 4,
        AtInventoryWhenTourIsOpen = 1 << 5,
        EndOfLoading = 1 << 6,
        StartOfTrip = 1 << 7,
        // The name the inventory screens use.
        Inventory = AtInventory
    }

    /// <summary>
    /// Four bits; All is their union, 15, and None is 0.
    /// </summary>
    [Flags]
    public enum LoginModes
    {
        None = 0,
        UsernameAndPassword = 1 << 0,
        CameraScanner = 1 << 1,
        LaserScanner = 1 << 2,
        NfcScanner = 1 << 3,
        All = UsernameAndPassword | CameraScanner | LaserScanner | NfcScanner
    }

    /// <summary>
    /// Four bits; Never is 0, and 15 sets all four screens.
    /// </summary>
    [Flags]
    public enum AllowTrailerSwap
    {
        Never = 0,
        OnTourListScreen = 1 << 0,
        OnTourScreen = 1 << 1,
        OnOrderScreenForLoading = 1 << 2,
        OnOrderScreenForDelivery = 1 << 3
    }

    /// <summary>
    /// Numbered 1 to 4, so 0, the default of a field that was never set, matches no member.
    /// </summary>
    public enum AllowUnplannedMode
    {
        Never = 1,
        ViaUnlockCode = 2,
        Always = 3,
        OnlyWhenNoOtherUnplannedExists = 4
    }

    /// <summary>
    /// A byte-backed choice numbered 1 and 2, so 0 matches no member.
    /// </summary>
    public enum AllowUnplannedProductMode : byte
    {
        Always = 1,
        OnlyWhenOrderIsUnplanned = 2
    }

    /// <summary>
    /// ForLoadingAndOrder is the union of both bits, which is 3.
    /// </summary>
    [Flags]
    public enum ApplyProductBlackAndWhiteList
    {
        None = 0,
        ForLoading = 1 << 0,
        ForOrder = 1 << 1,
        ForLoadingAndOrder = ForLoading | ForOrder
    }

    /// <summary>
    /// A plain choice numbered 0 to 4, with None as 0.
    /// </summary>
    public enum AutoUnloadMode
    {
        None,
        AutoUnloadAtEndOfTour,
        AutoUnloadAtEndOfSession,
        AutoUnloadAtEndOfSessionWhenTripWasClosed,
        AutoUnloadAtEndOfSessionOnSaturday
    }

    /// <summary>
    /// Explicit numbers 1, 2 and then 4 to 18; 3 is not used.
    /// </summary>
    public enum ColorValues
    {
        infoBorder = 1,
        infoBorderShadow = 2,
        gridBackGround = 4,
        rowColorNormal = 5,
        rowColorBoth = 6,
        rowColorPrint = 7,
        rowColorStorno = 8,
        rowTextColorBoth = 9,
        rowTextColorNormal = 10,
        rowTextColorPrint = 11,
        rowTextColorStorno = 12,
        FontColorDown = 13,
        FontColorUp = 14,
        FontColorFocus = 15,
        DataGridInfo1 = 16,
        DataGridInfo2 = 17,
        DataGridInfo3 = 18
    }

    [Flags]
    public enum DoublePrintPosition
    {
        None = 0,
        Sale = 1 << 0
    }

    /// <summary>
    /// Two bits; Never is 0, and 3 covers both OSR and non-OSR orders.
    /// </summary>
    [Flags]
    public enum FormFeedBeforePrinting
    {
        Never = 0,
        WhenOrderIsOsr = 1 << 0,
        WhenOrderIsNonOsr = 1 << 1
    }

    public enum InputRestrictionType
    {
        None,
        AlphaNumericOnly
    }

    [Flags]
    public enum InventoryConfirmationMode
    {
        None = 0,
        StartOfShift = 1 << 0
    }

    /// <summary>
    /// Number is 0, the value when the Name bit is clear.
    /// </summary>
    [Flags]
    public enum InventoryProductListOrderBy
    {
        Number = 0,
        Name = 1 << 0
    }

    /// <summary>
    /// Four bits, from 1 to 8; for example, 3 sets AllowSkipBySwiping and
    /// ShowCustomerSafetycheckAfterSwipe.
    /// </summary>
    [Flags]
    public enum OrderSkipOptions
    {
        None = 0,
        AllowSkipBySwiping = 1 << 0,
        ShowCustomerSafetycheckAfterSwipe = 1 << 1,
        DontRestartSkippedOrders = 1 << 2,
        HideQuestionIfDeliveryIsPossible = 1 << 3
    }

    /// <summary>
    /// Two bits; Never is 0 and 3 sets both conditions.
    /// </summary>
    [Flags]
    public enum PreventSellingOutOfStockProducts
    {
        Never = 0,
        IfProductIsNotLiquid = 1 << 0,
        IfProductIsLiquidAndStockQuantityIsExactlyZero = 1 << 1
    }

    /// <summary>
    /// Numbered 1 and 2, so 0 matches no member.
    /// </summary>
    public enum PriceQtySequence
    {
        PriceBeforeQuantity = 1,
        QuantityBeforePrice = 2
    }

    /// <summary>
    /// Two bits, 1 and 2; None is 0 and 3 sets both options.
    /// </summary>
    [Flags]
    public enum PriceRoundingOptions
    {
        None = 0,
        DoNotRoundSaleLineTotalInclTax = 1 << 0,
        CalculateSaleLineTotalInclTaxFromRoundedTotalExclTax = 1 << 1
    }

    [Flags]
    public enum PrintLoginLogoutSafetyCheck
    {
        Never = 0,
        AutomaticallyWhenUncheckedItemsExist = 1 << 0,
        AskDriver = 1 << 1
    }

    /// <summary>
    /// Three bits with no zero member; 0 sets no option and 7 sets all three.
    /// </summary>
    [Flags]
    public enum ProductListTankDisplayOptions
    {
        ShowTankNumber = 1 << 0,
        ShowTankInfo = 1 << 1,
        HideTankLabel = 1 << 2
    }

    /// <summary>
    /// Three bits, 1, 2 and 4, with None as 0.
    /// </summary>
    [Flags]
    public enum ProductQuantityRestrictions
    {
        None = 0,
        LoadingQuantityMustBePositive = 1 << 0,
        DeliveryQuantityMustBePositive = 1 << 1,
        EmptyQuantityMustBeNegative = 1 << 2
    }

    [Flags]
    public enum ProductsInOrderOverviewOptions
    {
        None = 0,
        ShowProducts = 1 << 0,
        ShowAdditionalFields = 1 << 1
    }

    /// <summary>
    /// Four bits, from 1 to 8; for example, 9 sets ForLoading and ForEmpties.
    /// </summary>
    [Flags]
    public enum QuantityRequiresDualEntry
    {
        Never = 0,
        ForLoading = 1 << 0,
        ForOrder = 1 << 1,
        ForStockAdjustment = 1 << 2,
        ForEmpties = 1 << 3
    }

    /// <summary>
    /// A plain choice numbered 0 to 2; None is an alias equal to Never (0).
    /// </summary>
    public enum QueryOnboardValues
    {
        Never,
        Always,
        OnlyWhenProductInStock,
        // Names the code also uses for these values.
        None = Never,
    }

    /// <summary>
    /// Numbered 1 and 2, so 0 matches no member.
    /// </summary>
    public enum QuickEditProductScanningMode
    {
        FocusProduct = 1,
        FocusProductAndIncreaseQuantityBy1 = 2
    }

    public enum ReadUnaccountedDeliveryData
    {
        DuringLoading,
        WhenReceiveWindowNotOpen,
        WhenReceiveWindowNotOpenAskWhenOpeningReceiveWindow
    }

    /// <summary>
    /// Four bits, from 1 to 8. AllDeliveryFlags is 7, the three delivery bits, and AllLoadingFlags
    /// is 8, so the two groups never overlap.
    /// </summary>
    [Flags]
    public enum SafetyCheckArticleTyp
    {
        Default = 0,
        DeliveryQuantityChangeOfNonLiquidProduct = 1 << 0,
        DeliveryQuantity0 = 1 << 1,
        DeliveryTankNotFull = 1 << 2,
        LoadingQuantityChangeOfNonLiquidProduct = 1 << 3,
        AllDeliveryFlags = DeliveryQuantityChangeOfNonLiquidProduct | DeliveryQuantity0 | DeliveryTankNotFull,
        AllLoadingFlags = LoadingQuantityChangeOfNonLiquidProduct
    }

    /// <summary>
    /// Backed by uint, with bits from 1 to 2048. All is a bit of its own (1), not the union of the
    /// others, so All | Login is 3.
    /// </summary>
    [Flags]
    public enum SafetyGroupFlags : uint
    {
        None = 0,
        All = 1 << 0,
        Login = 1 << 1,
        OrderOrCustomer = 1 << 2,
        OrderItemOrSaleProduct = 1 << 3,
        LoadingAdditionalFields = 1 << 4,
        TripClose = 1 << 5,
        Route = 1 << 6,
        TripItemClose = 1 << 7,
        StockReconciliation = 1 << 8,
        Logout = 1 << 9,
        VehicleInspection = 1 << 10,
        LoadingProduct = 1 << 11
    }

    /// <summary>
    /// A plain choice numbered 0 to 2; Arbitrary is an alias equal to None (0).
    /// </summary>
    public enum TourExecutionOrder
    {
        None,
        Strict,
        StartedOrFirstPlannedOrUnplannedTrip,
        // Names the code also uses for these values.
        Arbitrary = None,
    }

    /// <summary>
    /// A plain choice numbered 0 to 2, with None as 0.
    /// </summary>
    public enum TourPosExecutionOrder
    {
        None,
        Strict,
        LoadingsStrict
    }

    #endregion
}

/*
 * Keys for passing view parameters, each with an explicit number so values stay fixed.
 */
namespace DortaRia.Core.ViewContracts
{
	public enum ViewParameterNotSerialized
	{
		OrderProductViewModel = 0,
		ActionDone = 1,
		ActionCancel = 2,
		ActionClose = 3,
		Receipt = 4,
		ImageStore = 5,
		CashBalanceType = 6,
		LocationSearchVmResult = 7,
		StockReconciliationMode = 8,
		ProductSearchResultAction = 9,
		ShowDoneButton = 10,
		SearchFilterParentCustomerId = 11,
		EquipmentSearchSelected = 12,
		CompartmentSelectionDoneAction = 13,
		TerminateSafetyCheckAction = 14,
		TerminateSafetyCheckOption = 15,
		LastLoadedTourPositions = 16,
		IsRunningUiAutomation = 17,
		SearchFilterPreselectedLocations = 18,
		IsProductSearchForNewEquipment = 19,
		EquipmentSearchScannedCode = 20,

		// Names the views use for keys above; they share the number, so set and read meet.
		UploadImageStore = ImageStore,
		/// <summary>
		/// Aliases compare equal to their originals, and ToString on such a value may return either
		/// name, so compare keys by value, not by name.
		/// </summary>
		StockReconciliationScan = StockReconciliationMode,
		ViewModelParameter1 = CashBalanceType
	}
}

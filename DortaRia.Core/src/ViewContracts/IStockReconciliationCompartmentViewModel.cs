/*
 * Contract for reconciling stock by compartment or by product. It exposes the truck's compartment
 * holder and a list of holders, existing and new adjustments for both, explanation choices, and
 * the stock after reconciliation. SelectionMode sets how compartments are picked, and the play
 * button command and its enabled flag complete the screen. Dip readings can be read for the
 * selected compartment or requested for every compartment.
 */
using System.Collections.Generic;
using DortaRia.Common.DB;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using DortaRia.Core.Work;
using MvvmCross.Commands;

namespace DortaRia.Core.ViewContracts
{
	public interface IStockReconciliationCompartmentViewModel : IViewModel
	{
		CompartmentHolder CompartmentHolderTruck { get; set; }

		List<CompartmentHolder> CompartmentHolderList { get; set; }

		/// <summary>
		/// Compartment and product adjustments are kept in separate lists, each with its own
		/// existing entry below.
		/// </summary>
		List<CompartmentAdjustment> CompartmentAdjustments { get; }

		List<CompartmentAdjustment> ProductAdjustments { get; }

		List<SafetyCheckValue> PossibleExplanations { get; set; }

		CompartmentAdjustment ExistingAdjustment { get; }

		CompartmentAdjustment ExistingProductAdjustment { get; }

		Compartment SelectedCompartment { get; set; }

		Product SelectedProduct { get; set; }

		bool IsPlayButtonEnabled { get; }

		bool IsProductDefined { get; }

		bool ShowExplanationLine { get; }

		bool ProductSelectionEnabled { get; set; }

		bool ExplanationIsUsed { get; set; }

		decimal StockAfterReconciliation	{ get; set; }

		decimal SelectedAdjustment { get; set; }

		string ExplanationFieldText { get; set; }

		IMvxCommand PlayButtonClickedCommand { get; }

		void Cancel();

		CompartmentSelectionMode SelectionMode { get; set; }

        /// <summary>
        /// Two settable entry fields for the adjustment, one plain and one with dual entry.
        /// </summary>
        EditableDataField StockAdjustment { get; set; }
        EditableDataFieldWithDualEntry StockAdjustmentWithDualEntry { get; set; }
        decimal Quantity { get; set; }

		bool CancelEnabled { get; }

		List<CompartmentDipReading> CompartmentDipReadings { get; }

		bool AllowCapturingCompartmentDipsViaRegister { get; }

		/// <summary>
		/// Command for one compartment; RequestDipsForAllCompartments covers all compartments at
		/// once.
		/// </summary>
		IMvxCommand ReadDipForSelectedCompartment { get; }

        void RequestDipsForAllCompartments();



    }
}

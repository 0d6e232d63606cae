/*
 * Contract for moving product between compartments. The source and the destination each have a
 * truck holder and a list of trailer holders, with tabs selected by two commands. It carries the
 * chosen source and destination compartments, product choices, adjustments, the remaining and
 * post-transfer amounts, register and confirmation flags, and a meter sequence number.
 */
using MvvmCross.Commands;
using System.Collections.Generic;
using System.ComponentModel;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// The child type is IChildViewModel, which both IDestinationProductTransferViewModel and
    /// IInventoryCompartmentsViewModel extend.
    /// </summary>
    public interface IInventoryProductTransferViewModel : IViewModel, IViewModelWithChild<IChildViewModel>, INotifyPropertyChanged
    {
        CompartmentHolder CompartmentHolderSourceTruck { get; set; }

        List<CompartmentHolder> CompartmentHolderSourceTrailers { get; set; }

        CompartmentHolder CompartmentHolderDestinationTruck { get; set; }

        List<CompartmentHolder> CompartmentHolderDestinationTrailers { get; set; }

        List<Product> Products { get; set; }

        CompartmentSelectionMode SelectionMode { get; set; }

        string MeterSequenceNumber { get; set; }

        bool ShowSlidingView { get; set; }

        bool ShowTabButtons { get; set; }

        IMvxCommand SelectSourceCommand { get; }

        IMvxCommand SelectDestinationCommand { get; }

        bool IsSourceTabSelected { get; }

        bool IsDestinationTabSelected { get; }

        bool UseConfirmation { get; }

        Compartment CompartmentTransferSource { get; set; }

        Compartment CompartmentTransferDestination { get; set; }

        /// <summary>
        /// Lower-case, unlike the other members; C# is case-sensitive, so callers must use this
        /// exact spelling.
        /// </summary>
        CompartmentInfo compartmentInfo { get; }

        bool IsLineProductTransfer { get; }

        Product SelectedProduct { get; set; }

        Product DestinationSelectionProduct { get; set; }

        /// <summary>
        /// A plain decimal, unlike the members below that are typed as CompartmentAdjustment.
        /// </summary>
        decimal SelectedAdjustment { get; set; }
        Product SelectedLineProduct { get; set; }

        CompartmentAdjustment SourceTransferAdjustment { get; set; }

        List<CompartmentAdjustment> CompartmentAdjustments { get; set; }

        bool RegisterIsUsed { get; set; }

        bool IsDestinationEditEnabled { get; set; }

        decimal RemainingAmount { get; set; }

        decimal AmountAfterTransfer { get; set; }

        /// <summary>
        /// Get-only, while SourceTransferAdjustment and CompartmentAdjustments can both be set.
        /// </summary>
        CompartmentAdjustment ExistingAdjustment { get; }

        bool CancelEnabled { get; set; }

        bool IsRegisterConfigured { get; set; }

        bool AskForMeterNumber { get; set; }
    }
}

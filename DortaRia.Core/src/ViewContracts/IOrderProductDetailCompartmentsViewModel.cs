using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using MvvmCross.Commands;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.Utils.pcControls;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewContracts
{
    /// <summary>
    /// Represents the view model for the order product detail compartments view.
    /// </summary>
    public interface IOrderProductDetailCompartmentsViewModel : IViewModel, IPlayButtonLayout, IChildViewModel
    {
        #region Compartment

        /// <summary>
        /// Gets the compartment information.
        /// </summary>
        CompartmentInfo CompartmentInfo { get; }

        /// <summary>
        /// Gets or sets the compartment holder for the truck.
        /// </summary>
        CompartmentHolder CompartmentHolderTruck { get; set; }

        /// <summary>
        /// Gets or sets the list of compartment holders.
        /// </summary>
        List<CompartmentHolder> CompartmentHolderList { get; set; }

        /// <summary>
        /// Gets or sets the list of compartment adjustments.
        /// </summary>
        List<CompartmentAdjustment> CompartmentAdjustments { get; set; }

        /// <summary>
        /// Gets or sets the selected compartment.
        /// </summary>
        Compartment SelectedCompartment { get; set; }

        /// <summary>
        /// Gets or sets the selected product.
        /// </summary>
        Data.Product SelectedProduct { get; set; }

        /// <summary>
        /// Gets the name of the selected compartment's product.
        /// </summary>
        string SelectedCompartmentProductName { get; }

        /// <summary>
        /// Gets the command to show the mix products.
        /// </summary>
        IMvxCommand ShowMixProducts { get; }

        /// <summary>
        /// Gets a value indicating whether the adjustment is editable.
        /// </summary>
        bool IsAdjustmentEditable { get; }

        /// <summary>
        /// Gets or sets the compartment selection mode.
        /// </summary>
        CompartmentSelectionMode SelectionMode { get; set; }

        /// <summary>
        /// Gets or sets the list of blend part product IDs.
        /// </summary>
        List<int> BlendPartProductIds { get; set; }

        /// <summary>
        /// Gets the work context.
        /// </summary>
        IWorkContext WorkContext { get; }

        /// <summary>
        /// Gets a value indicating whether the line flush mode is on.
        /// </summary>
        bool IsLineFlushModeOn { get; }

        /// <summary>
        /// Gets or sets the planned adjustment.
        /// </summary>
        decimal PlannedAdjustment { get; set; }

        /// <summary>
        /// Gets or sets the remaining adjustment.
        /// </summary>
        decimal RemainingAdjustment { get; set; }

        /// <summary>
        /// Gets or sets the selected adjustment.
        /// </summary>
        decimal SelectedAdjustment { get; set; }

        /// <summary>
        /// Gets the number of decimal places for the quantity.
        /// </summary>
        int QuantityDecimalPlaces { get; }

        /// <summary>
        /// Gets the list of adjustment choices.
        /// </summary>
        List<QuantityAdjustmentComboBoxItem> AdjustmentChoices { get; }

        /// <summary>
        /// Gets or sets the selected adjustment choice.
        /// </summary>
        QuantityAdjustmentComboBoxItem SelectedAdjustmentChoice { get; set; }

        /// <summary>
        /// Gets or sets the default product.
        /// </summary>
        Data.Product DefaultProduct { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Performs the line flush operation.
        /// </summary>
        /// <returns>True if the line flush operation is successful, otherwise false.</returns>
        bool DoLineFlush();

        #endregion
    }
}

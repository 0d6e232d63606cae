/*
 * Inventory view of truck and trailer compartments. It holds a product list, one truck holder plus
 * a list of holders, the selected compartment and products, and a selection mode. It offers calls
 * to transfer, refresh, add or remove a trailer, check for a pending transaction and cancel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.ViewContracts
{
    public interface IInventoryCompartmentsViewModel : IViewModel, IChildViewModel
    {

        List<Product> Products { get; set; }

        CompartmentHolder CompartmentHolderTruck { get; }
        List<CompartmentHolder> CompartmentHolderList { get; }

        Compartment SelectedCompartment { get; set; }

        /// <summary>
        /// Read-only here, unlike the settable SelectableProduct below.
        /// </summary>
        Product SelectedProduct { get; }

        Product SelectableProduct { get; set; }

        CompartmentSelectionMode SelectionMode { get; set; }

        CompartmentInfo CompartmentInfo { get; }

        /// <summary>
        /// When no argument is given, transferType is TransferType.LineFlush.
        /// </summary>
        void DoCompartmentTransfer(TransferType transferType = TransferType.LineFlush);

        void RefreshCompartmentData();

        void AddTrailer();

        void RemoveTrailer();

        bool UseCompartmentSelection { get; }

        event PropertyChangedEventHandler PropertyChanged;

        bool HasPendingTransaction();

        bool EnforcePlannedProductsForOsr { get; }

        void Cancel();
    }
}

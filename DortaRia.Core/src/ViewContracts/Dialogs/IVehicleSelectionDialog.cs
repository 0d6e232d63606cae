/*
 * Declares a vehicle selection dialog over CompartmentHolder lists. The view model is initialised
 * with the candidate list, a trailer-swap flag and an optional transfer type, and it tracks a
 * search name and the current selection. The disposable dialog returns the chosen holders from
 * ShowDialog.
 */
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using DortaRia.Core.Compartments.Data;
using DortaRia.Core.Compartments.DB;
using DortaRia.Core.DispoInfo;
using DortaRia.Core.ViewContracts.Activities;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IVehicleSelectionDialogViewModel : IDialogViewModel
    {
        String SearchName { get; set; }
        List<CompartmentHolder> CurrentlySelectedVehicles { get; set; }
        void Init(List<CompartmentHolder> list, Boolean isTrailerSwap, TransferType? transferType = null);
        Boolean IsTrailerSwap { get; set; }
        Boolean ShowMaxTrailersAddedErrorMessage();
    }

    public interface IVehicleSelectionDialog : IDisposable
    {
        List<CompartmentHolder> ShowDialog();
        void InitDialog(List<CompartmentHolder> list, Boolean isTrailerSwapVisible = false, TransferType? transferType = null);
    }
}

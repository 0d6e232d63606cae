/*
 * View model for picking a bulk plant tank from SelectableItem<object> entries.
 * InitializeBulkPlantTanks takes a product id and a flag that defaults to false, OnItemClicked
 * receives a clicked item, and SelectedBulkPlantTank and IsSelected expose the pick. CloseAction
 * is a nullable callback that can be set.
 */
using MvvmCross.Commands;
using System;
using System.Collections.ObjectModel;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IBulkPlantTankSelectionViewModel : IDialogViewModel, System.IDisposable
    {
        SelectableItem<object>? SelectedBulkPlantTank { get; set; }
        ObservableCollection<SelectableItem<object>> Collection { get; }
        void OnItemClicked(SelectableItem<object> newTank);
        bool CancelEnabled { get; set; }
        Action? CloseAction { get; set; }
        bool AllowSearch { get; set; }
        bool IsSelected { get; }
        string Message { get; set; }

        void InitializeBulkPlantTanks(int selectedProductId, bool showPreviousSelectedTank = false);
    }
}

/*
 * View model for choosing a tank from SelectableItem<object> entries. OnItemClicked takes a
 * clicked item, and SelectedTank and IsSelected expose the choice. SelectedProductId is a
 * nullable, settable id. Settable flags cover cancel, list display and search, and plus and minus
 * commands sit beside IsPresetButtonVisible.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using System.Collections.ObjectModel;
    using MvvmCross.Commands;
    using DortaRia.Core.ViewContracts.Data;

    public interface ITankSelectionDialogViewModel : IDialogViewModel, IDisposable
    {
        SelectableItem<object>? SelectedTank { get; set; }

        ObservableCollection<SelectableItem<object>> Collection { get; }

        string? Info { get; set; }

        void OnItemClicked(SelectableItem<object> newTank);

        int? SelectedProductId { get; set; }

        bool IsSelected { get; }

        bool IsPresetButtonVisible { get; }

        bool CancelEnabled { get; set; }

        bool ShowTankList { get; set; }

        Action? CloseAction { get; set; }

        IMvxCommand PlusClickedCommand { get; }

        IMvxCommand MinusClickedCommand { get; }

        bool AllowSearch { get; set; }
    }
}

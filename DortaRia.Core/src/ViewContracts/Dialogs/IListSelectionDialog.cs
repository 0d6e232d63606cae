/*
 * Generic list-selection contracts. The view model's Init and the dialog's InitDialog take the
 * same arguments, with defaultSelection -1 and infoTextBold true as defaults. The dialog returns
 * one T from ShowDialog or a List<T> from ShowDialogMultiSelect.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using System.Collections.Generic;

    public interface IListSelectionDialogViewModel<T> : IDialogViewModel
    {
        List<T> SelectedItems { get; }

        bool MultiSelect { get; set; }

        void Init(List<T> items, int defaultSelection = -1, string? noItemsText = null, string? infoText = null, bool infoTextBold = true);

        void Cancel();

        bool IsSelected { get; }
    }

    public interface IListSelectionDialog<T> : IDisposable
    {
        void InitDialog(List<T> items, int defaultSelection = -1, string? noItemsText = null, string? infoText = null, bool infoTextBold = true);

        T ShowDialog();

        List<T> ShowDialogMultiSelect();
    }
}

/*
 * Generic contracts for a selection list whose items are MultiColumnSelectableItem<T>. The
 * dialog's InitDialog, SetDialogHeaders and SetOkButtonEnabled have the counterparts Init,
 * SetHeaders and IsOkButtonEnabled on the view model. The dialog returns a single T from
 * ShowDialog or a List<T> from ShowDialogMultiSelect.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System;
    using System.Collections.Generic;
    using DortaRia.Core.ViewContracts.Data;
    using DortaRia.Core.ViewContracts.ViewModels;

    public interface IMultiColumnListSelectionDialogViewModel<T> : IDialogViewModel
    {
        List<T> SelectedItems { get; }

        /// <summary>
        /// Collection holds the wrapping items and is read-only, while SelectedItems holds the
        /// plain T values.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<MultiColumnSelectableItem<T>> Collection { get; }

        bool MultiSelect { get; set; }

        /// <summary>
        /// Defaults differ from the single-column list: infoTextBold is false here, and the cancel
        /// button and the header stay visible unless turned off.
        /// </summary>
        void Init(List<MultiColumnSelectableItem<T>> items, string title, int defaultSelection = -1, string? noItemsText = null, string? infoText = null, bool infoTextBold = false, bool cancelButtonVisible = true, bool headerVisible = true);

        void SetHeaders(string firstHeader, string lastHeader);

        void Cancel();

        bool IsSelected { get; }

        string Title { get; set; }
        string? Info { get; set; }
        bool InfoBold { get; set; }
        bool IsHeaderVisible { get; set; }

        string FirstHeader { get; set; }

        string LastHeader { get; set; }

        bool IsCancelButtonVisible { get; set; }

        bool IsOkButtonEnabled { get; set; }

        void ClearSelection();
    }

    public interface IMultiColumnListSelectionDialog<T> : IDisposable
    {
        void InitDialog(List<MultiColumnSelectableItem<T>> items, string title, int defaultSelection = -1, string? noItemsText = null, string? infoText = null, bool infoTextBold = false, bool cancelButtonVisible = true, bool headerVisible = true);

        void SetDialogHeaders(string firstHeader, string lastHeader);

        void SetOkButtonEnabled(bool isOkButtonEnabled);

        T ShowDialog();

        List<T> ShowDialogMultiSelect();
    }
}

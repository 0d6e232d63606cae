/*
 * Works like the single-column selection, except that the caller supplies the row objects. Init
 * sets IsSelected on those objects itself and adds them, so the caller's rows are changed and
 * shared with the view. Headers are set separately through SetHeaders. Single selection goes
 * through ClearSelection, which Cancel also uses, so both paths raise IsSelected.
 * IsOkButtonEnabled starts true and changes only through its setter; no selection logic here
 * updates it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Picks one row (or several with MultiSelect) from a two-column list with optional headers.
/// Cancel clears the selection, so the dialog then returns nothing.
/// </summary>
public class MultiColumnListSelectionDialogViewModel<T> : DortaRiaBaseViewModel, IMultiColumnListSelectionDialogViewModel<T>
{
    /// <summary>
    /// Starts true, so OK is usable before anything is selected unless the caller disables it.
    /// </summary>
    private bool _isOkButtonEnabled = true;

    public ObservableCollection<MultiColumnSelectableItem<T>> Collection { get; } = new ObservableCollection<MultiColumnSelectableItem<T>>();

    public bool MultiSelect { get; set; }

    public string Title { get; set; }

    public string Info { get; set; }

    public bool InfoBold { get; set; }

    public string NoItemsText { get; private set; }

    public bool IsNoItemsTextVisible => Collection.Count == 0;

    public bool IsHeaderVisible { get; set; }

    public string FirstHeader { get; set; }

    public string LastHeader { get; set; }

    public bool IsCancelButtonVisible { get; set; }

    public bool IsOkButtonEnabled
    {
        get => _isOkButtonEnabled;
        set => SetProperty(ref _isOkButtonEnabled, value);
    }

    /// <summary>
    /// Computed on every read, in collection order.
    /// </summary>
    public List<T> SelectedItems => Collection.Where(i => i.IsSelected).Select(i => i.Item).ToList();

    public bool IsSelected => Collection.Any(i => i.IsSelected);

    public IMvxCommand OnItemClickedCommand => new MvxCommand<MultiColumnSelectableItem<T>>(OnItemClicked);

    public void Init(List<MultiColumnSelectableItem<T>> items, string title, int defaultSelection = -1, string noItemsText = null,
        string infoText = null, bool infoTextBold = false, bool cancelButtonVisible = true, bool headerVisible = true)
    {
        Collection.Clear();
        for (int i = 0; i < items.Count; i++)
        {
            // Overwrites each caller row's IsSelected: a row the caller marked as selected is
            // cleared unless its index equals defaultSelection.
            items[i].IsSelected = i == defaultSelection;
            Collection.Add(items[i]);
        }

        Title = title;
        NoItemsText = noItemsText;
        Info = infoText;
        InfoBold = infoTextBold;
        IsCancelButtonVisible = cancelButtonVisible;
        IsHeaderVisible = headerVisible;
        // Needed because Title, Info and the visibility setters raise no notification.
        RaiseAllPropertiesChanged();
    }

    public void SetHeaders(string firstHeader, string lastHeader)
    {
        FirstHeader = firstHeader;
        LastHeader = lastHeader;
        RaisePropertyChanged(nameof(FirstHeader));
        RaisePropertyChanged(nameof(LastHeader));
    }

    private void OnItemClicked(MultiColumnSelectableItem<T> item)
    {
        if (item == null)
        {
            // Rows have no IsEnabled check here, so any non-null row can be clicked.
            return;
        }

        if (MultiSelect)
        {
            item.IsSelected = !item.IsSelected;
        }
        else
        {
            // Clearing first keeps exactly one row selected; ClearSelection raises IsSelected, and
            // the call below raises it again after the new row is set.
            ClearSelection();
            item.IsSelected = true;
        }

        RaisePropertyChanged(nameof(IsSelected));
    }

    public void ClearSelection()
    {
        foreach (var item in Collection)
        {
            item.IsSelected = false;
        }
        RaisePropertyChanged(nameof(IsSelected));
    }

    /// <summary>
    /// Cancel leaves SelectedItems empty, so the caller gets no rows.
    /// </summary>
    public void Cancel() => ClearSelection();
}

/*
 * Wraps each item in a SelectableItem that holds its index and ToString text, and keeps the
 * selection state on those wrappers. Init replaces the contents and raises every property.
 * OnItemClickedCommand toggles an item in multi-select mode; otherwise it makes the clicked item
 * the only one selected. SelectedItems and IsSelected are computed from the wrappers each time
 * they are read, so they always reflect the latest clicks.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.Commands;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Picks one item (or several with MultiSelect) from a list; each item shows its ToString text.
/// Cancel clears the selection, so the dialog then returns nothing.
/// </summary>
public class ListSelectionDialogViewModel<T> : DortaRiaBaseViewModel, IListSelectionDialogViewModel<T>
{
    public ObservableCollection<SelectableItem<T>> Collection { get; } = new ObservableCollection<SelectableItem<T>>();

    public bool MultiSelect { get; set; }

    public string NoItemsText { get; private set; }

    public bool IsNoItemsTextVisible => Collection.Count == 0;

    public string Info { get; private set; }

    public bool InfoBold { get; private set; }

    public bool IsInfoVisible => !string.IsNullOrEmpty(Info);

    /// <summary>
    /// Built fresh on every read, in list order rather than in click order.
    /// </summary>
    public List<T> SelectedItems => Collection.Where(i => i.IsSelected).Select(i => i.Item).ToList();

    public bool IsSelected => Collection.Any(i => i.IsSelected);

    public IMvxCommand OnItemClickedCommand => new MvxCommand<SelectableItem<T>>(OnItemClicked);

    public void Init(List<T> items, int defaultSelection = -1, string noItemsText = null, string infoText = null, bool infoTextBold = true)
    {
        Collection.Clear();
        // A defaultSelection of -1, or any index outside the list, leaves every item unselected.
        for (int i = 0; i < items.Count; i++)
        {
            Collection.Add(new SelectableItem<T>
            {
                Item = items[i],
                Name = items[i]?.ToString(),
                Number = i,
                IsEnabled = true,
                IsSelected = i == defaultSelection
            });
        }

        NoItemsText = noItemsText;
        Info = infoText;
        InfoBold = infoTextBold;
        // Needed because NoItemsText, Info and InfoBold have setters that raise no notification.
        RaiseAllPropertiesChanged();
    }

    private void OnItemClicked(SelectableItem<T> item)
    {
        // Init marks every item as enabled, so only an item whose IsEnabled is changed later is
        // skipped here.
        if (item == null || !item.IsEnabled)
        {
            return;
        }

        if (MultiSelect)
        {
            item.IsSelected = !item.IsSelected;
        }
        else
        {
            // In single mode the other items are cleared first. Clicking the item that is already
            // selected keeps it selected.
            foreach (var other in Collection.Where(i => i != item))
            {
                other.IsSelected = false;
            }
            item.IsSelected = true;
        }

        RaisePropertyChanged(nameof(IsSelected));
    }

    public void Cancel()
    {
        // Clearing every wrapper makes SelectedItems empty, which is how the caller tells that the
        // dialog was cancelled.
        foreach (var item in Collection)
        {
            item.IsSelected = false;
        }
        RaisePropertyChanged(nameof(IsSelected));
    }
}

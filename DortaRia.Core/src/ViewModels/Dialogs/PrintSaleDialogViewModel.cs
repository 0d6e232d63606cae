/*
 * The constructor builds three fixed entries and selects the first one. SelectedDocumentType
 * tracks the selected entry. OnItemClicked deselects that entry, selects the clicked one and
 * stores it. No method here deselects without selecting another entry, so IsSelected stays true
 * after construction.
 */
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.Commands;
using Dortaria.TextMessage;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Chooses the document a sale is printed as: cash sale, delivery note or invoice. The first entry
/// is preselected, so the dialog always returns a document type.
/// </summary>
public class PrintSaleDialogViewModel : DortaRiaBaseViewModel, IPrintSaleDialogViewModel
{
    public ObservableCollection<SelectableItem<object>> Collection { get; }

    public SelectableItem<object> SelectedDocumentType { get; set; }

    public bool IsSelected => SelectedDocumentType?.IsSelected == true;

    public IMvxCommand OnItemClickedCommand => new MvxCommand<SelectableItem<object>>(OnItemClicked);

    public PrintSaleDialogViewModel()
    {
        Collection = new ObservableCollection<SelectableItem<object>>
        {
            CreateItem(BelegTyp.Barverkauf, TextMsgNg.PrintSale_Cash),
            CreateItem(BelegTyp.Lieferschein, TextMsgNg.PrintSale_DeliveryNote),
            CreateItem(BelegTyp.Rechnung, TextMsgNg.PrintSale_Invoice)
        };
        // The selection is set on both the property and the item, because IsSelected reads the
        // item's flag.
        SelectedDocumentType = Collection.First();
        SelectedDocumentType.IsSelected = true;
    }

    private static SelectableItem<object> CreateItem(BelegTyp type, string name) =>
        new SelectableItem<object> { Item = type, Name = name, Number = (int)type, IsEnabled = true };

    private void OnItemClicked(SelectableItem<object> item)
    {
        // SelectedDocumentType has a public setter, so it may be null when a click arrives.
        if (SelectedDocumentType != null)
        {
            SelectedDocumentType.IsSelected = false;
        }
        item.IsSelected = true;
        SelectedDocumentType = item;
        RaisePropertyChanged(nameof(IsSelected));
    }
}

/*
 * Base view model for dialogs built from an observable list of EditableDataField items, with an
 * optional info text and title; the flush, preset and payment view models extend it.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System.Collections.ObjectModel;
    using DortaRia.Core.ViewContracts.Data.EditableDataFields;

    public interface IEditableFieldListDialogViewModel : IDialogViewModel
    {
        ObservableCollection<EditableDataField> DataFields { get; set; }
        string? Info { get; set; }
        string? DialogTitle { get; set; }
    }
}

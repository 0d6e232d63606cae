/*
 * Extends the editable-field list view model with a nullable Quantity, a read-only IsOkEnabled
 * flag and the same InitDialog the dialog declares.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using MvvmCross.Commands;
    using DortaRia.Core.ViewContracts.Data.EditableDataFields;
    using DortaRia.Core.Work;

    public interface IPresetDialogViewModel : IEditableFieldListDialogViewModel
    {
        decimal? Quantity { get; set; }
        bool IsOkEnabled { get; }

        void InitDialog(Article product, decimal? presetQuantity);
    }
}

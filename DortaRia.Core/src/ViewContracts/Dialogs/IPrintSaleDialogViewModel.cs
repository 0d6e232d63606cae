/*
 * View model with a nullable, settable SelectedDocumentType wrapped in SelectableItem<object> and
 * a read-only IsSelected flag, while the dialog itself returns a BelegTyp.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using MvvmCross.Commands;
    using MvvmCross.Messenger;
    using MvvmCross.ViewModels;
    using DortaRia.Core.Data;
    using DortaRia.Core.FVDB.DBEnum;
    using DortaRia.Core.ViewContracts.Data;
    using DortaRia.Core.ViewContracts.ViewModels;

    public interface IPrintSaleDialogViewModel : IDialogViewModel
    {
        SelectableItem<object>? SelectedDocumentType { get; set; }

        bool IsSelected { get; }
    }
}

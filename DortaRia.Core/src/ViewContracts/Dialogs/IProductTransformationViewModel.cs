/*
 * View model whose ReplacedArticle can be set but not read through this interface. It also has an
 * observable list of UmwandelArtikel, a nullable SelectedArticle and Cancel.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using System.Collections.ObjectModel;
    using MvvmCross.Commands;
    using MvvmCross.Messenger;
    using MvvmCross.ViewModels;
    using DortaRia.Core.ViewContracts.ViewModels;
    using DortaRia.Core.Work;

    public interface IProductTransformationViewModel : IDialogViewModel
    {
        Article? ReplacedArticle { set; }

        UmwandelArtikel? SelectedArticle { get; }

        ObservableCollection<UmwandelArtikel> Articles { get; set; }

        void Cancel();
    }
}

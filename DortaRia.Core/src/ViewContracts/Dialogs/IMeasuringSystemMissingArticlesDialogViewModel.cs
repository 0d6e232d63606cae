/*
 * View model holding ArticleCheckItem entries in an observable collection, while the dialog's Init
 * receives ArticleCheck results, a different type.
 */
using MvvmCross.Commands;
using System.Collections.ObjectModel;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Messsystem;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IMeasuringSystemMissingArticlesDialogViewModel : IDialogViewModel
    {
        ObservableCollection<ArticleCheckItem> CheckResults { get; set; }
    }
}

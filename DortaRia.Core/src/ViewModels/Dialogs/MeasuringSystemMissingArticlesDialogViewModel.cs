using System.Collections.ObjectModel;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Result of the article check against a register: one line per article, with what is wrong.
/// </summary>
public class MeasuringSystemMissingArticlesDialogViewModel : DortaRiaBaseViewModel, IMeasuringSystemMissingArticlesDialogViewModel
{
    private ObservableCollection<ArticleCheckItem> _checkResults = new ObservableCollection<ArticleCheckItem>();

    public ObservableCollection<ArticleCheckItem> CheckResults
    {
        get => _checkResults;
        set => SetProperty(ref _checkResults, value);
    }
}

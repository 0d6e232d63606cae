/*
 * Setting ReplacedArticle loads the transformation targets for that article's ID into a new
 * Articles collection and notifies the view of Articles and the name. ArticleSelectedCommand
 * stores the chosen target. SelectedArticle is null until a target is chosen and after Cancel,
 * which is how a caller tells that nothing was chosen.
 */
using System.Collections.ObjectModel;
using MvvmCross.Commands;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Offers the products the replaced article may be transformed into (tArtikelUmwandlung). Cancel
/// leaves no selection.
/// </summary>
public class ProductTransformationViewModel : DortaRiaBaseViewModel, IProductTransformationViewModel
{
    private Article _replacedArticle;
    /// <summary>
    /// UmwandelArtikel is a value type, so the nullable form is what marks no selection.
    /// </summary>
    private UmwandelArtikel? _selectedArticle;

    public Article ReplacedArticle
    {
        // The value must not be null, since its ID selects the targets.
        set
        {
            _replacedArticle = value;
            // The collection is replaced rather than refilled, so the view must be told that
            // Articles changed.
            Articles = new ObservableCollection<UmwandelArtikel>(new ArtikelDB().GetUmwandelArtikel(value.ID));
            RaisePropertyChanged(nameof(Articles));
            RaisePropertyChanged(nameof(ReplacedArticleName));
        }
    }

    public string ReplacedArticleName => _replacedArticle?.Bezeichnung;

    public UmwandelArtikel? SelectedArticle => _selectedArticle;

    public ObservableCollection<UmwandelArtikel> Articles { get; set; } = new ObservableCollection<UmwandelArtikel>();

    public IMvxCommand<UmwandelArtikel> ArticleSelectedCommand => new MvxCommand<UmwandelArtikel>(article =>
    {
        _selectedArticle = article;
        RaisePropertyChanged(nameof(SelectedArticle));
    });

    public void Cancel()
    {
        // A caller reading SelectedArticle after Cancel gets null even if a target was clicked
        // before.
        _selectedArticle = null;
    }
}

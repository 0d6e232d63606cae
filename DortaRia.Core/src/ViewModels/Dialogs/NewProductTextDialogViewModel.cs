using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs;

/// <summary>
/// Edits the free text of a text line of the current sale. SaveText writes the text to that line
/// of the temporary sale; in automatic mode the order supplies the text and it is stored at once.
/// </summary>
public class NewProductTextDialogViewModel : DortaRiaBaseViewModel, INewProductTextDialogViewModel
{
    private string _dialogText;
    private string _textArticleNr;
    private int _pos;

    public string DialogText
    {
        get => _dialogText;
        set => SetProperty(ref _dialogText, value);
    }

    public void SetTextField(string newEditTextArtNr, int newTempverkPos, bool newAutomaticTurnOff)
    {
        _textArticleNr = newEditTextArtNr;
        _pos = newTempverkPos;
    }

    public void AutomaticMode(string newText, int bestellInfoPos)
    {
        DialogText = newText;
        _pos = bestellInfoPos;
        SaveText();
    }

    public void SaveText()
    {
        UI.Resolve<IWorkContext>().TempVerkauf.SetText(_pos, _textArticleNr, DialogText);
    }
}

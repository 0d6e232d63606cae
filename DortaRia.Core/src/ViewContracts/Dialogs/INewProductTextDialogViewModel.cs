/*
 * View model holding a nullable dialog text, with SetTextField and AutomaticMode taking an article
 * number or text with a position and a flag, plus SaveText.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using MvvmCross.Messenger;
using DortaRia.Core.FVDB.Artikel;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.ViewContracts.ViewModels;

namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface INewProductTextDialogViewModel : IDialogViewModel
    {
        string? DialogText { get; set; }

        void SetTextField(string newEditTextArtNr, int newTempverkPos, bool newAutomaticTurnOff);
        void AutomaticMode(string newText, int bestellInfoPos);
        void SaveText();
    }
}

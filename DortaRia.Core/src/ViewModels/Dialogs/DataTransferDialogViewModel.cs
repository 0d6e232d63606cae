/*
 * Exposes a title and a status message for a data transfer dialog, starting from fixed texts. Each
 * setter stores the value directly but raises the change notification through UI.RunOnUiThread.
 * This lets the properties be updated from a background thread while bound views refresh on the UI
 * thread.
 */
using Dortaria.TextMessage;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.ViewModels.Dialogs
{
    public class DataTransferDialogViewModel : DortaRiaBaseViewModel, IDataTransferDialogViewModel
    {
        #region Properties

        private string _title = TextMsgNg.DataTransfer_dialog_title;
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                UI.RunOnUiThread(() => RaisePropertyChanged(() => Title));
            }
        }

        private string _message = TextMsgNg.FSenden_laStatusInfo;
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                UI.RunOnUiThread(() => RaisePropertyChanged(() => Message));
            }
        }

        #endregion
    }
}

using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using DortaRia.Core.FVDB.ShortMessages;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.MvxMessages;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Writes a new message to the office. Sending stores it as an outgoing message of the current
    /// driver and session, hands it to the data transfer and closes the screen. A message needs a
    /// text; the heading may stay empty.
    /// </summary>
    public class MessageSendViewModel : DortaRiaBaseViewModel, IMessageSendViewModel
    {
        private string _messageHeading;
        private string _messageContent;

        public string MessageHeading
        {
            get => _messageHeading;
            set => SetProperty(ref _messageHeading, value);
        }

        public string MessageContent
        {
            get => _messageContent;
            set
            {
                SetProperty(ref _messageContent, value);
                RaisePropertyChanged(nameof(IsSendEnabled));
            }
        }

        public bool IsSendEnabled => !string.IsNullOrWhiteSpace(_messageContent);

        public IMvxCommand ClickSendCommand => new MvxCommandWithWaitDialog(() => Send(), () => IsSendEnabled);

        /// <summary>
        /// Returns the id of the stored message (messages written on the device have negative
        /// ids), or 0 when there was nothing to send.
        /// </summary>
        public int Send()
        {
            if (!IsSendEnabled)
            {
                return 0;
            }

            var workContext = UI.Resolve<IWorkContext>();
            int id = new ShortMessageDB().SendShortMessage(_messageHeading?.Trim() ?? string.Empty, _messageContent.Trim());
            workContext.DB.LiveDataSender?.DataHasChanged();
            workContext.DB.LiveDataSender?.SendDataIfAvailable();
            if (UI.TryResolve(out IMvxMessenger messenger))
            {
                messenger.Publish(new RefreshShortMessages(this));
            }
            Dispose();
            return id;
        }
    }
}

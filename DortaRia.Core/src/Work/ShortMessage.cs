using System.ComponentModel;
using System.Runtime.CompilerServices;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using MvvmCross.Commands;

namespace DortaRia.Core.Work
{
    /// <summary>
    /// A short message (tShortMessage) from the dispatcher to the driver or from the driver to the
    /// dispatcher. An incoming one counts as read once it was opened; while it has answer options
    /// and no answer it waits for a response.
    /// </summary>
    public class ShortMessage : INotifyPropertyChanged, ICloseableWithUndoOption
    {
        private bool _closePending;
        private bool _read;
        private ShortMessageState _state;

        public int ID { get; set; }
        public string Heading { get; set; }
        public string Text { get; set; }
        public DateTime SendDate { get; set; }
        public DateTime? ReplyDate { get; set; }
        public string ReplyText { get; set; }
        public ShortMessageDirection Direction { get; set; }

        public bool Read
        {
            get => _read;
            set { _read = value; RaisePropertyChanged(); }
        }

        public ShortMessageState State
        {
            get => _state;
            set { _state = value; RaisePropertyChanged(); }
        }

        public bool ClosePending
        {
            get => _closePending;
            set { _closePending = value; RaisePropertyChanged(); }
        }

        /// <summary>Takes back a pending archiving.</summary>
        public Action<ShortMessage> UndoCloseAction { get; set; }

        public IMvxCommand UndoCloseCommand => new MvxCommand(() => UndoCloseAction?.Invoke(this));

        /// <summary>Opens the message in the read dialog, waiting for it off the UI thread.</summary>
        public IMvxCommand ReadMessageCommand => new MvxCommand(() =>
        {
            UI.Resolve<IWorkContext>().ViewParameters[ViewParameter.MessageToRead] = this;
            System.Threading.Tasks.Task.Run(() =>
            {
                using (var dialog = UI.Resolve<IMessageReadDialog>())
                    dialog.ShowDialog();
            });
        });

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}

/*
 * The constructor takes the message from the view parameters. Setting Message loads its options;
 * for an unread incoming message it also marks it read in the database and in memory and publishes
 * a refresh. Button texts and visibility derive from the options and from whether an answer is
 * awaited, and the toggle switches between option and text answer. Both buttons go through Answer,
 * which saves only when an answer is awaited and enabled. It then closes the dialog through
 * CloseDialog or disposes the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Dortaria.TextMessage;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.FVDB.ShortMessages;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewContracts.MvxMessages;
using DortaRia.Core.Work;

namespace DortaRia.Core.ViewModels
{
    /// <summary>
    /// Shows one short message (screen or dialog). Opening an unread incoming message marks it read.
    /// A message waiting for a response is answered with one of its options (the two buttons) or,
    /// where allowed, with a typed text; the answer is stored for sending and the view closes.
    /// </summary>
    public class MessageReadViewModel : DortaRiaBaseViewModel, IMessageReadViewModel, IMessageReadDialogViewModel
    {
        private readonly IWorkContext _workContext;
        private ShortMessage _message;
        /// <summary>
        /// Each option's id and text; index 0 backs button 1, index 1 button 2.
        /// </summary>
        private List<(int Id, string Text)> _options = new List<(int Id, string Text)>();
        private bool _isTextAnswerSelected;
        private string _answerText;

        public MessageReadViewModel()
        {
            // Without an initialised work context no message is loaded and Message stays null.
            if (!UI.IsWorkContextInitialized(out _workContext))
            {
                return;
            }

            if (_workContext.ViewParameters.TryGetValue(ViewParameter.MessageToRead, out var message))
            {
                Message = (ShortMessage)message;
            }
        }

        public ShortMessage Message
        {
            get => _message;
            set
            {
                _message = value;
                if (_message != null)
                {
                    var db = new ShortMessageDB();
                    _options = db.GetShortMessageOptions(_message.ID);
                    // The in-memory flag is set too, so setting the same object again does not
                    // write again.
                    if (!_message.Read && _message.Direction == ShortMessageDirection.Incoming)
                    {
                        db.SetShortMessageRead(_message.ID);
                        _message.Read = true;
                        PublishRefresh();
                    }
                }
                // Raised for null as well, so every derived property is read again.
                RaiseAllPropertiesChanged();
            }
        }

        private bool NeedsAnswer => _message?.Direction == ShortMessageDirection.Incoming && _message.State == ShortMessageState.WaitingForResponse;

        /// <summary>
        /// Without options, button 1 is a plain OK.
        /// </summary>
        public string Button1Text => _options.Count > 0 ? _options[0].Text : TextMsgNg.MessageBoxDialog_Ok;

        public string Button2Text => _options.Count > 1 ? _options[1].Text : null;

        /// <summary>
        /// Hidden while a text answer is selected, so the text goes with button 1's option.
        /// </summary>
        public bool IsButton2Visible => NeedsAnswer && !_isTextAnswerSelected && _options.Count > 1;

        /// <summary>
        /// A text answer needs both an awaited answer and the setting that allows it.
        /// </summary>
        public bool IsTextAnswerVisible => NeedsAnswer && _workContext.DB.svz.GetBool(SvzValues.AllowShortMessageTextAnswer);

        public bool IsTextAnswerSelected => _isTextAnswerSelected;

        public string AnswerText
        {
            get => _answerText;
            set
            {
                _answerText = value;
                RaisePropertyChanged(nameof(AnswerText));
                RaisePropertyChanged(nameof(IsButtonEnabled));
            }
        }

        /// <summary>
        /// Disabled only while a text answer is selected and blank, e.g. "  ".
        /// </summary>
        public bool IsButtonEnabled => !_isTextAnswerSelected || !string.IsNullOrWhiteSpace(_answerText);

        /// <summary>
        /// A new command on each read; both buttons lead to Answer with their option index.
        /// </summary>
        public IMvxCommand ClickBt1Command => new MvxCommand(() => Answer(0));

        public IMvxCommand ClickBt2Command => new MvxCommand(() => Answer(1));

        public IMvxCommand ToggleTextAnswerCommand => new MvxCommand(() =>
        {
            _isTextAnswerSelected = !_isTextAnswerSelected;
            RaisePropertyChanged(nameof(IsTextAnswerSelected));
            RaisePropertyChanged(nameof(IsButtonEnabled));
            RaisePropertyChanged(nameof(IsButton2Visible));
        });

        public Action CloseDialog { get; set; }

        /// <summary>
        /// A message that needs no answer is only closed. A text answer goes with the first option,
        /// if the message has options at all.
        /// </summary>
        private void Answer(int optionIndex)
        {
            if (NeedsAnswer && IsButtonEnabled)
            {
                // An index past the options saves result id 0, e.g. a text answer to a message
                // with no options.
                int resultId = optionIndex < _options.Count ? _options[optionIndex].Id : 0;
                // IsButtonEnabled above ensures the selected text is not blank, so it is non-null
                // here.
                string replyText = _isTextAnswerSelected ? _answerText.Trim() : null;
                new ShortMessageDB().SaveShortMessageAnswer(_message.ID, resultId, replyText);
                // The in-memory state follows, so NeedsAnswer is false for this object afterwards.
                _message.State = ShortMessageState.Read;
                _workContext.DB.LiveDataSender?.DataHasChanged();
                PublishRefresh();
            }

            Close();
        }

        private void PublishRefresh()
        {
            // Without a resolvable messenger no refresh is published.
            if (UI.TryResolve(out IMvxMessenger messenger))
            {
                messenger.Publish(new RefreshShortMessages(this));
            }
        }

        private void Close()
        {
            // As a dialog, the host's action closes it; otherwise the view model disposes itself.
            if (CloseDialog != null)
            {
                CloseDialog();
            }
            else
            {
                Dispose();
            }
        }
    }
}

/*
 * Shows a message box through the platform dialog and returns the button the user chose, or a
 * computed default when no answer can be waited for. Numbered messages are read from
 * tMessageMobile by LoadMessage and then go through the same ShowMsg path. DefaultResult supplies
 * the answer whenever the dialog is missing or cannot block. Every path returns a DialogResult and
 * none of them throws for a missing platform.
 */
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Message;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.ViewContracts.Dialogs;

namespace DortaRia.Core.Forms
{
    /// <summary>
    /// Message boxes through the platform's IMessageBoxDialog; blocks the calling (non-UI) thread
    /// until answered. Numbered messages take title, text and buttons from tMessageMobile.
    /// </summary>
    public static class FVMsgBox
    {
        /// <summary>
        /// There are three outcomes. With no resolvable dialog the message is only logged. On the
        /// UI thread a fragment dialog is shown without waiting. Everywhere else the call blocks in
        /// ShowDialog until answered. The first two return the default button's result.
        /// </summary>
        public static DialogResult ShowMsg(string message, string title = null,
            MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            if (!UI.TryResolve(out IMessageBoxDialog dialog))
            {
                // No platform to ask: the message is logged and the default button answers.
                Log.Trace($"FVMsgBox without dialog: {title}: {message}");
                return DefaultResult(buttons, defaultButton);
            }

            // A dialog that is not an IDialogFragmentBase goes on to the blocking path below, even
            // on the UI thread.
            if (UI.CurrentThreadIsUiThread() && dialog is IDialogFragmentBase shown)
            {
                // Waiting on the UI thread would deadlock: the message is shown and the default button answers.
                dialog.SetContent(title, message, buttons);
                shown.ShowDialogNonBlocking();
                return DefaultResult(buttons, defaultButton);
            }

            // The using disposes the dialog once ShowDialog has returned the user's answer.
            using (dialog)
            {
                dialog.SetContent(title, message, buttons);
                return dialog.ShowDialog();
            }
        }

        /// <summary>
        /// The status bar shows the same text as the box. A null status bar is skipped.
        /// </summary>
        public static DialogResult ShowMsg(IStatusBarNotify statusBar, MessageID messageId)
        {
            var message = LoadMessage(messageId);
            statusBar?.SetStatusText(message.Text);
            return ShowMsg(message.Text, message.Title, message.Buttons, message.DefaultButton);
        }

        /// <summary>
        /// Yields the message id's name when the row or the database cannot be read.
        /// </summary>
        public static string GetMessageText(MessageID messageId) => LoadMessage(messageId).Text;

        /// <summary>
        /// Reads only the first matching row. Null columns fall back per field: no title, the id's
        /// name as text, OK, Button1. The full fallback at the end covers a missing work context,
        /// no row and any exception, which is logged.
        /// </summary>
        private static (string Title, string Text, MessageBoxButtons Buttons, MessageBoxDefaultButton DefaultButton) LoadMessage(MessageID messageId)
        {
            if (UI.IsWorkContextInitialized(out var wc))
            {
                try
                {
                    using (var select = new SQLSelect(wc.DB.getDBConnection()))
                    {
                        select.SELECT(tMessageMobile.title, tMessageMobile.text, tMessageMobile.button, tMessageMobile.defaultBt);
                        select.WHERE().EQUAL(tMessageMobile.id, (int)messageId);
                        using (var reader = select.Do())
                        {
                            if (reader.Read())
                                return (reader.GetString(tMessageMobile.title, null),
                                    reader.GetString(tMessageMobile.text, messageId.ToString()),
                                    (MessageBoxButtons)reader.GetInt32(tMessageMobile.button, (int)MessageBoxButtons.OK),
                                    (MessageBoxDefaultButton)reader.GetInt32(tMessageMobile.defaultBt, (int)MessageBoxDefaultButton.Button1));
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Error(e, "FVMsgBox: message " + messageId + " could not be read");
                }
            }
            // The same values the reader defaults give, so a missing row and a row of nulls look
            // alike to callers.
            return (null, messageId.ToString(), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Lists each button set's results in button order and picks the default button's index. A
        /// buttons value missing from the dictionary makes the indexer throw KeyNotFoundException.
        /// </summary>
        private static DialogResult DefaultResult(MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            var results = new Dictionary<MessageBoxButtons, DialogResult[]>
            {
                { MessageBoxButtons.OK, new[] { DialogResult.OK } },
                { MessageBoxButtons.OKCancel, new[] { DialogResult.OK, DialogResult.Cancel } },
                { MessageBoxButtons.AbortRetryIgnore, new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore } },
                { MessageBoxButtons.YesNoCancel, new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel } },
                { MessageBoxButtons.YesNo, new[] { DialogResult.Yes, DialogResult.No } },
                { MessageBoxButtons.RetryCancel, new[] { DialogResult.Retry, DialogResult.Cancel } },
            }[buttons];
            // Dividing by 256 turns the default button into an index, which is clamped to the last
            // button. Example: YesNo with a value of 512 gives index 2, clamped to 1, so the
            // result is No.
            return results[Math.Min((int)defaultButton / 256, results.Length - 1)];
        }
    }
}

/*
 * Dialog fragment that returns a DialogResult; SetContent takes a title, a message,
 * MessageBoxButtons and two optional button captions that default to null.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    using DortaRia.Core.Forms;

    public interface IMessageBoxDialog : IDialogFragmentBase<DialogResult>
    {
        void SetContent(string title, string message, MessageBoxButtons buttons, string? button1Text = null, string? button2Text = null);
    }
}

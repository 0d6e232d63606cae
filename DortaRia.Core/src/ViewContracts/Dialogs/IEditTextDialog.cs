/*
 * Disposable dialog: Initialize takes a title, a start value, an optional length limit and a
 * mandatory flag, and ShowDialog returns a string or null.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    public interface IEditTextDialog : System.IDisposable
    {
        void Initialize(string title, string? startValue = null, int? maxLength = null, bool isMandatory = false, string? validationMessage = null);
        string? ShowDialog();
    }
}

/*
 * Button or outcome that closed a dialog; None is the default value 0.
 */
namespace DortaRia.Core.ViewContracts.Dialogs
{
    public enum DialogResult
    {
        None,
        OK,
        Cancel,
        Abort,
        Retry,
        Ignore,
        Yes,
        No
    }
}

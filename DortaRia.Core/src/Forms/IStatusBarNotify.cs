/*
 * Declares a single-method contract that receives a text for a status bar.
 */
namespace DortaRia.Core.Forms
{
    public interface IStatusBarNotify
    {
        void SetStatusText(string text);
    }
}

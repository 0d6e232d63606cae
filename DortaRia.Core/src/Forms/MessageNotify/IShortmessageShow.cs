/*
 * Declares a contract to show short messages and to signal that new ones are available.
 */
namespace DortaRia.Core.Forms.MessageNotify
{
    public interface IShortmessageShow
    {
        void ShowMessages();

        void NewMessagesAvailable();
    }
}

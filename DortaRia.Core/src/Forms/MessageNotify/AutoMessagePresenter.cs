/*
 * Polls for unread short messages on a timer while started. When messages exist it hands the
 * display to the UI thread, and otherwise it clears the app's unread flag.
 */
using DortaRia.Core.FVDB.ShortMessages;

namespace DortaRia.Core.Forms.MessageNotify
{
    /// <summary>
    /// While started, looks every few seconds for unread short messages and announces them
    /// through the registered IShortmessageShow.
    /// </summary>
    public class AutoMessagePresenter : IDisposable
    {
        private static readonly TimeSpan Interval = TimeSpan.FromSeconds(15);
        private readonly Timer _timer;
        private bool _disposed;

        public AutoMessagePresenter()
        {
            // Both times are infinite, so the timer stays idle until Start.
            _timer = new Timer(_ => PresentNewMessages(), null, Timeout.Infinite, Timeout.Infinite);
        }

        public void Start()
        {
            // The first check runs at once and then every 15 seconds. Calling Start again restarts
            // that schedule.
            if (!_disposed)
                _timer.Change(TimeSpan.Zero, Interval);
        }

        public void Stop()
        {
            if (!_disposed)
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public void Dispose()
        {
            // Once the flag is set, Start and Stop no longer touch the disposed timer, since
            // Change on it would throw.
            _disposed = true;
            _timer.Dispose();
        }

        /// <summary>
        /// Runs on a thread-pool thread, so both UI changes are posted with RunOnUiThread. With no
        /// IShortmessageShow registered, found messages are not announced.
        /// </summary>
        private static void PresentNewMessages()
        {
            if (!UI.IsWorkContextInitialized())
                return;
            if (new ShortMessageDB().ShortMessageExists())
                UI.RunOnUiThread(() => FvRegistry.Resolve<IShortmessageShow>()?.NewMessagesAvailable());
            else if (UI.TryResolve(out ViewContracts.ViewableAppStates appStates))
                UI.RunOnUiThread(() => appStates.UnreadMessagesAvailable = false);
        }
    }
}

using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace DortaRia.Droid.Utils
{
    /// <summary>
    /// Passes each non-blank clipboard text to a callback, then clears the clipboard.
    /// </summary>
    public class ClipboardListener
    {
        private ClipboardManager _cm;
        private Action<string> _processClipboardText;

        public ClipboardListener(Action<string> processClipboardText)
        {
            _cm = (ClipboardManager)Application.Context.GetSystemService(Context.ClipboardService);
            _processClipboardText = processClipboardText;
        }

        public void StartListening()
        {
            // Removing first keeps repeated StartListening calls from subscribing twice.
            _cm.PrimaryClipChanged -= OnPrimaryClipChanged;
            _cm.PrimaryClipChanged += OnPrimaryClipChanged;
        }

        public void StopListening()
        {
            _cm.PrimaryClipChanged -= OnPrimaryClipChanged;
        }

        void OnPrimaryClipChanged(object sender, EventArgs args)
        {
            var cm = sender as ClipboardManager;
            var item = cm?.PrimaryClip?.GetItemAt(0);

            if (!string.IsNullOrWhiteSpace(item?.Text))
            {
                // Clearing makes the clipboard text be handled once; setting PrimaryClip also
                // raises the changed event, but the empty text is then ignored.
                cm.PrimaryClip = ClipData.NewPlainText("", "");

                // The callback runs on a thread-pool thread, not the UI thread.
                Task.Run(()=> {
                    _processClipboardText(item.Text);
                });
            }
        }
    }
}

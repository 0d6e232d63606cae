/*
 * Forwards every received broadcast, with its context and intent, to the callback passed at
 * construction, so callers can handle broadcasts without writing a receiver subclass.
 */
using System;
using Android.Content;

namespace DortaRia.Droid.ViewHelpers
{
    public class FlexibleBroadcastReceiver : BroadcastReceiver
    {
        public const string ACTION_DORTARIA_CLOSE_LOGIN = "dortaria.closelogin";

        private readonly Action<Context, Intent> _onReceiveAction;

        public FlexibleBroadcastReceiver(Action<Context, Intent> onReceiveAction)
        {
            _onReceiveAction = onReceiveAction;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            _onReceiveAction(context, intent);
        }
    }
}

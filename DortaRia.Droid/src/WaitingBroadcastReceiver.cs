/*
 * Converts any broadcast it receives into a signal that releases a thread waiting on WaitLock.
 */
using System.Threading;
using Android.Content;

namespace DortaRia.Droid
{
    public class WaitingBroadcastReceiver: BroadcastReceiver
    {
        public AutoResetEvent WaitLock = new AutoResetEvent (false);

        public override void OnReceive (Context context, Intent intent)
        {
            // AutoResetEvent releases one waiting thread and then resets, so each broadcast
            // releases at most one waiter.
            WaitLock.Set ();
        }
    }
}

using Android.Content;
using Android.OS;

namespace DortaRia.Mobile.Ppcc.Droid.Extensions
{
	public static class ContextExtensions
	{
		/// <summary>
		/// Registers a receiver with the export flags, which Android 13 (API 33) and later require;
		/// older versions take the receiver and filter alone.
		/// </summary>
		public static Intent RegisterBroadcastReceiver(this Context context, BroadcastReceiver receiver, IntentFilter filter, ReceiverFlags flags)
		{
			if (Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu)
			{
				return context.RegisterReceiver(receiver, filter, flags);
			}

			return context.RegisterReceiver(receiver, filter);
		}
	}
}

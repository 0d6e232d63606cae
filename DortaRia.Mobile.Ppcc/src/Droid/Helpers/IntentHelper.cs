using Android.App;
using Android.Content;

namespace DortaRia.Mobile.Ppcc.Droid.Helpers
{
	/// <summary>
	/// Builds the app's broadcast intents. Each is bound to the app's own package, so the broadcast
	/// reaches the app's receivers and no other app's.
	/// </summary>
	public static class IntentHelper
	{
		public static Intent CreateWithPackage(string action)
		{
			var intent = new Intent(action);
			intent.SetPackage(Application.Context.PackageName);
			return intent;
		}
	}
}

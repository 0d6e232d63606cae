// Stands in for Xamarin.Essentials' Android-only Platform class (not in the package's netstandard assembly).
using Android.Content.PM;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        /// <summary>
        /// Completes Essentials permission requests awaiting this result. The app makes none through
        /// Essentials (it asks the activity directly), so nothing is waiting here.
        /// </summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}

// Stands in for Xamarin.Essentials' Android-only Platform class (not in the package's netstandard assembly) and its
// Vibration, which throws in that assembly: the device's vibrator writes the vibration to the device output.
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

    public static class Vibration
    {
        public static void Vibrate() => Vibrate(500);
        public static void Vibrate(double duration) => Android.App.AppHost.Print($"[vibrate] {duration:0} ms");
        public static void Vibrate(System.TimeSpan duration) => Vibrate(duration.TotalMilliseconds);
        public static void Cancel() { }
    }
}

using Android.App;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.AppCompat.App;

namespace DortaRia.Droid.Utils
{
    //reference http://stackoverflow.com/questions/29634029/android-dialog-padding-and-background
    public static class DialogResizeHelper
    {
        /// <summary>
        /// A padding left at 0 keeps the decor view's current padding, so an explicit zero inset
        /// cannot be set.
        /// </summary>
        public static void SetPadding(this Dialog dialog, float leftPadding = 0f, float topPadding = 0f, float rightPadding = 0f, float bottomPadding = 0f)
        {
            leftPadding = leftPadding.Equals(0f) ? dialog.Window.DecorView.PaddingLeft : leftPadding;
            topPadding = topPadding.Equals(0f) ? dialog.Window.DecorView.PaddingTop : topPadding;
            rightPadding = rightPadding.Equals(0f) ? dialog.Window.DecorView.PaddingRight : rightPadding;
            bottomPadding = bottomPadding.Equals(0f) ? dialog.Window.DecorView.PaddingBottom : bottomPadding;
            // Insets are truncated to whole pixels, for example 12.7 becomes 12.
            var id = new InsetDrawable(new ColorDrawable(Android.Graphics.Color.Transparent), (int)leftPadding, (int)topPadding, (int)rightPadding, (int)bottomPadding);
            dialog.Window.SetBackgroundDrawable(id);
        }
    }
}

/*
 * Holds a Context and loads the ThemeBackground drawable from it through ContextCompat; the static
 * settable Instance lets one shared object be stored.
 */
using Android.Content;
using AndroidX.Core.Content;

namespace DortaRia.Droid.ViewHelpers.Controls
{
    public class BackgroundDrawable
    {
        private readonly Context _context;

        public static BackgroundDrawable Instance { get; set; }

        public BackgroundDrawable(Context context)
        {
            _context = context;
        }

        public Android.Graphics.Drawables.Drawable GetDrawable()
        {
            return ContextCompat.GetDrawable(_context, Resource.Drawable.ThemeBackground);
        }
    }
}

/*
 * Converts the core color type to an Android color by copying its red, green, blue and alpha
 * channels.
 */
using System.Drawing;
using DortaRia.Core.Utils;

namespace DortaRia.Droid.Extensions
{
    public static class ColorExtensions
    {
        public static Android.Graphics.Color ToAndroidColor(this Core.Utils.Color color)
        {
            return new Android.Graphics.Color(color.R, color.G, color.B, color.A);
        }
    }
}

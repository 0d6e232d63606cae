/*
 * Shows a bound image in an ImageView. An SKBitmap is converted to an Android Bitmap on every set,
 * and an Android Bitmap is used as is. Any other value, null included, only logs a warning and
 * leaves the current image.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using SkiaSharp;
using SkiaSharp.Views.Android;

namespace DortaRia.Droid.Controls.Bindings {
    public class SKBitmapBinding : MvxAndroidTargetBinding {
        public SKBitmapBinding (object target) : base(target) {
        }

        public override System.Type TargetValueType => typeof(object);

        protected override void SetValueImpl (object target, object value) {
            var imageView = (ImageView) target;

            if (value is SKBitmap skBitmapValue) {
                imageView.SetImageBitmap(skBitmapValue.ToBitmap());
            }
            else if (value is Bitmap bitmapValue) {
                imageView.SetImageBitmap(bitmapValue);
            }
            else {
                MvxBindingLog.Warning("Value is not a valid Bitmap or SKBitmap. Actual type: " + (value == null ? "NULL" : value.GetType().ToString()));
            }
        }
    }
}

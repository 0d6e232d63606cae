/*
 * Sets a TextView's typeface by loading a font file from the app's assets, using the bound string
 * as the asset path.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class FontFamilyBinding : MvxAndroidTargetBinding {
        public FontFamilyBinding (object target) : base(target) {
        }

        public override Type TargetValueType => typeof(string);

        protected override void SetValueImpl (object target, object value) {
            var textView = (TextView) target;

            // Null also fails this type test, so an unset value throws instead of being ignored.
            if (!(value is string fontFamily)) {
                throw new ArgumentException("FontFamilyBinding: value must be string!");
            }

            var _typeface = Typeface.CreateFromAsset(textView.Context.Assets, fontFamily);
            textView.Typeface = _typeface;
        }
    }
}

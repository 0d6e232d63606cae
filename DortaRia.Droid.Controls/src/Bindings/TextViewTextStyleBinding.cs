/*
 * Switches a TextView between bold and normal text from a bound bool. Null is ignored, and a wrong
 * target or value type throws an ArgumentException.
 */
using System;
using Android.Graphics;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class TextViewTextStyleBinding : MvxAndroidTargetBinding {
        public TextViewTextStyleBinding (object target) : base(target) {
        }

        public override Type TargetValueType => typeof(bool);

        protected override void SetValueImpl (object target, object value) {
            if (value == null) return;

            TextView textView;

            try {
                textView = (TextView) target;
            }
            catch (Exception) {
                throw new ArgumentException("TextViewSettingsSwitchBoolBinding: target must be TextView!");
            }

            if (!(value is bool)) {
                throw new ArgumentException("TextViewSettingsSwitchBoolBinding: value must be Bool!");
            }

            var boldText = (bool) value;
            // A null typeface makes Android use its default family in the given style, so any
            // custom font set earlier on the view is replaced.
            textView.SetTypeface(null, boldText ? TypefaceStyle.Bold : TypefaceStyle.Normal);
        }
    }
}

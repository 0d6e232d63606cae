/*
 * Passes a bound number to ProductStatus.SetMaxValue. Null is ignored, and Convert.ToInt32 accepts
 * any convertible type, so 7.6 becomes 8 and "12" becomes 12.
 */
using System;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class MaxProductStatusBinding : MvxAndroidTargetBinding {
        public MaxProductStatusBinding (ProductStatus target) : base(target) { }

        public override Type TargetValueType => typeof(int);
        protected override void SetValueImpl (object target, object value) {
            if (value == null) return;

            ((ProductStatus) target).SetMaxValue(Convert.ToInt32(value));
        }
    }
}

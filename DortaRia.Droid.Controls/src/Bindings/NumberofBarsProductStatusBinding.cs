/*
 * Passes a bound number through Convert.ToInt32 to ProductStatus.SetNumberOfBarsValue. Null is
 * ignored, and a value such as "4" or 4.0 becomes 4.
 */
using System;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class NumberofBarsProductStatusBinding : MvxAndroidTargetBinding {
        public NumberofBarsProductStatusBinding (ProductStatus target) : base(target) { }

        public override Type TargetValueType => typeof(int);

        protected override void SetValueImpl (object target, object value) {
            if (value == null) return;

            ((ProductStatus) target).SetNumberOfBarsValue(Convert.ToInt32(value));
        }
    }
}

/*
 * Passes a bound number through Convert.ToInt32 to ProductStatus.SetWantedValue, so numeric
 * strings and other numeric types are accepted; null is ignored.
 */
using System;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class WantedProductStatusBinding : MvxAndroidTargetBinding {
        public WantedProductStatusBinding (ProductStatus target) : base(target) { }

        public override Type TargetValueType => typeof(int);
        protected override void SetValueImpl (object target, object value) {
            if (value == null) return;

            ((ProductStatus) target).SetWantedValue(Convert.ToInt32(value));
        }
    }
}

/*
 * Passes a bound value to TourStatus.SetMaxValue. Unlike the ProductStatus bindings it does no
 * conversion: only a boxed int is accepted, null is ignored and anything else throws.
 */
using System;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class MaxTourStatusBinding : MvxAndroidTargetBinding {
        public MaxTourStatusBinding (TourStatus target) : base(target) { }

        public override Type TargetValueType => typeof(int);
        protected override void SetValueImpl (object target, object value) {
            if (value == null) return;

            var tourStatus = (TourStatus) target;

            if (!(value is int)) {
                throw new ArgumentException("TourStatusBinding: value must be int!");
            }

            tourStatus.SetMaxValue((int) value);
        }
    }
}

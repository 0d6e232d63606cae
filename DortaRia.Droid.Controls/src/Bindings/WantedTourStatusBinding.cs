/*
 * Passes a bound value to TourStatus.SetWantedValue. Only a boxed int is accepted, null is
 * ignored, and any other type, such as long or double, throws an ArgumentException.
 */
using System;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class WantedTourStatusBinding : MvxAndroidTargetBinding {
        public WantedTourStatusBinding (TourStatus target) : base(target) { }

        public override Type TargetValueType => typeof(int);
        protected override void SetValueImpl (object target, object value) {
            if (value == null) return;

            var tourStatus = (TourStatus) target;

            if (!(value is int)) {
                throw new ArgumentException("TourStatusBinding: value must be int!");
            }

            tourStatus.SetWantedValue((int) value);
        }
    }
}

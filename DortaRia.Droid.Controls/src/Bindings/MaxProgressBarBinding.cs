/*
 * Sets a ProgressBar's Max from a bound boxed int. Null is ignored, and any other type, including
 * long or double, throws an ArgumentException before the view is touched.
 */
using System;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class MaxProgressBarBinding : MvxAndroidTargetBinding {
        public MaxProgressBarBinding (object target) : base(target) {
        }

        public override Type TargetValueType => typeof(int);

        protected override void SetValueImpl (object target, object value) {
            if (value == null) return;

            var progressBar = (ProgressBar) target;

            if (!(value is int)) {
                throw new ArgumentException("MaxProgressBarBinding: value must be int!");
            }

            progressBar.Max = (int) value;
        }
    }
}

/*
 * Binds an integer view-model value to a TourStatus control's actual value and accepts only boxed
 * ints.
 */
using System;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings
{
    public class ActualTourStatusBinding : MvxAndroidTargetBinding
    {
        public ActualTourStatusBinding(TourStatus target) : base(target)
        {
        }

        protected override void SetValueImpl(object target, object value)
        {
            if (value == null)
                return;

            TourStatus status = (TourStatus)target;

            // Unlike the product binding, nothing is converted here, so a long 3 or the string "3"
            // throws.
            if (!(value is Int32))
            {
                throw new ArgumentException("TourStatusBinding: value must be int!");
            }

            status.SetActualValue((int)value);
        }

        public override Type TargetValueType => typeof(Int32);
    }
}

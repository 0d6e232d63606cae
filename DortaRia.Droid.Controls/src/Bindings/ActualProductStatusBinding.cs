/*
 * Binds an integer view-model value to a ProductStatus control's actual value. Any value that
 * Convert.ToInt32 accepts, such as a long or a numeric string, is converted first.
 */
using System;
using Android.Graphics.Drawables;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings
{
    public class ActualProductStatusBinding : MvxAndroidTargetBinding
    {
        public ActualProductStatusBinding(ProductStatus target) : base(target)
        {
        }

        protected override void SetValueImpl(object target, object value)
        {
            // Null is ignored, so the control keeps its last value.
            if (value == null)
                return;

            ProductStatus status = (ProductStatus)target;
            status.SetActualValue(Convert.ToInt32(value));
        }

        public override Type TargetValueType => typeof(Int32);
    }
}

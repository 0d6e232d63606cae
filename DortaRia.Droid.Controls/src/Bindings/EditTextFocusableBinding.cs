/*
 * Binds a bool to an EditText's Focusable flag, so the view model can switch whether the field can
 * take focus.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using System;

namespace DortaRia.Droid.Controls.Bindings
{
    public class EditTextFocusableBinding : MvxAndroidTargetBinding
    {

        public EditTextFocusableBinding(object target) : base(target)
        {

        }

        public override Type TargetValueType => typeof(bool);

        protected override void SetValueImpl(object target, object value)
        {
            // Null is ignored, and any non-bool value, including the string "true", throws.
            if (value == null)
                return;

            EditText v = (EditText)target;

            if (!(value is bool))
            {
                throw new ArgumentException("EditTextFocusableBinding: value must be bool!");
            }

            v.Focusable = (bool)value;
        }
    }
}

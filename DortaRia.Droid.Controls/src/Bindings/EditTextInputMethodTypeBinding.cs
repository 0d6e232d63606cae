/*
 * Sets an EditText's IME action from a bound ImeAction. Null is ignored, other types throw, and a
 * value equal to the current options does nothing.
 */
using System;
using Android.Text;
using Android.Widget;

using Android.Views.InputMethods;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class EditTextInputMethodTypeBinding : MvxAndroidTargetBinding {
        public EditTextInputMethodTypeBinding (object target) : base(target) { }

        public override Type TargetValueType => typeof(ImeAction);

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

        protected override void SetValueImpl (object target, object value) {
            if (value == null) return;
            ImeAction option;
            if (value is ImeAction) {
                option = (ImeAction) value;
            }
            else {
                throw new ArgumentException("Value must be an ImeAction");
            }

            var editText = (EditText) target;
            if (editText.ImeOptions == option) return;

            // InputType goes to Null and back around the ImeOptions change, so the view passes
            // through an input type change and the keyboard picks up the new action. The original
            // input type is restored unchanged.
            var previousInputType = editText.InputType;
            editText.InputType = InputTypes.Null;
            editText.ImeOptions = option;
            editText.InputType = previousInputType;
        }
    }
}

/*
 * Applies a bound InputTypes value to an EditText. InputTypes.Null is skipped, so this binding
 * never clears the input type and the view keeps its current one.
 */
using Android.Text;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class EditTextInputTypeBinding : MvxAndroidTargetBinding<EditText, InputTypes> {
        public EditTextInputTypeBinding (EditText target) : base(target) { }

        protected override void SetValueImpl (EditText target, InputTypes value) {
            var inputType = value;
            if (value == InputTypes.Null) return;

            target.InputType = inputType;
        }
    }
}

/*
 * Sets an EditText's text colors from a bound color state list resource id, resolved without a
 * theme. Null is ignored, non-int values throw, and an id that resolves to null leaves the colors
 * unchanged.
 */
using System;
using Android.Widget;
using AndroidX.Core.Content.Resources;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class EditTextTextColorStateListIdBinding : MvxAndroidTargetBinding {
        public EditTextTextColorStateListIdBinding (object target) : base(target) { }

        public override Type TargetValueType => typeof(int);

        protected override void SetValueImpl (object target, object value) {
            if (value == null) return;

            var editText = (EditText) target;

            if (!(value is int)) {
                throw new ArgumentException("EditTextTextColorStateListIdBinding: value must be int!");
            }

            var resolvedColorStateList = ResourcesCompat.GetColorStateList(editText.Context.Resources, (int) value, null);

            if (resolvedColorStateList != null) {
                ((TextView) editText).SetTextColor(resolvedColorStateList);
            }
        }
    }
}

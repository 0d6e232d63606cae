/*
 * Reports a view's focus state to the view model. Its default mode is OneWayToSource, and it
 * pushes each new HasFocus value from FocusChange events. Values flow only from the view, so
 * setting one throws.
 */
using System;
using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class ViewHasFocusBinding : MvxAndroidTargetBinding {
        protected View View => Target as View;
        public override Type TargetValueType => typeof(bool);

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWayToSource;

        public ViewHasFocusBinding (object target) : base(target) { }

        // In this binding, device is the source and not the receiver, so we do not have to set the value
        protected override void SetValueImpl (object target, object value) {
            throw new NotSupportedException("ViewHasFocusBinding does not support setting a value.");
        }

        /// <summary>
        /// The binding produces no values until this runs, and dispose removes the same handler.
        /// </summary>
        public override void SubscribeToEvents () {
            View.FocusChange += View_FocusChange;
        }

        private void View_FocusChange (object sender, View.FocusChangeEventArgs e) {
            FireValueChanged(e.HasFocus);
        }

        protected override void Dispose (bool isDisposing) {
            if (isDisposing) {
                View.FocusChange -= View_FocusChange;
            }

            base.Dispose(isDisposing);
        }
    }
}

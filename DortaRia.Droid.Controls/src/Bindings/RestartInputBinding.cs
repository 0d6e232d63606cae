/*
 * Uses a bound int as a trigger: each positive value restarts the input method connection of the
 * target view, so the keyboard re-reads its settings. Zero, negatives, null and non-int values do
 * nothing.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class RestartInputBinding : MvxAndroidTargetBinding {
        protected View View => Target as View;
        public override Type TargetValueType => typeof(int);

        public RestartInputBinding (object target) : base(target) {
        }

        protected override void SetValueImpl (object target, object value) {
            if (!(value is int) || ((int) value) <= 0) return;
            var imm = (InputMethodManager) View.Context.GetSystemService(Context.InputMethodService);
            imm.RestartInput(View);
        }
    }
}

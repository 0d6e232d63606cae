/*
 * Sets a view's minimum width from a value in dp, converted to pixels and truncated to int; 40 dp
 * at density 2.625 gives 105 px. Non-view targets and null values are ignored.
 */
using System;
using Android.Util;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class MinWidthBinding : MvxAndroidTargetBinding {
        public MinWidthBinding (object target) : base(target) { }

        public override Type TargetValueType => typeof(float);

        protected override void SetValueImpl (object target, object value) {
            if (!(target is View view) || value == null) return;

            var minWidthInPixels = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, Convert.ToSingle(value), view.Resources.DisplayMetrics);
            view.SetMinimumWidth(minWidthInPixels);
        }
    }
}

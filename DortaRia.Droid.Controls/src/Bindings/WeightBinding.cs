/*
 * Replaces a view's layout parameters with LinearLayout ones of width 0, full parent height and
 * the bound weight, so siblings weighted 1 and 2 split the free width one third to two thirds.
 * Non-view targets are ignored.
 */
using System;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings {
    public class WeightBinding : MvxAndroidTargetBinding {
        public WeightBinding (object target) : base(target) { }

        public override Type TargetValueType => typeof(float);

        protected override void SetValueImpl (object target, object value) {
            if (!(target is View view)) return;

            var weight = (float) value;
            view.LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent, weight);
        }
    }
}

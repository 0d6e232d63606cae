/*
 * Draws a row of dots as a step indicator and exposes two MvvmCross bindings that feed it. Setting
 * Max rebuilds the dots and setting Value recolours them. Max must be set before Value, because
 * UpdateProgressBar indexes the array that CreateProgressBar fills.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using System;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Android.Views;

namespace DortaRia.Droid.Controls.DotProgressBar
{
    public class DotProgressBar : LinearLayout
    {
        private int _max;
        private int _value;
        private ImageView[] _dots;

        public int Max
        {
            get { return _max; }
            set
            {
                _max = value;
                CreateProgressBar();
            }
        }

        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                UpdateProgressBar();
            }
        }

        public DotProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        private void CreateProgressBar()
        {
            // Clearing first means changing Max from 5 to 3 leaves exactly three dots, not eight.
            RemoveAllViews();

            // Each dot is 15dp square with 8dp on each side, so at density 2.0 that is 30px with
            // 16px margins.
            int dotWidth = DpToPx(15);
            int dotHeight = DpToPx(15);
            var layoutParams = new LayoutParams(dotWidth, dotHeight);
            int margin = DpToPx(8);
            layoutParams.SetMargins(margin, 0, margin, 0);

            _dots = new ImageView[Max];
            for (int i = 0; i < Max; i++)
            {
                _dots[i] = new ImageView(Context) { LayoutParameters = layoutParams };
                AddView(_dots[i]);
            }

            UpdateProgressBar();
        }

        public void UpdateProgressBar()
        {
            // A negative value is clamped through the setter, which runs this method again with 0.
            if(Value < 0) { Value = 0;}
            
            for (int i = 0; i < Max; i++)
            {
                // Dots up to and including Value are green and later ones grey. With Max 5 and
                // Value 2, dots 0 to 2 are green and dots 3 and 4 grey, and Value 0 still lights
                // the first dot.
                _dots[i].SetBackgroundResource(i > Value ? _Microsoft.Android.Resource.Designer.Resource.Drawable.GreyCircle_Second : _Microsoft.Android.Resource.Designer.Resource.Drawable.greencircle);
            }
        }

        private int DpToPx(int dp)
        {
            float density = Context.Resources.DisplayMetrics.Density;
            // Density scales dp to pixels and the result is rounded, so 15dp at density 2.75 gives
            // 41.25, which rounds to 41.
            return (int)Math.Round((double)(dp * density));
        }
    }

    public class DotProgressBarMaxBinding : MvxAndroidTargetBinding
    {
        public DotProgressBarMaxBinding(object target) : base(target) { }

        public override Type TargetValueType { get { return typeof(int); } }

        protected override void SetValueImpl(object target, object value)
        {
            if (value == null)
                return;

            var dotProgressBar = (DotProgressBar)target;
            // The unboxing cast needs a boxed int, and null leaves the bar unchanged.
            dotProgressBar.Max = (int)value;
        }
    }

    public class DotProgressBarValueBinding : MvxAndroidTargetBinding
    {
        public DotProgressBarValueBinding(object target) : base(target) { }

        public override Type TargetValueType { get { return typeof(int); } }

        protected override void SetValueImpl(object target, object value)
        {
            if (value == null)
                return;

            var dotProgressBar = (DotProgressBar)target;
            // Assigning Value recolours the dots at once, so Max must already have been bound.
            dotProgressBar.Value = (int)value;
        }
    }
}

/*
 * Two MvvmCross target bindings for view backgrounds: one assigns a Drawable to the view's
 * Background, and the other targets shape colours and accepts values of any type.
 */
using System;
using Android.Graphics.Drawables;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;

namespace DortaRia.Droid.Controls.Bindings
{
    public class BackgroundDrawableBinding : MvxAndroidTargetBinding
    {
        public BackgroundDrawableBinding(object target) : base(target)
        {
        }

        protected override void SetValueImpl(object target, object value)
        {
            // Null leaves the current background in place.
            if (value == null)
                return;

            View view = (View)target;

            if (!(value is Drawable))
            {
                throw new ArgumentException("BackgroundDrawableBinding: value must be Drawable!");
            }

            view.Background = (Drawable)value;
        }

        public override Type TargetValueType => typeof(Drawable);
    }

    public partial class BackgroundShapeColorBinding : MvxAndroidTargetBinding
    {
        public BackgroundShapeColorBinding(object target) : base(target)
        {
        }

        /// <summary>
        /// Declaring object lets the binding engine pass values through without converting them to
        /// one type.
        /// </summary>
        public override Type TargetValueType => typeof(object);
    }
}

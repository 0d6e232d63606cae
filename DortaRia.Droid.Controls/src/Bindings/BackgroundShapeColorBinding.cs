using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

namespace DortaRia.Droid.Controls.Bindings
{
    public partial class BackgroundShapeColorBinding
    {
        /// <summary>
        /// Fills the view's background shape with the bound colour (a colour drawable, as the theme
        /// colour converter gives, or a colour), keeping the shape's corners and stroke. A null
        /// value leaves the background as it is.
        /// </summary>
        protected override void SetValueImpl(object target, object value)
        {
            if (value == null)
                return;

            View view = (View)target;

            Color color = value switch
            {
                ColorDrawable colorDrawable => colorDrawable.Color,
                Color c => c,
                _ => throw new ArgumentException("BackgroundShapeColorBinding: value must be a colour!")
            };

            if (view.Background is GradientDrawable shape)
            {
                shape.SetColor(color);
            }
            else
            {
                view.SetBackgroundColor(color);
            }
        }
    }
}

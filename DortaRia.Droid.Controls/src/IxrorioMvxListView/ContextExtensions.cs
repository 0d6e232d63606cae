/*
 * Wraps the TypedArray from each ObtainStyledAttributes overload in a DisposableTypedArray, so
 * callers can scope it with a using block, as IxrorioMvxListViewHeaderFooter does when it reads
 * its attributes.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace DortaRia.Droid.Controls.IxrorioMvxListView
{
    public static class ContextExtensions
    {
        public static DisposableTypedArray ObtainDisposableStyledAttributes(this Context ctx, int[] attrs)
        {
            return new DisposableTypedArray(ctx.ObtainStyledAttributes(attrs));
        }

        public static DisposableTypedArray ObtainDisposableStyledAttributes(this Context ctx, IAttributeSet set, int[] attrs)
        {
            return new DisposableTypedArray(ctx.ObtainStyledAttributes(set, attrs));
        }

        public static DisposableTypedArray ObtainDisposableStyledAttributes(this Context ctx, int resid, int[] attrs)
        {
            return new DisposableTypedArray(ctx.ObtainStyledAttributes(resid, attrs));
        }

        /// <summary>
        /// The defStyleAttr and defStyleRes arguments supply theme and style defaults for
        /// attributes that the set leaves out.
        /// </summary>
        public static DisposableTypedArray ObtainDisposableStyledAttributes(this Context ctx, IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
        {
            return new DisposableTypedArray(ctx.ObtainStyledAttributes(set, attrs, defStyleAttr, defStyleRes));
        }
    }
}

/*
 * Draws a divider drawable under each visible row of a RecyclerView and reserves room for it.
 * GetItemOffsets adds the divider's intrinsic height below every item. OnDraw paints the divider
 * into that space across the padded width, optionally skipping the last row. An optional swipe
 * helper then draws on the same canvas, so its drawing sits on top of the dividers.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Resource = _Microsoft.Android.Resource.Designer.Resource;

namespace DortaRia.Droid.ViewHelpers.Gestures
{
    public class RecyclerViewDividerItemDecoration: RecyclerView.ItemDecoration
    {
        private Drawable _divider;
        private RecyclerViewSwipeHelper _swipeHelper;
        private bool _showLastDivider;

        public RecyclerViewDividerItemDecoration(Context context, RecyclerViewSwipeHelper swipeHelper = null, bool showLastDivider = true)
        {
            _divider = ContextCompat.GetDrawable(context, Resource.Drawable.ListDividerLight);
            _swipeHelper = swipeHelper;
            _showLastDivider = showLastDivider;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);
            // Every item, the last one included, gets this bottom gap, even when the last divider
            // is not drawn.
            outRect.Bottom = _divider.IntrinsicHeight;
        }

        public override void OnDraw(Canvas c, RecyclerView parent, RecyclerView.State state)
        {
            if (_divider == null) return;

            int left = parent.PaddingLeft;
            int right = parent.Width - parent.PaddingRight;

            // ChildCount covers the currently attached children. With 5 of them and
            // showLastDivider false, dividers are drawn under the first 4 only.
            int childCount = _showLastDivider ? parent.ChildCount : parent.ChildCount - 1;

            for (int i = 0; i < childCount; i++)
            {
                View child = parent.GetChildAt(i);

                // The divider starts below the child's bottom margin, so the margin keeps it from
                // overlapping the row.
                int top = child.Bottom + GetChildBottomMargin(child);
                int bottom = top + _divider.IntrinsicHeight;

                _divider.SetBounds(left, top, right, bottom);
                _divider.Draw(c);
            }

            _swipeHelper?.OnDraw(c);
        }

        private int GetChildBottomMargin(View childView)
        {
            int bottomMargin = 0;

            try
            {
                // If the layout params can't be read as RecyclerView.LayoutParams, the exception
                // is swallowed and the margin counts as 0.
                using var childLayoutParams = childView.LayoutParameters.JavaCast<RecyclerView.LayoutParams>();
                bottomMargin = childLayoutParams.BottomMargin;
            }
            catch (System.Exception) { }

            return bottomMargin;
        }
    }
}

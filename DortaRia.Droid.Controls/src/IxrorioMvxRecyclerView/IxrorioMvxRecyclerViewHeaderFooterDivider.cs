/*
 * Draws dividers under the bound item rows of an IxrorioMvxRecyclerViewHeaderFooter and leaves the
 * header and footer rows without one. For any other recycler view it falls back to the standard
 * DividerItemDecoration drawing. RecyclerViewExtensions.SetDivider creates it and passes in the
 * drawable.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace DortaRia.Droid.Controls.IxrorioMvxRecyclerView
{
    public class IxrorioMvxRecyclerViewHeaderFooterDivider : DividerItemDecoration
    {
        private Drawable? _divider;

        public IxrorioMvxRecyclerViewHeaderFooterDivider(Context context, int orientation, Drawable? divider) : base(context, orientation)
        {
            _divider = divider;
        }

        public override void OnDraw(Canvas canvas, RecyclerView parent, RecyclerView.State state)
        {
            if (parent is not IxrorioMvxRecyclerViewHeaderFooter ixrorioMvxRecyclerViewHeaderFooter)
            {
                base.OnDraw(canvas, parent, state);
                return;
            }

            int childCount = ixrorioMvxRecyclerViewHeaderFooter.ChildCount;
            // The cast assumes this recycler's adapter is the header-footer adapter.
            IxrorioMvxRecyclerViewHeaderFooterAdapter? recyclerViewAdapter = (IxrorioMvxRecyclerViewHeaderFooterAdapter)ixrorioMvxRecyclerViewHeaderFooter.Adapter;
            int left = ixrorioMvxRecyclerViewHeaderFooter.PaddingLeft;
            int right = ixrorioMvxRecyclerViewHeaderFooter.Width - ixrorioMvxRecyclerViewHeaderFooter.PaddingRight;

            for (int i = 0; i < childCount; i++)
            {
                // The view type is looked up with the child index i, and rows typed as header or
                // footer are skipped.
                int itemViewType = recyclerViewAdapter.GetItemViewType(i);
                if (itemViewType != IxrorioMvxRecyclerViewHeaderFooterAdapter.ViewHolderTypeHeader && itemViewType != IxrorioMvxRecyclerViewHeaderFooterAdapter.ViewHolderTypeFooter)
                {
                    View? child = ixrorioMvxRecyclerViewHeaderFooter.GetChildAt(i);

                    if (child != null)
                    {
                        RecyclerView.LayoutParams? childLayoutParams = (RecyclerView.LayoutParams)child.LayoutParameters;
                        // The divider starts below the child's bottom margin and spans the padded
                        // width. A bottom of 200, a margin of 8 and a 2px drawable give bounds
                        // from 208 to 210.
                        int top = child.Bottom + childLayoutParams.BottomMargin;
                        int bottom = top + _divider.IntrinsicHeight;
                        _divider.SetBounds(left, top, right, bottom);
                        _divider.Draw(canvas);
                    }
                }
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);

            if (isDisposing)
            {
                // Only the reference is dropped; the drawable itself is not disposed here.
                _divider = null;
            }
        }
    }
}

/*
 * A smooth scroller that brings its target item to the top of the list. Optionally, it targets the
 * item above instead and stops with a given fraction of that item still visible.
 */
using System;
using Android.Content;
using AndroidX.RecyclerView.Widget;

namespace DortaRia.Droid.Controls.Utils
{
    public sealed class LinearSmoothScrollerToTop : LinearSmoothScroller
    {
        private bool _showPartOfItemAbove { get; }
        private double _visiblePercentage { get; }

        public LinearSmoothScrollerToTop(Context context) : base(context)
        {
            _showPartOfItemAbove = false;
            _visiblePercentage = 1.0;
        }

        public LinearSmoothScrollerToTop(Context context, int itemPos, bool showPartOfShowPartOfItemAbove, double percentageToShowOfItemAbove) : base(context)
        {
            TargetPosition = itemPos;
            _showPartOfItemAbove = showPartOfShowPartOfItemAbove;
            _visiblePercentage = percentageToShowOfItemAbove;

            if (_showPartOfItemAbove)
            {
                if (itemPos > 0)
                {
                    // Aiming at the previous item is what keeps part of it in view; position 0 has
                    // no item above, so it stays the target.
                    TargetPosition = TargetPosition - 1;
                }
            }
        }

        protected override int VerticalSnapPreference => SnapToStart;

        public override int CalculateDtToFit(int viewStart, int viewEnd, int boxStart, int boxEnd, int snapPreference)
        {
            if (_showPartOfItemAbove)
            {
                // The view's end is first aligned with the box start, then the view is moved back
                // by the given fraction of its height. For a view spanning 100 to 200, box start 0
                // and fraction 0.3, the result is 0-200+30 = -170, which leaves the bottom 30 px
                // visible.
                return (int) Math.Round(boxStart - viewEnd + (viewEnd - viewStart) * _visiblePercentage);
            }

            return base.CalculateDtToFit(viewStart, viewEnd, boxStart, boxEnd, snapPreference);
        }
    }
}

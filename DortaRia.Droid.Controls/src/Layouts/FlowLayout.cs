using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using System;
using System.Linq;

namespace DortaRia.Droid.Controls.Layouts
{
    /// <summary>
    /// ViewGroup that places children left to right and wraps them onto a new line when the next
    /// one would pass the width. Children are separated by PAD_H horizontally and PAD_V vertically.
    /// </summary>
    public class FlowLayout : ViewGroup
    {
        public FlowLayout(Context context) : base(context) { }
        public FlowLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        static int PAD_H = 2;
        static int PAD_V = 2;

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var widthSpecMode = View.MeasureSpec.GetMode(widthMeasureSpec);
            // The line-wrapping width is taken from the spec, so an unbounded width cannot be
            // measured.
            if (widthSpecMode == MeasureSpecMode.Unspecified)
            {
                throw new ArgumentException(@"widthMeasureSpec must not be unspecified");
            }

            var width = MeasureSpec.GetSize(widthMeasureSpec) - PaddingLeft - PaddingRight;
            var height = MeasureSpec.GetSize(heightMeasureSpec) - PaddingTop - PaddingBottom;
            var count = ChildCount;
            var lineWidth = 0;
            var totalHeight = 0;
            int maxWidth = 0;
            var heightMode = MeasureSpec.GetMode(heightMeasureSpec);
            int childHeightMeasureSpec;

            if (heightMode == MeasureSpecMode.AtMost)
            {
                childHeightMeasureSpec = MeasureSpec.MakeMeasureSpec(height, MeasureSpecMode.AtMost);
            }
            else
            {
                // Unless the height is capped, children measure at whatever height they need.
                childHeightMeasureSpec = MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            }

            int maxLineHeight = 0;
            int positionOnLine = 0;

            // positionOnLine still counts GONE children, because the continue skips only the body.
            // The overflow check below treats a line as non-empty if anything, even a gone view,
            // came before.
            for (var i = 0; i < count; i++, positionOnLine++)
            {
                View child = GetChildAt(i);
                if (child.Visibility == ViewStates.Gone)
                    continue; // Ignore GONE child views.

                child.Measure(MeasureSpec.MakeMeasureSpec(width, MeasureSpecMode.AtMost),
                        childHeightMeasureSpec);
                var childWidth = child.MeasuredWidth;

                /* Would adding this child to the line overflow? */
                int newWidth = lineWidth + (positionOnLine > 0 ? PAD_H : 0) + childWidth;

                // The first item on a line never wraps, even when it alone is wider than the
                // space, so a line is never empty.
                if (newWidth > width && positionOnLine > 0)
                {
                    /* Yes. Time to start a new line. */
                    // Don't count last margin
                    if (lineWidth > maxWidth)
                    {
                        maxWidth = lineWidth;
                    }
                    lineWidth = childWidth;
                    // The finished line's tallest child plus the vertical gap is added. The
                    // current line's height is added after the loop.
                    totalHeight += maxLineHeight + PAD_V;
                    maxLineHeight = 0;
                    positionOnLine = 0;
                }
                else
                { /* No. Simply record the new width. */
                    lineWidth = newWidth;
                }
                maxLineHeight = Math.Max(maxLineHeight, child.MeasuredHeight);
            }
            if (lineWidth > maxWidth)
            {
                maxWidth = lineWidth;
            }

            // If the max width is 0 or exceeds the view or is exact, the max width is what we measured. Otherwise, it is what was given (AtMost size).
            if (maxWidth == 0 || maxWidth > width || widthSpecMode == MeasureSpecMode.Exactly)
            {
                maxWidth = width;
            }
            // If the height mode is AtMost/Unspecified and there is less height required than the measured height
            // Then make the height the same as the height we needed
            if (heightMode == MeasureSpecMode.Unspecified
                    || (heightMode == MeasureSpecMode.AtMost && totalHeight + maxLineHeight < height))
            {
                height = totalHeight + maxLineHeight;
            }
            // The smallest size the flow layout could be is maxHeight x maxWidth or it has to be the given width
            SetMeasuredDimension(
                PaddingLeft + maxWidth + PaddingRight,
                PaddingTop + height + PaddingBottom);
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            int width = right - left;
            int curLeft = PaddingLeft;
            int curTop = PaddingTop;
            int maxHeight = 0;
            int positionOnLine = 0;
            for (int i = 0; i < ChildCount; i++)
            {
                View curChild = GetChildAt(i);

                if (curChild.Visibility != ViewStates.Gone)
                {
                    int curWidth = curChild.MeasuredWidth;
                    int curHeight = curChild.MeasuredHeight;
                    // Wrapping here compares against the view's width minus the right padding,
                    // which must agree with OnMeasure for lines to line up.
                    if ((curLeft + curWidth + PaddingRight > width) && positionOnLine > 0)
                    {
                        curLeft = PaddingLeft;
                        curTop += maxHeight + PAD_V;
                        maxHeight = 0;
                        positionOnLine = 0;
                    }
                    maxHeight = Math.Max(maxHeight, curHeight);
                    curChild.Layout(curLeft, curTop, curLeft + curWidth, curTop + curHeight);
                    curLeft = curLeft + curWidth + PAD_H;
                }
                positionOnLine++;
            }
        }
    }
}

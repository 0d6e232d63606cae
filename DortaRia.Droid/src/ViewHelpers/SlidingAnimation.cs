/*
 * Collapses and expands a panel under a toggle image button by animating the panel's top margin.
 * InstallFor looks up the button and panel by resource id, or takes them directly, applies the
 * optional expanded start state and attaches a click handler. Each click picks the direction from
 * the panel's visibility, creates a SlidingAnimation for it and swaps the button image;
 * ApplyTransformation then moves the top margin on every frame.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using Dortaria.TextMessage;
using DortaRia.Mobile.Ppcc.Navigation;
using Animation = Android.Views.Animations.TranslateAnimation;
using Orientation = Android.Widget.Orientation;

namespace DortaRia.Droid.ViewHelpers
{
    public partial class SlidingAnimation : Animation
    {
        /// <summary>
        /// The animated panel and its direction (true reveals it), read by ApplyTransformation on
        /// every frame.
        /// </summary>
        private readonly View view;
        private readonly bool down;

        public static void InstallFor(Activity activity,
            int buttonResourceId, int viewResourceId,
            int? expandButtonResourceId = null, int? collapseButtonResourceId = null, 
            bool isDefaultExpanded = false)
        {
            var animationButton = activity.FindViewById<ImageButton>(buttonResourceId);
            var slidingView = activity.FindViewById(viewResourceId);

            InstallFor(animationButton, slidingView, GetExpandButtonResourceId(expandButtonResourceId),
                GetCollapseButtonResourceId(collapseButtonResourceId), isDefaultExpanded
            );
        }

        public static void InstallFor(View parentView,
            int buttonResourceId, int viewResourceId,
            int? expandButtonResourceId = null, int? collapseButtonResourceId = null,
            bool isDefaultExpanded = false)
        {
            var animationButton = parentView.FindViewById<ImageButton>(buttonResourceId);
            var slidingView = parentView.FindViewById<View>(viewResourceId);

            InstallFor(animationButton, slidingView, GetExpandButtonResourceId(expandButtonResourceId),
                GetCollapseButtonResourceId(collapseButtonResourceId), isDefaultExpanded
            );
        }

        private static int GetExpandButtonResourceId(int? expandButtonResourceId)
        {
            return expandButtonResourceId ?? Resource.Drawable.down_arrow;
        }

        private static int GetCollapseButtonResourceId(int? collapseButtonResourceId)
        {
            return collapseButtonResourceId ?? Resource.Drawable.down_arrow;
        }

        public static void InstallFor(ImageButton button, View slidingView, int expandButtonResourceId, int collapseButtonResourceId, bool isDefaultExpanded)
        {
            // A missing button or panel, e.g. an id not in this layout, leaves everything
            // untouched with no handler attached.
            if (button == null || slidingView == null)
                return;

            // When false, neither visibility nor image is changed, so the layout's own initial
            // state stands.
            if (isDefaultExpanded)
            {
                slidingView.Visibility = ViewStates.Visible;
                button.SetImageResource(collapseButtonResourceId);
            }

            button.Click +=
                (sender, e) =>
                {
                    // Clicks are ignored while the panel still has an animation attached, so a
                    // second tap cannot start an overlapping slide.
                    if (slidingView.Animation != null)
                        return;

                    // A Gone panel slides in (direction true) and shows the collapse image; any
                    // other visibility slides it out and shows the expand image.
                    if (slidingView.Visibility == ViewStates.Gone)
                    {
                        new SlidingAnimation(slidingView, true);
                        button.SetImageResource(collapseButtonResourceId);
                    }
                    else
                    {
                        new SlidingAnimation(slidingView, false);
                        button.SetImageResource(expandButtonResourceId);
                    }
                };
        }

        /// <summary>
        /// The top margin runs between minus the measured height and zero: with height 200 and
        /// down, t=0.25 gives -(0.75*200) = -150, reaching 0 at t=1; upward, t=0.25 gives -50,
        /// reaching -200.
        /// </summary>
        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            ((ViewGroup.MarginLayoutParams)view.LayoutParameters).TopMargin =
                (int)(-((down ? 1f - interpolatedTime : interpolatedTime) * view.MeasuredHeight));

            // Margin changes only take effect on the next layout pass, so one is requested every
            // frame.
            view.RequestLayout();
        }

        /// <summary>
        /// Tells Android the animation changes the view's bounds, matching the margin changes made
        /// each frame.
        /// </summary>
        public override bool WillChangeBounds()
        {
            return true;
        }
    }
}

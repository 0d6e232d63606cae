using Android.App;
using Android.Views;
using Android.Widget;

namespace DortaRia.Droid.ViewHelpers
{
    public partial class SlidingAnimation
    {
        private const long SlideDurationMillis = 300;

        /// <summary>
        /// Slides the panel in (down) or out and starts at once. A panel slid out is gone
        /// afterwards; the animation is cleared at the end, so the next click is taken.
        /// </summary>
        public SlidingAnimation(View view, bool down) : base(0, 0, 0, 0)
        {
            this.view = view;
            this.down = down;
            Duration = SlideDurationMillis;
            AnimationEnd += (sender, e) =>
            {
                if (!down)
                {
                    view.Visibility = ViewStates.Gone;
                    ((ViewGroup.MarginLayoutParams)view.LayoutParameters).TopMargin = 0;
                }

                view.ClearAnimation();
            };

            if (down)
                view.Visibility = ViewStates.Visible;
            view.StartAnimation(this);
        }

        /// <summary>
        /// The layouts' usual pair: the button abtn slides the panel testlayout.
        /// </summary>
        public static void InstallFor(View parentView)
        {
            InstallFor(parentView, Resource.Id.abtn, Resource.Id.testlayout);
        }

        public static void InstallFor(Activity activity, int anchorViewId, int expandViewId, int icon_down, int icon_up)
        {
            InstallFor(activity.FindViewById<ImageButton>(anchorViewId), activity.FindViewById(expandViewId), icon_down, icon_up, false);
        }
    }
}

/*
 * Turns touches on an ImageView into swipe and tap events. The constructor makes this object the
 * view's touch listener and feeds every event to a GestureDetector that calls back into it. A
 * fling counts as a swipe only when it is mostly horizontal, longer than 120 pixels and faster
 * than 200 pixels per second; its sign picks Right or Left. A single tap-up raises OnTap, while
 * long press, show press and scroll do nothing.
 */
using System;
using Android.Views;
using Android.Widget;

namespace DortaRia.Droid.ViewHelpers.Gestures
{
    internal class SwipeGestureListener : Java.Lang.Object, GestureDetector.IOnGestureListener, View.IOnTouchListener
    {
        public event Action<SwipeDirection> OnSwipe;
        public event Action OnTap;

        private const int SWIPE_THRESHOLD = 120;
        private const int SWIPE_VELOCITY_THRESHOLD = 200;
        private readonly GestureDetector _gestureDetector;
        private MotionEvent _lastDownEvent;

        public SwipeGestureListener(ImageView layoutComponent)
        {
            _gestureDetector = new GestureDetector(layoutComponent.Context, this);
            layoutComponent.SetOnTouchListener(this);
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            return _gestureDetector.OnTouchEvent(e);
        }

        public bool OnDown(MotionEvent e)
        {
            // Kept so OnFling has a start event when the detector passes a null first event.
            _lastDownEvent = e;

            return false;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            if (e1 == null)
            {
                // If received down event was not triggered on the ScaleView, OnDown was not called and the original MotionEvent is returned.
                // This method REQUIRED e1 not being null, so: use that event instead.
                e1 = _lastDownEvent;
            }

            var isHandled = false;

            try
            {
                var diffY = e2.GetY() - e1.GetY();
                var diffX = e2.GetX() - e1.GetX();

                if (Math.Abs(diffX) > Math.Abs(diffY))
                {
                    // Example: diffX -150, diffY 40 and velocityX -300 raise Left; diffX 90 is
                    // under the threshold and raises nothing.
                    if (Math.Abs(diffX) > SWIPE_THRESHOLD && Math.Abs(velocityX) > SWIPE_VELOCITY_THRESHOLD)
                    {
                        if (diffX > 0)
                        {
                            RaiseOnSwipeEvent(SwipeDirection.Right);
                        }
                        else
                        {
                            RaiseOnSwipeEvent(SwipeDirection.Left);
                        }
                    }

                    // Any mostly horizontal fling reports handled, even one too short or slow to
                    // raise a swipe.
                    isHandled = true;
                }
            }
            catch (Exception)
            {}

            // False for vertical flings, or when reading the events throws, since the exception is
            // swallowed.
            return isHandled;
        }

        public void OnLongPress(MotionEvent e) { }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return false;
        }

        public void OnShowPress(MotionEvent e) { }

        public bool OnSingleTapUp(MotionEvent e)
        {
            RaiseOnTapEvent();
            return false;
        }

        private void RaiseOnSwipeEvent(SwipeDirection direction)
        {
            OnSwipe?.Invoke(direction);
        }
    
        private void RaiseOnTapEvent()
        {
            OnTap?.Invoke();
        }
    }
}

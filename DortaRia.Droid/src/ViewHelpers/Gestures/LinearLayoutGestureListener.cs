/*
 * Turns touches on an MvxLinearLayout into swipe and tap callbacks that carry the index of the
 * touched child. The constructor passes every Touch event of the layout to a GestureDetector,
 * which calls back into this object. OnDown remembers the press, OnFling classifies horizontal
 * flings, and OnSingleTapUp reports taps. Both paths map a MotionEvent to a child index with
 * GetListIndex and drop the event when no child matches. The touch handler leaves events
 * unhandled, so the layout keeps its own behaviour.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Java.Lang;
using MvvmCross.Platforms.Android.Binding.Views;
using System;
using Math = System.Math;

namespace DortaRia.Droid.ViewHelpers.Gestures
{
    public class LinearLayoutGestureListener : Java.Lang.Object, GestureDetector.IOnGestureListener
    {
        /// <summary>
        /// Minimum horizontal travel in pixels, and minimum horizontal speed in pixels per second,
        /// that a fling needs to count as a swipe.
        /// </summary>
        private const int SWIPE_THRESHOLD = 100;
        private const int SWIPE_VELOCITY_THRESHOLD = 100;

        private MvxLinearLayout _listView;
        private GestureDetector _gestureDetector;
        private MotionEvent _lastDownEvent;

        public event Action<int, SwipeDirection> OnSwipe;
        public event Action<int> OnTap;

        public LinearLayoutGestureListener(MvxLinearLayout listView)
        {
            _listView = listView;
            // Asks ancestor views not to take over the touch stream, so horizontal movement keeps
            // reaching this layout's detector.
            _listView.RequestDisallowInterceptTouchEvent(true);

            _gestureDetector = new GestureDetector(listView.Context, this);

            _listView.Touch += (sender, args) =>
            {
                _gestureDetector.OnTouchEvent(args.Event);
                // Marking the event unhandled lets the layout still process it normally after the
                // detector has seen it.
                args.Handled = false;
            };
        }

        public bool OnDown(MotionEvent e)
        {
            // The press is stored as a fallback start point for OnFling, whose first argument can
            // be null.
            _lastDownEvent = e;
            return false;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            if (e1 == null)
                e1 = _lastDownEvent;

            bool result = false;

            try
            {
                float diffY = e2.GetY() - e1.GetY();
                float diffX = e2.GetX() - e1.GetX();

                // A fling counts only when horizontal travel beats vertical. For example, dx=150,
                // dy=40 and velocityX=800 raise Right, and dx=-150 raises Left. dx=80 passes this
                // test but fails the 100-pixel threshold.
                if (Math.Abs(diffX) > Math.Abs(diffY))
                {
                    if (Math.Abs(diffX) > SWIPE_THRESHOLD && Math.Abs(velocityX) > SWIPE_VELOCITY_THRESHOLD)
                    {
                        // The index comes from the start point, so a swipe belongs to the child
                        // where the finger went down.
                        int listIdx = GetListIndex(e1);

                        if (diffX > 0)
                            RaiseOnSwipeEvent(listIdx, SwipeDirection.Right);
                        else
                            RaiseOnSwipeEvent(listIdx, SwipeDirection.Left);
                    }
                    // result is true for any mostly horizontal fling, even one too short or slow
                    // to raise OnSwipe; an exception thrown earlier leaves it false.
                    result = true;
                }
            }
            catch (System.Exception) { }

            return result;
        }

        public void OnLongPress(MotionEvent? e)
        {

        }

        public bool OnScroll(MotionEvent? e1, MotionEvent? e2, float distanceX, float distanceY)
        {
            return false;
        }

        public void OnShowPress(MotionEvent? e)
        {

        }

        public bool OnSingleTapUp(MotionEvent? e)
        {
            // The tap index comes from the point where the finger was lifted.
            RaiseOnTapEvent(GetListIndex(e));
            return false;
        }

        /// <summary>
        /// Returns the first child whose left edge is at or before x and whose bottom is at or
        /// below y. This overwrites each child's Tag with its index. With no match, it returns
        /// RecyclerView.NoPosition.
        /// </summary>
        private int GetListIndex(MotionEvent evt)
        {
            float x = evt.GetX();
            float y = evt.GetY();

            for (int i = 0; i < _listView.ChildCount; i++)
            {
                var v = _listView.GetChildAt(i);
                v.Tag = i;

                if (evt.GetX() >= v.Left && evt.GetY() <= v.Bottom)
                    return _listView.IndexOfChild(v);
            }
            return RecyclerView.NoPosition;
        }

        private void RaiseOnSwipeEvent(int listIdx, SwipeDirection direction)
        {
            if (listIdx == RecyclerView.NoPosition)
                return;

            // Copying the delegate first means a handler removed between the null check and the
            // call can't leave it null at the call.
            var firedEvt = OnSwipe;
            if (firedEvt != null)
                firedEvt(listIdx, direction);
        }

        /// <summary>
        /// Virtual so a subclass can change how taps are raised; like the swipe path, it ignores
        /// NoPosition.
        /// </summary>
        protected virtual void RaiseOnTapEvent(int listIdx)
        {
            if (listIdx == RecyclerView.NoPosition)
                return;

            var firedEvt = OnTap;
            if (firedEvt != null)
                firedEvt(listIdx);
        }
    }
}

/*
 * Detects horizontal swipes and taps on either a ListView or a RecyclerView and reports them with
 * the index of the touched row. The constructor sets exactly one of the two views, and
 * GetListIndex branches on which one is non-null. The ListView feeds events through its Touch
 * event; the RecyclerView feeds them through this object as its OnTouchListener. Both paths pass
 * events to a GestureDetector that calls OnDown, OnFling and OnSingleTapUp here. Move events are
 * also recorded as raw screen points, so OnFling has a start and an end when no down event exists;
 * those points are reset after each fling.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Binding.Views;
using System;
using System.Drawing;
using DortaRia.Common.MobileLogging;
using Math = System.Math;
using View = Android.Views.View;

namespace DortaRia.Droid.ViewHelpers.Gestures
{
    public class ListSwipeGestureListener : Java.Lang.Object, GestureDetector.IOnGestureListener, View.IOnTouchListener
    {
        private const int SWIPE_THRESHOLD = 100;
        private const int SWIPE_VELOCITY_THRESHOLD = 100;

        private readonly Android.Widget.ListView _listView;
        private readonly RecyclerView _recyclerView;
        private GestureDetector _gestureDetector;
        private MotionEvent _lastDownEvent;

        /// <summary>
        /// Start and end of the current drag in raw screen coordinates. An all-zero point counts as
        /// unset, which is how OnTouch and ClearMovePointers tell the first move from later ones.
        /// </summary>
        private PointF _movePointFFrom;
        private PointF _movePointFTo;

        public event Action<int, SwipeDirection> OnSwipe;
        public event Action<int> OnTap;

        public ListSwipeGestureListener(Android.Widget.ListView listView)
        {
            _listView = listView;
            _recyclerView = null;
            _gestureDetector = new GestureDetector(listView.Context, this);

            _listView.Touch += HandleTouchEvent;
        }

        public ListSwipeGestureListener(RecyclerView recyclerView)
        {
            _recyclerView = recyclerView;
            _listView = null;
            _gestureDetector = new GestureDetector(recyclerView.Context, this);

            // With this object as the touch listener, its OnTouch return value decides whether the
            // RecyclerView treats the event as consumed.
            _recyclerView.SetOnTouchListener(this);
        }

        public bool OnTouch(View? v, MotionEvent? e)
        {
            if (e.Action == MotionEventActions.Move)
            {
                // The first Move after a reset fixes the start, and every later Move overwrites
                // the end. A drag from (10,200) through (60,205) to (180,210) keeps (10,200) and
                // (180,210).
                if (_movePointFFrom.IsEmpty)
                    _movePointFFrom = new PointF(e.RawX, e.RawY);
                else
                    _movePointFTo = new PointF(e.RawX, e.RawY);
            }

            try
            {
                return _gestureDetector.OnTouchEvent(e);
            }
            catch (ObjectDisposedException ex)
            {
                Log.Error(ex, "GestureDetectorRecreated-OnTouch");
                _gestureDetector = new GestureDetector(v?.Context, this);
                return _gestureDetector.OnTouchEvent(e);
            }
        }

        private void HandleTouchEvent(object? sender, View.TouchEventArgs? args)
        {
            try
            {
                _gestureDetector.OnTouchEvent(args.Event);
            }
            catch (ObjectDisposedException ex)
            {
                Log.Error(ex, "GestureDetectorRecreated-HandleTouchEvent");
                _gestureDetector = new GestureDetector((sender as View)?.Context, this);
                _gestureDetector.OnTouchEvent(args.Event);
            }

            // Left unhandled so the ListView still scrolls and clicks after the detector has seen
            // the event.
            args.Handled = false;
        }

        public bool OnDown(MotionEvent e)
        {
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
                PointF pointFrom;
                PointF pointTo;

                // Down-event coordinates are relative to the view, while the recorded move points
                // are raw screen coordinates. The move points are used only when neither the
                // fling's first event nor the stored down event exists, and both points must be
                // set.
                if (e1 is not null)
                {
                    pointFrom = ConvertToPointF(e1);
                    pointTo = ConvertToPointF(e2!);
                }
                else if (!_movePointFFrom.IsEmpty && !_movePointFTo.IsEmpty)
                {
                    pointFrom = _movePointFFrom;
                    pointTo = _movePointFTo;
                }
                else
                {
                    // With no usable start point the fling is ignored, and the move points are
                    // cleared so the next drag starts fresh.
                    ClearMovePointers();
                    return false;
                }

                float diffY = pointTo.Y - pointFrom.Y;
                float diffX = pointTo.X - pointFrom.X;

                if (Math.Abs(diffX) > Math.Abs(diffY))
                {
                    if (Math.Abs(diffX) > SWIPE_THRESHOLD && Math.Abs(velocityX) > SWIPE_VELOCITY_THRESHOLD)
                    {
                        // The index comes from the start point, so the swipe belongs to the row
                        // where the drag began.
                        int listIdx = GetListIndex(pointFrom);

                        if (diffX > 0)
                            RaiseOnSwipeEvent(listIdx, SwipeDirection.Right);
                        else
                            RaiseOnSwipeEvent(listIdx, SwipeDirection.Left);
                    }
                    // result is true for any mostly horizontal fling, even one below the
                    // thresholds; an exception leaves it false.
                    result = true;
                }
            }
            catch (System.Exception) { }

            // Clearing after every fling that passes the guards keeps a finished drag's points out
            // of the next gesture.
            ClearMovePointers();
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
            RaiseOnTapEvent(GetListIndex(ConvertToPointF(e)));
            return false;
        }

        /// <summary>
        /// For a ListView, the result is the adapter's item id at the touched position, not the
        /// position itself. For a RecyclerView, it is the adapter position of the child under the
        /// point.
        /// </summary>
        private int GetListIndex(PointF pointF)
        {
            if (_listView is not null)
            {
                int position = _listView.PointToPosition((int)pointF.X, (int)pointF.Y);
                return (int)_listView.Adapter.GetItemId(position);
            }

            View child = _recyclerView.FindChildViewUnder((int)pointF.X, (int)pointF.Y);
            return _recyclerView.GetChildAdapterPosition(child);
        }

        private void RaiseOnSwipeEvent(int listIdx, SwipeDirection direction)
        {
            if (listIdx == RecyclerView.NoPosition)
                return;

            OnSwipe?.Invoke(listIdx, direction);
        }

        private void RaiseOnTapEvent(int listIdx)
        {
            if (listIdx == RecyclerView.NoPosition)
                return;

            OnTap?.Invoke(listIdx);
        }

        /// <summary>
        /// PointF is a struct held in fields, so setting its coordinates here resets the stored
        /// values in place. Zero in both coordinates makes IsEmpty true again.
        /// </summary>
        private void ClearMovePointers()
        {
            _movePointFFrom.X = 0;
            _movePointFFrom.Y = 0;
            _movePointFTo.X = 0;
            _movePointFTo.Y = 0;
        }

        private PointF ConvertToPointF(MotionEvent motionEvent)
        {
            // A null event becomes (0,0), so such a tap is resolved at the view's top-left corner.
            if (motionEvent is null)
                return new PointF();

            return new PointF(motionEvent.GetX(), motionEvent.GetY());
        }
    }
}

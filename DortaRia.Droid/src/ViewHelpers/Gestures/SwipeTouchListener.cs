/*
 * Handles touches on the RecyclerView during and after a swipe, built by
 * RecyclerViewSwipeHelper.OnChildDraw with that frame's values. While no buttons are open, a
 * release or cancel uses the stored dX to decide whether one side's buttons stay open. While
 * buttons are open, the next touch-up closes them, restores row clicks, detaches this listener and
 * runs the action of any button under the release point.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace DortaRia.Droid.ViewHelpers.Gestures
{
    public class SwipeTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        private float _dX;
        private float _dY;
        private Canvas _canvas;
        private RecyclerView _recyclerView;
        private RecyclerView.ViewHolder _viewHolder;
        private RecyclerViewSwipeHelper _swipeHelper;
        private int _actionState;
        private bool _isCurrentlyActive;

        public SwipeTouchListener(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive, RecyclerViewSwipeHelper swipeHelper)
        {
            _dX = dX;
            _dY = dY;
            _canvas = c;
            _recyclerView = recyclerView;
            _viewHolder = viewHolder;
            _swipeHelper = swipeHelper;
            _actionState = actionState;
            _isCurrentlyActive = isCurrentlyActive;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            if (_swipeHelper.ButtonState == SwipeButtonsStates.Gone)
            {
                // Up or Cancel ends the finger's swipe; the flag makes the helper report no
                // direction, so the row is not swiped away.
                _swipeHelper.IsSwipeBack = e.Action == MotionEventActions.Cancel || e.Action == MotionEventActions.Up;

                if (_swipeHelper.IsSwipeBack)
                {
                    // Example: with right-edge buttons totalling 400, a release at dX -450 opens
                    // them; at -300 nothing opens and the row settles back.
                    if (_dX < -_swipeHelper.TotalButtonWidth(SwipeDirection.Left))
                    {
                        _swipeHelper.ButtonState = SwipeButtonsStates.RightVisible;
                    }
                    else if (_dX > _swipeHelper.TotalButtonWidth(SwipeDirection.Right))
                    {
                        _swipeHelper.ButtonState = SwipeButtonsStates.LeftVisible;
                    }

                    if (_swipeHelper.ButtonState != SwipeButtonsStates.Gone)
                    {
                        _swipeHelper.SetItemsClickable(_recyclerView, false);
                    }
                }
            }
            else if (e.Action == MotionEventActions.Up)
            {
                var buttonState = _swipeHelper.ButtonState; // Need to save it because the next line resets it to Gone
                _swipeHelper.ButtonState = SwipeButtonsStates.Gone;
                // Redraws the row at offset 0 with Gone. That call also installs a fresh
                // SwipeTouchListener, which the next line removes, so this order matters.
                _swipeHelper.OnChildDraw(_canvas, _recyclerView, _viewHolder, 0f, 0f, _actionState, false);

                _recyclerView.SetOnTouchListener(null);

                _swipeHelper.SetItemsClickable(_recyclerView, true);

                _swipeHelper.IsSwipeBack = false;
                // Clearing this stops OnDraw from painting buttons.
                _swipeHelper.CurrentItemViewHolder = null;

                if (_swipeHelper.MenuItems != null)
                {
                    foreach (var swipeMenuItem in _swipeHelper.MenuItems)
                    {
                        // Tests only buttons on the side that was open, using rectangles stored by
                        // the last DrawButtons call.
                        if ((buttonState == SwipeButtonsStates.LeftVisible && swipeMenuItem.SwipeDirection == SwipeDirection.Right)
                            || (buttonState == SwipeButtonsStates.RightVisible && swipeMenuItem.SwipeDirection == SwipeDirection.Left))
                        {
                            if (swipeMenuItem.ButtonAction != null && swipeMenuItem.ButtonRect.Contains(e.GetX(), e.GetY()))
                            {
                                swipeMenuItem.ButtonAction(_viewHolder.AdapterPosition);
                            }
                        }
                    }
                }
            }

            // Returns false so the RecyclerView still handles the touch itself.
            return false;
        }
    }
}

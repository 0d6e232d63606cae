/*
 * Drives swipe-to-reveal buttons on RecyclerView rows as an ItemTouchHelper callback. Menu items
 * whose SwipeDirection is Right become buttons at the row's left edge, and Left items become
 * buttons at the right edge. While ButtonState is Gone, OnChildDraw hands each frame's offset to a
 * fresh SwipeTouchListener, which decides on release whether one side stays open. While a side is
 * open, the row is clamped at least the buttons' width away. OnDraw paints buttons for the row
 * recorded in CurrentItemViewHolder. IsSwipeBack and ButtonState are shared with
 * SwipeTouchListener.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace DortaRia.Droid.ViewHelpers.Gestures
{
    public class RecyclerViewSwipeHelper : AndroidX.RecyclerView.Widget.ItemTouchHelper.Callback
    {
        #region Fields

        /// <summary>
        /// Not a true constant: DrawButtons overwrites it per item (150 or 250), so TourView's
        /// swipe clamp uses whatever the last drawn button set.
        /// </summary>
        public static float ButtonWidth = 150;
        /// <summary>
        /// Gap in pixels between neighbouring buttons on one side; DrawButtons takes it off the
        /// inner edge of every button after the first.
        /// </summary>
        public const int PaddingBetweenButtons = 2;
        /// <summary>
        /// Inset in pixels at the top and bottom of each button rectangle.
        /// </summary>
        public const int PaddingVertical = 2;

        /// <summary>
        /// While true, ConvertToAbsoluteDirection reports no direction, so the release is not
        /// treated as a completed swipe and the row is not swiped away.
        /// </summary>
        public bool IsSwipeBack { get; set; }

        /// <summary>
        /// Which side's buttons are open; Gone means none. SwipeTouchListener sets it on release.
        /// </summary>
        public SwipeButtonsStates ButtonState { get; set; }

        public AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder CurrentItemViewHolder { get; set; }

        public List<SwipeMenuItem> MenuItems { get; set; }

        /// <summary>
        /// Counts the buttons at the left edge, that is items revealed by swiping right; 0 when
        /// MenuItems is null.
        /// </summary>
        public int NumOfLeftButtons => MenuItems?.Count(i => i.SwipeDirection == SwipeDirection.Right) ?? 0;

        public int NumOfRightButtons => MenuItems?.Count(i => i.SwipeDirection == SwipeDirection.Left) ?? 0;

        #endregion

        #region Constructors

        public RecyclerViewSwipeHelper(List<SwipeMenuItem> menuItems = null)
        {
            MenuItems = menuItems;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Allows no dragging and only the swipe directions that have buttons: with only Left
        /// items, a row can be swiped left but not right.
        /// </summary>
        public override int GetMovementFlags(AndroidX.RecyclerView.Widget.RecyclerView recyclerView, AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder viewHolder)
        {
            var dragFlags = 0;
            if (NumOfLeftButtons > 0)
            {
                dragFlags |= ItemTouchHelper.Right;
            }
            if (NumOfRightButtons > 0)
            {
                dragFlags |= ItemTouchHelper.Left;
            }

            return MakeMovementFlags(0, dragFlags);
        }

        /// <summary>
        /// Rows are never reordered, and OnSwiped does nothing, so a swipe only reveals buttons and
        /// never removes a row.
        /// </summary>
        public override bool OnMove(AndroidX.RecyclerView.Widget.RecyclerView recyclerView, AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder viewHolder, AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder target)
        {
            return false;
        }

        public override void OnSwiped(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder viewHolder, [GeneratedEnum] int direction) { }

        public override int ConvertToAbsoluteDirection(int flags, int layoutDirection)
        {
            if (IsSwipeBack)
            {
                // Stays set while buttons are open so later releases also report no direction; it
                // is cleared once ButtonState is back to Gone.
                IsSwipeBack = ButtonState != SwipeButtonsStates.Gone;
                
                return 0;
            }

            return base.ConvertToAbsoluteDirection(flags, layoutDirection);
        }

        public override void OnChildDraw(Canvas c, AndroidX.RecyclerView.Widget.RecyclerView recyclerView, AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
        {
            if (actionState == ItemTouchHelper.ActionStateSwipe) // Swiping 
            {
                // Calculating if swipe or a regular dragging
                if (ButtonState != SwipeButtonsStates.Gone)
                {
                    // Keeps the row pulled open by at least the total button width: with left-edge
                    // buttons of 150 and 250, a dX of 120 becomes 400; with right-edge buttons
                    // totalling 150, a dX of -60 becomes -150.
                    dX = ButtonState == SwipeButtonsStates.LeftVisible ? System.Math.Max(dX, TotalButtonWidth(SwipeDirection.Right)) : System.Math.Min(dX, -TotalButtonWidth(SwipeDirection.Left));

                    // Call super class
                    base.OnChildDraw(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive);
                }
                else
                {
                    // A new listener is installed on every frame, so the one active at release
                    // holds that frame's dX.
                    recyclerView.SetOnTouchListener(new SwipeTouchListener(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive, this));
                }
            }

            if (ButtonState == SwipeButtonsStates.Gone)
            { 
                base.OnChildDraw(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive);
            }
            
            // Recorded so OnDraw knows which row to paint buttons for; SwipeTouchListener clears
            // it once the buttons close.
            CurrentItemViewHolder = viewHolder;
        }

        internal float TotalButtonWidth(SwipeDirection direction)
        {
            return MenuItems?.Where(i => i.SwipeDirection == direction).Sum(WidthOf) ?? 0f;
        }

        /// <summary>
        /// Titles longer than 7 characters get a 250-pixel button and shorter ones 150: "Delete"
        /// gives 150, "Archive it" gives 250.
        /// </summary>
        private static float WidthOf(SwipeMenuItem menuItem)
        {
            return menuItem.Title.Length > 7 ? 250 : 150;
        }

        /// <summary>
        /// Changes only the currently attached child views; used to stop row clicks while buttons
        /// are open and to restore them afterwards.
        /// </summary>
        public void SetItemsClickable(AndroidX.RecyclerView.Widget.RecyclerView recyclerView, bool isClickable)
        {
            for (var i = 0; i < recyclerView.ChildCount; ++i)
            {
                recyclerView.GetChildAt(i).Clickable = isClickable;
            }
        }

        /// <summary>
        /// Lays right-edge buttons from the right edge inward and left-edge buttons from the left
        /// edge outward. With itemView.Right 1080 and right-edge widths 150 then 250, the first
        /// spans 930 to 1080 and the second 680 to 928, with the 2-pixel gap taken from its inner
        /// side.
        /// </summary>
        private void DrawButtons(Canvas c, AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder viewHolder)
        {
            if (MenuItems == null)
                return;
            
            var itemView = viewHolder.ItemView;
            
            var p = new Paint();

            var leftButtonsWidth = 0f;
            var rightButtonsWidth = 0f;

            for (var i = 0; i < MenuItems.Count; i++)
            {
                var menuItem = MenuItems[i];
                
                ButtonWidth = WidthOf(menuItem);
                
                float leftBound;
                float rightBound;
                var isRight = menuItem.SwipeDirection == SwipeDirection.Left;

                if (isRight)
                {
                    leftBound = itemView.Right - rightButtonsWidth - ButtonWidth;
                    rightBound = itemView.Right - rightButtonsWidth - (rightButtonsWidth > 0 ? PaddingBetweenButtons : 0);

                    rightButtonsWidth += ButtonWidth;
                }
                else // Left
                {
                    leftBound = itemView.Left + leftButtonsWidth + (leftButtonsWidth > 0 ? PaddingBetweenButtons : 0);
                    rightBound = itemView.Left + leftButtonsWidth + ButtonWidth;

                    leftButtonsWidth += ButtonWidth;
                }

                // Stored on the item so SwipeTouchListener can hit-test the release point against
                // it.
                menuItem.ButtonRect = new RectF(leftBound, itemView.Top + PaddingVertical, rightBound, itemView.Bottom - PaddingVertical);

                // Draw background
                p.Color = menuItem.BackgroundColor;
                c.DrawRect(menuItem.ButtonRect, p);

                DrawText(
                    MenuItems[i].Title,
                    c,
                    menuItem.ButtonRect,
                    p,
                    itemView);
            }
        }

        private void DrawText(string text, Canvas c, RectF button, Paint p, View itemView)
        {
            p.Color = Color.White;
            p.AntiAlias = true;
            p.TextSize = itemView.Resources.GetDimension(Resource.Dimension.subject);
            var textWidth = p.MeasureText(text);
            var xPos = (button.CenterX() - (textWidth / 2));
            // Ascent is negative, so subtracting half of ascent plus descent from the centre
            // places the baseline with the glyphs vertically centred in the button.
            var yPos = (int)((button.CenterY() - (p.Descent() + p.Ascent()) / 2));
            c.DrawText(text, xPos, yPos, p);
        }

        /// <summary>
        /// Not an ItemTouchHelper override, so it runs only when called from elsewhere. It paints
        /// only for a row recorded by OnChildDraw and not yet cleared.
        /// </summary>
        public void OnDraw(Canvas c)
        {
            if (CurrentItemViewHolder != null)
            {
                DrawButtons(c, CurrentItemViewHolder);
            }
        }
        #endregion
    }
}

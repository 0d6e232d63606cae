/*
 * Describes one swipe button. Title sets its width, SwipeDirection picks its side, DrawButtons
 * fills ButtonRect, and SwipeTouchListener hit-tests that rectangle before calling ButtonAction.
 */
using System;
using Android.Graphics;

namespace DortaRia.Droid.ViewHelpers.Gestures
{
    public class SwipeMenuItem
    {
        public string Title { get; set; }
        public Color BackgroundColor { get; set; }
        public Action<int> ButtonAction { get; set; } // int = ViewHolder's AdapterPosition
        public RectF ButtonRect { get; set; }
        public SwipeDirection SwipeDirection { get; set; }
    }
}

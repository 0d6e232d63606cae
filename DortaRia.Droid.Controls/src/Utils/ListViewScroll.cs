/*
 * Smoothly scrolls a list view to a position with a top offset, re-issuing the scroll each time
 * scrolling goes idle until the position is visible or the user touches the list. The static entry
 * point clears the shared touch flag, adds a one-shot touch handler and installs a listener that
 * holds the target. The listener removes itself and the touch handler once it stops.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace DortaRia.Droid.Controls.Utils
{
    public class ListViewScroll : Java.Lang.Object, AbsListView.IOnScrollListener
    {
        private const int ScrollDuration = 500;
        private readonly int _pos;
        private readonly int _offset;
        /// <summary>
        /// The flag is static, so every list shares it, and starting a new scroll re-enables any
        /// scroll already in progress.
        /// </summary>
        private static bool _canScroll = true;

        public ListViewScroll(int position, int off)
        {
            _pos = position;
            _offset = off;
        }

        public static void SmoothScrollToPositionFromTop(AbsListView view, int pos, int offset)
        {
            _canScroll = true;
            view.Touch += DisableCanScroll;
            view.SetOnScrollListener(new ListViewScroll(pos, offset));

            if (_canScroll)
            {
                if (pos > 3)
                {
                    // Jumping to three items before the target first shortens the smooth scroll;
                    // for example, target 10 jumps to 7.
                    view.SetSelection(pos - 3);
                }
                view.SmoothScrollToPositionFromTop(pos, offset, ScrollDuration);
            }
       }

        public void OnScrollStateChanged(AbsListView view, ScrollState scrollState)
        {
            if (scrollState == ScrollState.Idle)
            {
                if (_canScroll && !PositionIsAlreadyVisible(view))
                {
                    view.SmoothScrollToPositionFromTop(_pos, _offset, ScrollDuration);
                }
                else
                {
                    view.SetOnScrollListener(null);
                    view.Touch -= DisableCanScroll;
                }
            }
        }

        private bool PositionIsAlreadyVisible(AdapterView view)
        {
            // When the target is not the last item and more than two children are laid out, it
            // must lie strictly before the last visible position; the last item only needs to be
            // at or before it.
            if ((_pos < view.Count - 1) && view.ChildCount > 2)
            {
                return _pos < view.LastVisiblePosition;
            }
            
            return _pos <= view.LastVisiblePosition;
        }

        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
        }

        private static void DisableCanScroll(object sender, View.TouchEventArgs touchEventArgs)
        {
            // A touch stops further re-scrolling, and the handler removes itself so it runs only
            // once.
            _canScroll = false;
            ((View)sender).Touch -= DisableCanScroll;
        }
    }
}

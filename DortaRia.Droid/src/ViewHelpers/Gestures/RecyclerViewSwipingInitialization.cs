/*
 * Extension that wires swipe buttons into a RecyclerView. A RecyclerViewSwipeHelper and
 * ItemTouchHelper are attached only when items is non-empty, but the divider decoration is always
 * added, receiving a null helper when there are no items.
 */
using System.Collections.Generic;
using Android.App;
using AndroidX.RecyclerView.Widget;

namespace DortaRia.Droid.ViewHelpers.Gestures
{
    public static class RecyclerViewSwipingInitialization
    {
        public static void InitSwiping(this RecyclerView view, List<SwipeMenuItem> items, Activity activity, bool showLastDivider = true)
        {
            RecyclerViewSwipeHelper recyclerViewSwipeHelper = null;
            if (items?.Count > 0)
            {
                recyclerViewSwipeHelper = new RecyclerViewSwipeHelper(items);
                var itemTouchHelper = new ItemTouchHelper(recyclerViewSwipeHelper);
                itemTouchHelper.AttachToRecyclerView(view);
            }

            view.AddItemDecoration(new RecyclerViewDividerItemDecoration(activity, recyclerViewSwipeHelper , showLastDivider));
        }
    }
}

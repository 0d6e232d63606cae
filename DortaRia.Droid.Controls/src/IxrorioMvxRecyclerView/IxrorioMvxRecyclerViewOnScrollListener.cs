/*
 * Runs a callback each time a recycler view's scroll state turns to dragging.
 */
using AndroidX.RecyclerView.Widget;
using System;

namespace DortaRia.Droid.Controls.IxrorioMvxRecyclerView
{
    public class IxrorioMvxRecyclerViewOnScrollListener : RecyclerView.OnScrollListener
    {
        private readonly Action _onScrolledAction;

        public IxrorioMvxRecyclerViewOnScrollListener(Action onScrolledAction)
        {
            _onScrolledAction = onScrolledAction;
        }

        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            // The settling and idle states do not trigger it, so a fling fires it once, at the
            // start of the drag.
            if (newState == RecyclerView.ScrollStateDragging)
            {
                _onScrolledAction?.Invoke();
            }

            base.OnScrollStateChanged(recyclerView, newState);
        }
    }
}

/*
 * Wires swipe gestures on the measuring-system receive list to the receive view model: a left
 * swipe on a row removes that order and a right swipe includes it. Every swipe is logged.
 */
using System.Linq;
using Android.Views;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.Tour;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Controls.IxrorioMvxListView;
using DortaRia.Droid.ViewHelpers.Gestures;

namespace DortaRia.Droid.ViewHelpers
{
    public static class ListSwipe
    {
        public static void InstallForMeasuringSystemReceiveList(this View view, IRegisterUI registerUi)
        {
            var listSwipeListener =
                new ListSwipeGestureListener(
                    view.FindViewById<IxrorioMvxListViewHeaderFooter>(Resource.Id.measuringsystemreceivelist)
                ); ;

            listSwipeListener.OnSwipe +=
                (i, direction) =>
                {
                    // The view model is fetched again on each swipe; if it isn't a
                    // measuring-system receive view model, the swipe only logs its actual type (or
                    // null) and ends.
                    var mms = registerUi.ReceiveViewModel as IMeasuringSystemReceiveOrderViewModel;
                    if (mms is null)
                    {
                        Log.Event("ListSwipe - nothing done", new() { { "ReceiveVMType", registerUi.ReceiveViewModel?.GetType().ToString() } });
                        return;
                    }

                    // A snapshot list lets the row index be bounds-checked against, and resolved
                    // in, the same set of visible orders.
                    var visibleDatas = mms.VisibleReceivedOrders.ToList();
                    Log.Event("ListSwipe", new()
                    {
                        { "VisibleReceivedOrders.Count", visibleDatas.Count.ToString() },
                        { "Selected Item", i.ToString() },
                        { "SwipeDirection", direction.ToString() }
                    });
                    // Indices outside 0..Count-1, such as -1, and any other direction change
                    // nothing; with 3 visible orders only 0, 1 and 2 act.
                    if (direction == SwipeDirection.Left && i > -1 && i < visibleDatas.Count)
                    {
                        mms.RemoveItem(visibleDatas[i]);
                    }
                    else if (direction == SwipeDirection.Right && i > -1 && i < visibleDatas.Count)
                    {
                        mms.IncludeItem(visibleDatas[i]);
                    }
                };
        }
    }
}

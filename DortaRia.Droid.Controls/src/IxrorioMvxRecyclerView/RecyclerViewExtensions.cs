/*
 * Adds a divider decoration to a recycler view from a drawable resource. It matches a linear
 * layout manager's orientation and picks the header-aware divider for
 * IxrorioMvxRecyclerViewHeaderFooter.
 */
using Android.Content.Res;
using Android.Graphics.Drawables;
using AndroidX.RecyclerView.Widget;

namespace DortaRia.Droid.Controls.IxrorioMvxRecyclerView
{
    public static class RecyclerViewExtensions
    {
        public static void SetDivider(this RecyclerView recyclerView, int drawableId)
        {
            // Without a LinearLayoutManager, for example when no layout manager is set, the
            // divider is vertical.
            var orientation = (recyclerView.GetLayoutManager() as LinearLayoutManager)?.Orientation ?? RecyclerView.Vertical;
            DividerItemDecoration? itemDecoration = default;
            Drawable? drawable = recyclerView.Resources?.GetDrawable(drawableId, recyclerView.Context?.Theme);

            if (recyclerView is IxrorioMvxRecyclerViewHeaderFooter)
            {
                itemDecoration = new IxrorioMvxRecyclerViewHeaderFooterDivider(recyclerView.Context, orientation, drawable);
            }
            else
            {
                itemDecoration = new DividerItemDecoration(recyclerView.Context, orientation);
            }

            if (itemDecoration != null)
            {
                // The drawable is set on both kinds, replacing the default divider of
                // DividerItemDecoration.
                itemDecoration.Drawable = drawable;
                recyclerView.AddItemDecoration(itemDecoration);
            }
        }
    }
}

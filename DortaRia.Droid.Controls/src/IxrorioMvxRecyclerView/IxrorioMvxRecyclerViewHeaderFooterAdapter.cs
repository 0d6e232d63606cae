/*
 * Extends the MvvmCross recycler adapter with an optional header row before the bound items and an
 * optional footer row after them. A layout id of 0 means none; otherwise ItemCount adds a row and
 * positions shift. GetItemViewType maps each position to the header type, the footer type or the
 * base type of the shifted item. OnCreateViewHolder inflates the matching holder, and
 * OnBindViewHolder binds the header and footer to the adapter's data context rather than to an
 * item.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace DortaRia.Droid.Controls.IxrorioMvxRecyclerView
{
    public class IxrorioMvxRecyclerViewHeaderFooterAdapter : MvxRecyclerAdapter
    {
        internal const int DefaultLayoutId = 0;
        /// <summary>
        /// The header and footer view types are -1 and 1, which the divider decoration also reads
        /// to skip those rows.
        /// </summary>
        internal const int ViewHolderTypeHeader = -1;
        internal const int ViewHolderTypeFooter = 1;

        public int HeaderLayoutId { get; set; }

        public int FooterLayoutId { get; set; }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            MvxRecyclerViewHolder? vh = null;

            // Each header or footer holder gets its own binding context, which shares the
            // adapter's inflater.
            var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);

            if (viewType == ViewHolderTypeHeader)
            {
                vh = new IxrorioMvxRecyclerViewHeaderViewHolder(context.BindingInflate(HeaderLayoutId, parent, false), context)
                {
                    Id = HeaderLayoutId
                };
            }

            if (viewType == ViewHolderTypeFooter)
            {
                vh = new IxrorioMvxRecyclerViewFooterViewHolder(context.BindingInflate(FooterLayoutId, parent, false), context)
                {
                    Id = FooterLayoutId
                };
            }

            if (vh != null)
            {
                // Taps on the header or footer run the item commands with null as the parameter
                // instead of an item.
                vh.Click += (sender, args) => ItemClick?.Execute(null);
                vh.LongClick += (sender, args) => ItemLongClick?.Execute(null);
                return vh;
            }

            return base.OnCreateViewHolder(parent, viewType);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is IxrorioMvxRecyclerViewHeaderViewHolder headerViewHolder)
            {
                headerViewHolder.DataContext = BindingContext.DataContext;
                return;
            }

            if (holder is IxrorioMvxRecyclerViewFooterViewHolder footerViewHolder)
            {
                footerViewHolder.DataContext = BindingContext.DataContext;
                return;
            }

            // With a header, adapter position 1 is item 0, so one is subtracted before the base
            // binds the item.
            base.OnBindViewHolder(holder, HeaderLayoutId != DefaultLayoutId ? position - 1 : position);
        }

        public override int GetItemViewType(int position)
        {
            if (position == 0 && HeaderLayoutId != DefaultLayoutId)
            {
                return ViewHolderTypeHeader;
            }

            int headerCount = HeaderLayoutId != DefaultLayoutId ? 1 : 0;

            // base.ItemCount counts only the bound items, so with 3 items and a header the footer
            // sits at position 4.
            if (position == base.ItemCount + headerCount && FooterLayoutId != DefaultLayoutId)
            {
                return ViewHolderTypeFooter;
            }

            // Positions shift the same way as in OnBindViewHolder: with a header, position 2 asks
            // the base for item 1.
            return base.GetItemViewType(position - headerCount);
        }

        public override int ItemCount
        {
            get
            {
                int itemCount = base.ItemCount;

                if (HeaderLayoutId != DefaultLayoutId)
                {
                    itemCount++;
                }

                if (FooterLayoutId != DefaultLayoutId)
                {
                    itemCount++;
                }

                return itemCount;
            }
        }
    }
}

/*
 * Puts the header rows, then the wrapped adapter's rows, then the footer rows into one list for an
 * Android list view. Every position-based call goes through ItemPosition, which either picks a
 * fixed row or shifts the position down by the header count before handing it to the wrapped
 * adapter. GetPosition does the reverse shift. The header and footer lists are held by reference,
 * so their counts are read again on each call.
 */
using System.Collections;
using System.Collections.Generic;
using Android.Database;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Views;

namespace DortaRia.Droid.Controls.IxrorioMvxListView
{
    /// <summary>
    /// Wraps the item adapter of an IxrorioMvxListViewHeaderFooter: the header views come first,
    /// then the bound items, then the footer views. Items, templates and data set changes are the
    /// wrapped adapter's; header and footer rows carry their FixedViewInfo data.
    /// </summary>
    public class IxrorioMvxListViewHeaderFooterAdapter : BaseAdapter, IMvxAdapter
    {
        // The view type Android's list view gives header and footer rows, which it never recycles.
        private const int ItemViewTypeHeaderOrFooter = -2;

        private readonly IList<ListView.FixedViewInfo> _headers;
        private readonly IList<ListView.FixedViewInfo> _footers;
        private readonly IMvxAdapter _adapter;

        public IxrorioMvxListViewHeaderFooterAdapter(IList<ListView.FixedViewInfo> headers, IList<ListView.FixedViewInfo> footers, IMvxAdapter adapter)
        {
            // A null header or footer list becomes an empty one, so Count and ItemPosition can
            // read and index both lists without null checks.
            _headers = headers ?? new List<ListView.FixedViewInfo>();
            _footers = footers ?? new List<ListView.FixedViewInfo>();
            _adapter = adapter;
        }

        public IEnumerable ItemsSource
        {
            get => _adapter.ItemsSource;
            set => _adapter.ItemsSource = value;
        }

        public int ItemTemplateId
        {
            get => _adapter.ItemTemplateId;
            set => _adapter.ItemTemplateId = value;
        }

        public int DropDownItemTemplateId
        {
            get => _adapter.DropDownItemTemplateId;
            set => _adapter.DropDownItemTemplateId = value;
        }

        /// <summary>
        /// For example, 2 headers, 5 items and 1 footer give 8 rows.
        /// </summary>
        public override int Count => _headers.Count + _adapter.Count + _footers.Count;

        /// <summary>
        /// Header and footer rows report type -2, which the list view leaves out of recycling, so
        /// only the wrapped adapter's view types are counted.
        /// </summary>
        public override int ViewTypeCount => _adapter.ViewTypeCount;

        /// <summary>
        /// Returning false makes the list view ask IsEnabled for each row, so a header or footer's
        /// IsSelectable is honoured.
        /// </summary>
        public override bool AreAllItemsEnabled() => false;

        /// <summary>
        /// Maps a list position to the wrapped adapter's position, or gives the header or footer
        /// row at that position; a position under no row (-1) maps to a negative one.
        /// </summary>
        private int ItemPosition(int position, out ListView.FixedViewInfo fixedView)
        {
            fixedView = null;
            if (position >= 0 && position < _headers.Count)
            {
                fixedView = _headers[position];
                return -1;
            }

            int itemPosition = position - _headers.Count;
            // With 2 headers, 5 items and 1 footer, position 4 gives item 2, and position 7 gives
            // itemPosition 5, which is not below 5, so it picks footer 0.
            if (itemPosition >= _adapter.Count)
            {
                fixedView = _footers[itemPosition - _adapter.Count];
                return -1;
            }

            return itemPosition;
        }

        public override bool IsEnabled(int position)
        {
            int itemPosition = ItemPosition(position, out var fixedView);
            // A fixed row's IsSelectable decides. Any other row asks the wrapped adapter at the
            // shifted position.
            return fixedView?.IsSelectable ?? _adapter.IsEnabled(itemPosition);
        }

        public object GetRawItem(int position)
        {
            int itemPosition = ItemPosition(position, out var fixedView);
            return fixedView != null ? fixedView.Data : _adapter.GetRawItem(itemPosition);
        }

        public int GetPosition(object value)
        {
            int itemPosition = _adapter.GetPosition(value);
            // A negative not-found result passes through unchanged. A found index is shifted past
            // the headers, so item 0 under 2 headers is row 2.
            return itemPosition < 0 ? itemPosition : itemPosition + _headers.Count;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            int itemPosition = ItemPosition(position, out var fixedView);
            return fixedView != null ? fixedView.Data : _adapter.GetItem(itemPosition);
        }

        public override long GetItemId(int position)
        {
            int itemPosition = ItemPosition(position, out var fixedView);
            // Header and footer rows have no item id, so they report -1.
            return fixedView != null ? -1 : _adapter.GetItemId(itemPosition);
        }

        public override int GetItemViewType(int position)
        {
            int itemPosition = ItemPosition(position, out var fixedView);
            return fixedView != null ? ItemViewTypeHeaderOrFooter : _adapter.GetItemViewType(itemPosition);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            int itemPosition = ItemPosition(position, out var fixedView);
            // A fixed row always returns its own view and ignores convertView.
            return fixedView != null ? fixedView.View : _adapter.GetView(itemPosition, convertView, parent);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            int itemPosition = ItemPosition(position, out var fixedView);
            return fixedView != null ? fixedView.View : _adapter.GetDropDownView(itemPosition, convertView, parent);
        }

        // The list follows the wrapped adapter's data set.
        public override void RegisterDataSetObserver(DataSetObserver observer) => _adapter.RegisterDataSetObserver(observer);

        public override void UnregisterDataSetObserver(DataSetObserver observer) => _adapter.UnregisterDataSetObserver(observer);

        /// <summary>
        /// The observers registered on the wrapped adapter, the list view's among them, are the
        /// ones told of the change.
        /// </summary>
        public override void NotifyDataSetChanged() => _adapter.NotifyDataSetChanged();
    }
}

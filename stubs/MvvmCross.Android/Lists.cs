// Stands in for MvvmCross 8's Android half: adapters whose rows are their item template (local:MvxItemTemplate)
// bound to each item, the list, linear-layout and auto-complete views built on them, the row view and the date
// picker; written
// from the app's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }

    public interface IMvxAdapter : IListAdapter, ISpinnerAdapter
    {
        IEnumerable ItemsSource { get; set; }
        int ItemTemplateId { get; set; }
        int DropDownItemTemplateId { get; set; }
        object GetRawItem(int position);
        int GetPosition(object value);
        void NotifyDataSetChanged();
    }

    public interface IMvxAdapterWithChangedEvent : IMvxAdapter
    {
        event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;
    }

    /// <summary>A view group whose children follow an adapter's data set changes.</summary>
    public interface IMvxWithChangeAdapter
    {
        void AdapterOnDataSetChanged(object sender, NotifyCollectionChangedEventArgs eventArgs);
    }

    public interface IMvxListItemView
    {
        int TemplateId { get; }
        View Content { get; }
        object DataContext { get; set; }
    }

    /// <summary>Carries a .NET item where Android expects a Java object.</summary>
    public class MvxJavaContainer : Java.Lang.Object
    {
        public MvxJavaContainer(object value)
        {
            Object = value;
        }

        public object Object { get; }

        public override string ToString() => Object?.ToString() ?? "";
    }

    public static class MvxAttributeHelpers
    {
        /// <summary>The layout named by the MvxItemTemplate attribute ("@layout/name"), or 0.</summary>
        public static int ReadListItemTemplateId(Context context, IAttributeSet attrs)
            => attrs?.GetAttributeResourceValue(null, "MvxItemTemplate", 0) ?? 0;

        public static int ReadDropDownListItemTemplateId(Context context, IAttributeSet attrs)
            => attrs?.GetAttributeResourceValue(null, "MvxDropDownItemTemplate", 0) ?? 0;
    }

    /// <summary>
    /// Rows of an ItemsSource: each row is its item template inflated and bound to the item (a text row showing the
    /// item without a template). A source that announces changes is followed; the change reaches the views on the
    /// UI thread.
    /// </summary>
    public class MvxAdapter : BaseAdapter, IMvxAdapter
    {
        private IEnumerable _itemsSource;

        public MvxAdapter(Context context) : this(context, MvxAndroidBindingContextHelpers.Current())
        {
        }

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext ?? new MvxAndroidBindingContext(context, context as IMvxLayoutInflaterHolder);
        }

        protected Context Context { get; }
        protected IMvxAndroidBindingContext BindingContext { get; }
        public int ItemTemplateId { get; set; }
        public int DropDownItemTemplateId { get; set; }

        [MvxSetToNullAfterBinding]
        public virtual IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                if (ReferenceEquals(_itemsSource, value))
                    return;
                if (_itemsSource is INotifyCollectionChanged old)
                    old.CollectionChanged -= OnItemsSourceCollectionChanged;
                _itemsSource = value;
                // The source's CollectionChanged is subscribed with a plain event handler, so a
                // source that outlives the adapter keeps it alive until ItemsSource is set to
                // something else; MvvmCross subscribes weakly, so the source does not hold the
                // adapter.
                if (_itemsSource is INotifyCollectionChanged changed)
                    changed.CollectionChanged += OnItemsSourceCollectionChanged;
                NotifyDataSetChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            => MvxAndroidMainThread.Run(() => NotifyDataSetChanged(e));

        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e) => base.NotifyDataSetChanged();

        public override int Count => _itemsSource?.Count() ?? 0;

        public virtual object GetRawItem(int position) => ItemAt(_itemsSource, position);

        public virtual int GetPosition(object value)
        {
            var position = 0;
            foreach (var item in _itemsSource ?? Array.Empty<object>())
            {
                if (Equals(item, value))
                    return position;
                position++;
            }
            return -1;
        }

        public override Java.Lang.Object GetItem(int position) => new MvxJavaContainer(GetRawItem(position));

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
            => GetView(position, convertView, parent, ItemTemplateId);

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
            => GetView(position, convertView, parent, DropDownItemTemplateId != 0 ? DropDownItemTemplateId : ItemTemplateId);

        protected virtual View GetView(int position, View convertView, ViewGroup parent, int templateId)
            => position < 0 || position >= Count ? null : GetBindableView(convertView, GetRawItem(position), parent, templateId);

        /// <summary>A row of the same template is reused with the new item; otherwise a new row is made.</summary>
        protected virtual View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            // With no template, this stub makes a bare TextView, or reuses a TextView row, and
            // sets its text to the item's ToString(). MvvmCross instead inflates one of Android's
            // simple built-in item layouts for such rows.
            if (templateId == 0)
            {
                var text = convertView as TextView;
                if (text == null || convertView is IMvxListItemView)
                    text = new TextView(Context);
                text.Text = dataContext?.ToString();
                return text;
            }

            if (convertView is IMvxListItemView row && row.TemplateId == templateId)
            {
                row.DataContext = dataContext;
                return convertView;
            }

            return (View)CreateBindableView(dataContext, parent, templateId);
        }

        protected virtual IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
            => new MvxListItemView(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);

        internal static object ItemAt(IEnumerable source, int position)
        {
            if (source == null || position < 0)
                return null;
            if (source is IList list)
                return position < list.Count ? list[position] : null;
            return source.Cast<object>().ElementAtOrDefault(position);
        }
    }

    public class MvxAdapterWithChangedEvent : MvxAdapter, IMvxAdapterWithChangedEvent
    {
        public MvxAdapterWithChangedEvent(Context context) : base(context)
        {
        }

        public MvxAdapterWithChangedEvent(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        public event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;

        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            base.NotifyDataSetChanged(e);
            DataSetChanged?.Invoke(this, e);
        }
    }

    /// <summary>
    /// An adapter an auto-complete field filters: the rows are the items whose text contains what was typed
    /// (ignoring case); with nothing typed, all items.
    /// </summary>
    public class MvxFilteringAdapter : MvxAdapter, IFilterable
    {
        private List<object> _filtered;
        private string _constraint;

        public MvxFilteringAdapter(Context context) : this(context, MvxAndroidBindingContextHelpers.Current())
        {
        }

        public MvxFilteringAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
            Filter = new ItemFilter(this);
        }

        public Filter Filter { get; }

        public override int Count => _filtered?.Count ?? base.Count;

        public override object GetRawItem(int position) => _filtered != null ? ItemAt(_filtered, position) : base.GetRawItem(position);

        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            _filtered = Match(_constraint);
            NotifyDataSetChanged();
        }

        /// <summary>
        /// This adapter filters the items itself, keeping those whose text contains the typed text
        /// while ignoring case. In MvvmCross the filter does no matching: it only hands the typed
        /// text on as the adapter's PartialText and waits for the view model to replace
        /// ItemsSource.
        /// </summary>
        private List<object> Match(string constraint)
            => string.IsNullOrEmpty(constraint) || ItemsSource == null ? null
                : ItemsSource.Cast<object>().Where(i => i?.ToString()?.Contains(constraint, StringComparison.CurrentCultureIgnoreCase) == true).ToList();

        private sealed class ItemFilter : Filter
        {
            private readonly MvxFilteringAdapter _owner;

            public ItemFilter(MvxFilteringAdapter owner)
            {
                _owner = owner;
            }

            protected override FilterResults PerformFiltering(ICharSequence constraint)
            {
                var text = constraint?.ToString();
                var matches = _owner.Match(text);
                return new FilterResults { Count = matches?.Count ?? _owner.ItemsSource?.Count() ?? 0, Values = new MvxJavaContainer((text, matches)) };
            }

            protected override void PublishResults(ICharSequence constraint, FilterResults results)
            {
                (_owner._constraint, _owner._filtered) = ((string, List<object>))((MvxJavaContainer)results.Values).Object;
                _owner.NotifyDataSetChanged();
            }

            public override ICharSequence ConvertResultToStringFormatted(Java.Lang.Object resultValue)
                => new Java.Lang.String(resultValue?.ToString() ?? "");
        }
    }

    /// <summary>A row: its template inflated into it and bound to the row's data context.</summary>
    public class MvxListItemView : FrameLayout, IMvxListItemView, IMvxBindingContextOwner
    {
        public MvxListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(context)
        {
            TemplateId = templateId;
            var bindingContext = new MvxAndroidBindingContext(context, layoutInflaterHolder, dataContext);
            BindingContext = bindingContext;
            bindingContext.BindingInflate(templateId, this, true);
            Content = GetChildAt(0);
        }

        public IMvxBindingContext BindingContext { get; set; }
        public int TemplateId { get; }
        public View Content { get; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }
    }

    /// <summary>A list whose rows come from an MvxAdapter; a row click runs ItemClick with the row's item (header rows not counted).</summary>
    public class MvxListView : ListView
    {
        public MvxListView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context))
        {
        }

        public MvxListView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            if (adapter != null)
            {
                adapter.ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
                Adapter = adapter;
            }
            base.ItemClick += (s, e) => ExecuteCommandOnItem(ItemClick, e.Position);
            base.ItemLongClick += (s, e) => e.Handled = ExecuteCommandOnItem(ItemLongClick, e.Position);
        }

        protected MvxListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>A new adapter takes over the items and template of the one before.</summary>
        public new IMvxAdapter Adapter
        {
            get => base.Adapter as IMvxAdapter;
            set
            {
                var existing = Adapter;
                if (existing == value)
                    return;
                if (existing != null && value != null)
                {
                    value.ItemsSource = existing.ItemsSource;
                    value.ItemTemplateId = existing.ItemTemplateId;
                }
                base.Adapter = value;
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;
            set
            {
                if (Adapter != null)
                    Adapter.ItemsSource = value;
            }
        }

        public int ItemTemplateId
        {
            get => Adapter?.ItemTemplateId ?? 0;
            set
            {
                if (Adapter != null)
                    Adapter.ItemTemplateId = value;
            }
        }

        public new ICommand ItemClick { get; set; }
        public new ICommand ItemLongClick { get; set; }

        protected bool ExecuteCommandOnItem(ICommand command, int position)
        {
            position -= HeaderViewsCount;
            var item = position >= 0 && position < (Adapter?.Count ?? 0) ? Adapter.GetRawItem(position) : null;
            if (command == null || item == null || !command.CanExecute(item))
                return false;
            command.Execute(item);
            return true;
        }
    }

    /// <summary>A linear layout holding one child per item, following the adapter's changes.</summary>
    public class MvxLinearLayout : LinearLayout, IMvxWithChangeAdapter
    {
        private IMvxAdapterWithChangedEvent _adapter;

        public MvxLinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapterWithChangedEvent(context))
        {
        }

        public MvxLinearLayout(Context context, IAttributeSet attrs, IMvxAdapterWithChangedEvent adapter) : base(context, attrs)
        {
            if (adapter != null)
            {
                Adapter = adapter;
                Adapter.ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            }
            ChildViewRemoved += (s, e) => (e.Child as IMvxBindingContextOwner)?.ClearAllBindings();
        }

        public IMvxAdapterWithChangedEvent Adapter
        {
            get => _adapter;
            protected set
            {
                if (_adapter == value)
                    return;
                if (_adapter != null)
                {
                    _adapter.DataSetChanged -= AdapterOnDataSetChanged;
                    if (value != null)
                    {
                        value.ItemsSource = _adapter.ItemsSource;
                        value.ItemTemplateId = _adapter.ItemTemplateId;
                    }
                }
                _adapter = value;
                if (_adapter != null)
                {
                    _adapter.DataSetChanged += AdapterOnDataSetChanged;
                    this.UpdateDataSetFromChange(_adapter, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public int ItemTemplateId
        {
            get => Adapter.ItemTemplateId;
            set => Adapter.ItemTemplateId = value;
        }

        public void AdapterOnDataSetChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
            => this.UpdateDataSetFromChange(sender, eventArgs);
    }

    public static class MvxViewGroupExtensions
    {
        /// <summary>
        /// Brings the group's children in line with a change of the adapter (the sender): added and removed items
        /// add and remove their views; any other change rebuilds all children.
        /// </summary>
        public static void UpdateDataSetFromChange<TViewGroup>(this TViewGroup group, object sender, NotifyCollectionChangedEventArgs e)
            where TViewGroup : ViewGroup, IMvxWithChangeAdapter
        {
            if (!(sender is IMvxAdapter adapter))
                return;
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null
                && e.NewStartingIndex >= 0 && e.NewStartingIndex <= group.ChildCount && group.ChildCount + e.NewItems.Count == adapter.Count)
            {
                for (var i = 0; i < e.NewItems.Count; i++)
                    group.AddView(adapter.GetView(e.NewStartingIndex + i, null, group), e.NewStartingIndex + i);
                return;
            }
            if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems != null
                && e.OldStartingIndex >= 0 && e.OldStartingIndex + e.OldItems.Count <= group.ChildCount && group.ChildCount - e.OldItems.Count == adapter.Count)
            {
                for (var i = 0; i < e.OldItems.Count; i++)
                    group.RemoveViewAt(e.OldStartingIndex);
                return;
            }
            // Reset, Move and Replace land here, and so does any Add or Remove whose counts do not
            // agree with the adapter; all of them rebuild every child. MvvmCross updates only the
            // affected children for a Replace or a Move.
            group.RemoveAllViews();
            for (var i = 0; i < adapter.Count; i++)
                group.AddView(adapter.GetView(i, null, group));
        }
    }

    /// <summary>A spinner over an MvxAdapter: the row selected becomes SelectedItem; a SelectedItem set selects its row.</summary>
    public class MvxSpinner : Spinner
    {
        private object _selectedItem;

        public MvxSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Adapter = new MvxAdapter(context) { ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs) };
            ItemSelected += (s, e) => SelectedItem = Adapter.GetRawItem(e.Position);
        }

        protected MvxSpinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new IMvxAdapter Adapter
        {
            get => base.Adapter as IMvxAdapter;
            set => base.Adapter = value;
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public event EventHandler SelectedItemChanged;

        public object SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (Equals(_selectedItem, value))
                    return;
                _selectedItem = value;
                var position = Adapter.GetPosition(value);
                if (position >= 0 && position != SelectedItemPosition)
                    SetSelection(position);
                SelectedItemChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>An auto-complete field over an MvxFilteringAdapter; a picked row becomes SelectedObject, which the field shows.</summary>
    public class MvxAutoCompleteTextView : AutoCompleteTextView
    {
        private object _selectedObject;

        public MvxAutoCompleteTextView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxFilteringAdapter(context))
        {
        }

        public MvxAutoCompleteTextView(Context context, IAttributeSet attrs, MvxFilteringAdapter adapter) : base(context, attrs)
        {
            adapter.ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            Adapter = adapter;
            ItemClick += (s, e) => OnItemClick(e.Position);
            // Here PartialTextChanged fires on every edit of the field, and PartialText is the
            // field's text, which the binding can set. In MvvmCross, PartialText is read-only and
            // comes from the adapter's filter, and the event is raised when that filter runs.
            AfterTextChanged += (s, e) => PartialTextChanged?.Invoke(this, EventArgs.Empty);
        }

        protected MvxAutoCompleteTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new MvxFilteringAdapter Adapter
        {
            get => base.Adapter as MvxFilteringAdapter;
            set => base.Adapter = value;
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public int ItemTemplateId
        {
            get => Adapter.ItemTemplateId;
            set => Adapter.ItemTemplateId = value;
        }

        public event EventHandler PartialTextChanged;

        /// <summary>The text typed so far.</summary>
        public string PartialText
        {
            get => Text;
            set
            {
                if (Text != (value ?? ""))
                    Text = value ?? "";
            }
        }

        public event EventHandler SelectedObjectChanged;

        public object SelectedObject
        {
            get => _selectedObject;
            set
            {
                if (Equals(_selectedObject, value))
                    return;
                _selectedObject = value;
                // The field shows the item selected, as a picked row does.
                if (value != null && Text != value.ToString())
                    Text = value.ToString();
                SelectedObjectChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected virtual void OnItemClick(int position) => SelectedObject = Adapter?.GetRawItem(position);
    }

    /// <summary>A date picker with a bindable Value (the day picked); ValueChanged tells the binding of a new day.</summary>
    public class MvxDatePicker : DatePicker
    {
        public MvxDatePicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            DateChanged += (s, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public DateTime Value
        {
            get => DateTime;
            set => DateTime = value;
        }

        public event EventHandler ValueChanged;
    }
}

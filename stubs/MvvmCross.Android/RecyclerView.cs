// Stands in for MvvmCross 8's DroidX RecyclerView: a recycler view whose rows are item templates (chosen by a
// template selector) bound to the items, with item click commands; written from the app's calls.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;

namespace MvvmCross.DroidX.RecyclerView.ItemTemplates
{
    /// <summary>Picks a view type per item and the layout of each view type.</summary>
    public interface IMvxTemplateSelector
    {
        int ItemTemplateId { get; set; }
        int GetItemViewType(object forItemObject);
        int GetItemLayoutId(int fromViewType);
    }

    public abstract class MvxTemplateSelector<TItem> : IMvxTemplateSelector
    {
        public int ItemTemplateId { get; set; }

        public int GetItemViewType(object forItemObject) => SelectItemViewType(forItemObject is TItem item ? item : default);

        public abstract int GetItemLayoutId(int fromViewType);

        protected abstract int SelectItemViewType(TItem forItemObject);
    }

    /// <summary>Every item has the one template.</summary>
    public class MvxDefaultTemplateSelector : IMvxTemplateSelector
    {
        public MvxDefaultTemplateSelector(int itemTemplateId)
        {
            ItemTemplateId = itemTemplateId;
        }

        public int ItemTemplateId { get; set; }
        public int GetItemViewType(object forItemObject) => 0;
        public int GetItemLayoutId(int fromViewType) => ItemTemplateId;
    }
}

namespace MvvmCross.DroidX.RecyclerView
{
    public interface IMvxRecyclerAdapter
    {
        IEnumerable ItemsSource { get; set; }
        IMvxTemplateSelector ItemTemplateSelector { get; set; }
        ICommand ItemClick { get; set; }
        ICommand ItemLongClick { get; set; }
        object GetItem(int viewPosition);
    }

    public interface IMvxRecyclerViewHolder : IMvxBindingContextOwner
    {
        object DataContext { get; set; }
        int Id { get; set; }
    }

    /// <summary>
    /// A recycler view over an MvxRecyclerAdapter. The template comes from local:MvxItemTemplate, or a selector
    /// class named by local:MvxTemplateSelector ("Namespace.Type" or "Namespace.Type, Assembly").
    /// </summary>
    public class MvxRecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
    {
        public MvxRecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0, new MvxRecyclerAdapter())
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs, defStyle, new MvxRecyclerAdapter())
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle)
        {
            if (adapter == null)
                return;
            // This stub always installs a LinearLayoutManager, replacing any layout manager the
            // layout's attributes already set. MvvmCross sets its own only when the view has no
            // layout manager yet.
            SetLayoutManager(new LinearLayoutManager(context));
            var itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            adapter.ItemTemplateSelector = ReadTemplateSelector(attrs, itemTemplateId);
            Adapter = adapter;
        }

        private static IMvxTemplateSelector ReadTemplateSelector(IAttributeSet attrs, int itemTemplateId)
        {
            var name = attrs?.GetAttributeValue(null, "MvxTemplateSelector");
            if (string.IsNullOrWhiteSpace(name))
                return new MvxDefaultTemplateSelector(itemTemplateId);
            var typeName = name.Split(',')[0].Trim();
            var type = Type.GetType(name.Trim()) ?? AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(typeName, false)).FirstOrDefault(t => t != null);
            if (!(type != null && Activator.CreateInstance(type) is IMvxTemplateSelector selector))
                throw new InvalidOperationException($"MvxTemplateSelector {name} is no template selector type");
            selector.ItemTemplateId = itemTemplateId;
            return selector;
        }

        /// <summary>A new adapter takes over the items, selector and commands of the one before.</summary>
        public IMvxRecyclerAdapter Adapter
        {
            get => GetAdapter() as IMvxRecyclerAdapter;
            set
            {
                var existing = Adapter;
                if (existing == value)
                    return;
                if (existing != null && value != null)
                {
                    value.ItemsSource = existing.ItemsSource;
                    value.ItemTemplateSelector = existing.ItemTemplateSelector;
                    value.ItemClick = existing.ItemClick;
                    value.ItemLongClick = existing.ItemLongClick;
                }
                SetAdapter((Adapter)value);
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
            get => Adapter?.ItemTemplateSelector?.ItemTemplateId ?? 0;
            set
            {
                if (Adapter != null)
                    Adapter.ItemTemplateSelector = new MvxDefaultTemplateSelector(value);
            }
        }

        public IMvxTemplateSelector ItemTemplateSelector
        {
            get => Adapter?.ItemTemplateSelector;
            set
            {
                if (Adapter != null)
                    Adapter.ItemTemplateSelector = value;
            }
        }

        public ICommand ItemClick
        {
            get => Adapter?.ItemClick;
            set
            {
                if (Adapter != null)
                    Adapter.ItemClick = value;
            }
        }

        public ICommand ItemLongClick
        {
            get => Adapter?.ItemLongClick;
            set
            {
                if (Adapter != null)
                    Adapter.ItemLongClick = value;
            }
        }
    }

    /// <summary>
    /// Rows of an ItemsSource: each row is the layout the template selector picks for the item, inflated and bound
    /// to the item with a binding context of its own. The binding context the adapter was made in (the list's) is
    /// its BindingContext. A row click runs ItemClick with the row's item.
    /// </summary>
    public class MvxRecyclerAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter, IMvxRecyclerAdapter
    {
        private IEnumerable _itemsSource;
        private IMvxTemplateSelector _itemTemplateSelector;

        public MvxRecyclerAdapter() : this(null)
        {
        }

        public MvxRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
        {
            BindingContext = bindingContext ?? MvxAndroidBindingContextHelpers.Current();
        }

        protected IMvxAndroidBindingContext BindingContext { get; }
        public ICommand ItemClick { get; set; }
        public ICommand ItemLongClick { get; set; }

        public IMvxTemplateSelector ItemTemplateSelector
        {
            get => _itemTemplateSelector;
            set
            {
                if (ReferenceEquals(_itemTemplateSelector, value))
                    return;
                _itemTemplateSelector = value;
                if (_itemsSource != null)
                    NotifyDataSetChanged();
            }
        }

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
                if (_itemsSource is INotifyCollectionChanged changed)
                    changed.CollectionChanged += OnItemsSourceCollectionChanged;
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Any change to the collection redraws every row in this stub. MvvmCross's adapter turns
        /// adds, removes, moves and replacements into the matching item-range notifications, and it
        /// does a full refresh only on a reset.
        /// </summary>
        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            => Platforms.Android.MvxAndroidMainThread.Run(NotifyDataSetChanged);

        public override int ItemCount => _itemsSource?.Count() ?? 0;

        public virtual object GetItem(int viewPosition) => MvxAdapter.ItemAt(_itemsSource, viewPosition);

        public override int GetItemViewType(int position) => ItemTemplateSelector?.GetItemViewType(GetItem(position)) ?? 0;

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext?.LayoutInflaterHolder);
            var layoutId = ItemTemplateSelector?.GetItemLayoutId(viewType) ?? 0;
            var holder = new MvxRecyclerViewHolder(itemBindingContext.BindingInflate(layoutId, parent, false), itemBindingContext) { Id = layoutId };
            holder.Click += (s, e) => Execute(ItemClick, holder.DataContext);
            holder.LongClick += (s, e) => Execute(ItemLongClick, holder.DataContext);
            return holder;
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
            => ((IMvxRecyclerViewHolder)holder).DataContext = GetItem(position);

        private static void Execute(ICommand command, object item)
        {
            if (command != null && command.CanExecute(item))
                command.Execute(item);
        }
    }

    /// <summary>A row: its view and the binding context its layout was bound in; clicks on the view are its Click.</summary>
    public class MvxRecyclerViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder, IMvxRecyclerViewHolder
    {
        public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView)
        {
            BindingContext = context;
            itemView.Click += (s, e) => Click?.Invoke(this, EventArgs.Empty);
            itemView.LongClick += (s, e) =>
            {
                e.Handled = LongClick != null;
                LongClick?.Invoke(this, EventArgs.Empty);
            };
        }

        public IMvxBindingContext BindingContext { get; set; }
        public int Id { get; set; }
        public event EventHandler<EventArgs> Click;
        public event EventHandler<EventArgs> LongClick;

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }
    }
}

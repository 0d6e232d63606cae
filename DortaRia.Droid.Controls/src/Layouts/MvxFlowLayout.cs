/*
 * A FlowLayout whose child views come from an MvvmCross adapter bound to ItemsSource and an item
 * template. The adapter raises DataSetChanged, which this view forwards to UpdateDataSetFromChange
 * to update its children. Each removed child that owns a binding context has its bindings cleared.
 * Replacing the adapter carries the items and the template across and moves the event
 * subscription.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Attributes;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using System.Collections;
using System.Collections.Specialized;

namespace DortaRia.Droid.Controls.Layouts
{
    public class MvxFlowLayout : FlowLayout, IMvxWithChangeAdapter
    {
        private IMvxAdapterWithChangedEvent _adapter;

        public MvxFlowLayout(Context context, IAttributeSet attrs)
            : this(context, attrs, new MvxAdapterWithChangedEvent(context))
        {
        }

        public MvxFlowLayout(Context context, IAttributeSet attrs, IMvxAdapterWithChangedEvent adapter)
            : base(context, attrs)
        {
            int templateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);

            // A null adapter leaves Adapter unset, so the template id is dropped.
            if (adapter != null)
            {
                Adapter = adapter;
                Adapter.ItemTemplateId = templateId;
            }

            // Clearing bindings on removal stops removed children from still reacting to their old
            // items.
            ChildViewRemoved += OnChildViewRemoved;
        }

        // called when the adapter underneath the stack layout is changed
        // so refresh the whole viewstack
        public void AdapterOnDataSetChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
        {
            this.UpdateDataSetFromChange(sender, eventArgs);
        }

        private void OnChildViewRemoved(object sender, ViewGroup.ChildViewRemovedEventArgs childViewRemovedEventArgs)
        {
            var owner = childViewRemovedEventArgs.Child as IMvxBindingContextOwner;
            owner?.ClearAllBindings();
        }

        public IMvxAdapterWithChangedEvent Adapter
        {
            get => _adapter;
            protected set
            {
                // Skipping an unchanged adapter avoids subscribing the same handler twice.
                if (_adapter == value)
                    return;

                if (_adapter != null)
                {
                    _adapter.DataSetChanged -= AdapterOnDataSetChanged;
                    if (value != null)
                    {
                        // Copying before the swap keeps the bound items and template when a
                        // subclass supplies a new adapter.
                        value.ItemsSource = _adapter.ItemsSource;
                        value.ItemTemplateId = _adapter.ItemTemplateId;
                    }
                }

                _adapter = value;
                if (_adapter != null)
                {
                    _adapter.DataSetChanged += AdapterOnDataSetChanged;
                }
            }
        }

        /// <summary>
        /// MvvmCross sets this property to null when bindings are cleared, which releases the items
        /// source.
        /// </summary>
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
    }
}

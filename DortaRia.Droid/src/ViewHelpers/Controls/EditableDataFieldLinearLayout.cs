/*
 * Renders a bound list of editable field view models as a vertical layout, choosing an Android
 * layout resource for each item from that item's runtime type. A nested adapter maps each item to
 * a view type id and a template, and builds every row as a CustomListItemView. That row view adds
 * focus handling to range fields and sets up any signature pad in its template. The adapter also
 * re-raises each data-set refresh as a DataSetChanged event once the base refresh has run.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using DortaRia.Core.ViewContracts.Data.EditableDataFields;
using SignaturePad;

namespace DortaRia.Droid.ViewHelpers.Controls
{
    /// <summary>
    /// Linear list that picks a layout for each editable field from its runtime type.
    /// </summary>
    public class EditableDataFieldLinearLayout : MvxLinearLayout
    {
        /// <summary>
        /// The adapter is built with whatever binding context is current while this view is being
        /// inflated, not one passed in.
        /// </summary>
        public EditableDataFieldLinearLayout(Context context, IAttributeSet attrs)
            : base(context, attrs, new EditableDataFieldListAdapter(context, MvxAndroidBindingContextHelpers.Current()))
        {

        }

        /// <summary>
        /// The adapter argument is ignored; the custom adapter is always used.
        /// </summary>
        public EditableDataFieldLinearLayout(Context context, IAttributeSet attrs, IMvxAdapterWithChangedEvent adapter)
            : base(context, attrs, new EditableDataFieldListAdapter(context, MvxAndroidBindingContextHelpers.Current()))
        {
        }

        /// <summary>
        /// Maps each item to its view type id and layout resource, then creates CustomListItemView
        /// rows instead of the default item view.
        /// </summary>
        private class EditableDataFieldListAdapter : MvxAdapter, IMvxAdapterWithChangedEvent
        {
            /// <summary>
            /// Pairs a view type id with the layout resource inflated for that field type.
            /// </summary>
            private class FieldDef
            {
                /// <summary>
                /// Returned from GetItemViewType, so recycled rows are only reused for items that
                /// share this layout.
                /// </summary>
                public int ViewTypeId { get; set; }

                /// <summary>
                /// Overrides the templateId that GetBindableView would otherwise inflate.
                /// </summary>
                public int ResourceId { get; set; }
            }

            /// <summary>
            /// Exact runtime type lookup: a subclass that is not listed falls back to view type 0
            /// and the default template. View type ids must stay unique and lie below
            /// ViewTypeCount.
            /// </summary>
            private static readonly Dictionary<Type, FieldDef> FieldDefs = new Dictionary<Type, FieldDef>
            {
                { typeof(EditableDataField), new FieldDef { ViewTypeId = 0, ResourceId = Resource.Layout.editabledatafield } },
                { typeof(EditableDataFieldCombobox), new FieldDef { ViewTypeId = 1, ResourceId = Resource.Layout.editabledatafield_spinner } },
                { typeof(EditableDataFieldBool), new FieldDef { ViewTypeId = 2, ResourceId = Resource.Layout.editabledatafield_bool } },
                { typeof(EditableDataFieldRange), new FieldDef { ViewTypeId = 3, ResourceId = Resource.Layout.editabledatafield_range } },
                { typeof(EditableDataFieldSettingsCombobox), new FieldDef { ViewTypeId = 4, ResourceId = Resource.Layout.editabledatafield_sett_spinner } },
                { typeof(EditableDataFieldSettingsText), new FieldDef { ViewTypeId = 5, ResourceId = Resource.Layout.editabledatafield_sett_text } },
                { typeof(EditableDataFieldSettingsVoucher), new FieldDef { ViewTypeId = 6, ResourceId = Resource.Layout.editabledatafield_sett_voucher } },
                { typeof(EditableDataFieldSettingsBool), new FieldDef { ViewTypeId = 7, ResourceId = Resource.Layout.editabledatafield_sett_bool } },
                { typeof(EditableDataFieldSettingsBtCombobox), new FieldDef { ViewTypeId = 8, ResourceId = Resource.Layout.editabledatafield_sett_bt_spinner } },
                { typeof(EditableDataFieldSettingsButton), new FieldDef { ViewTypeId = 9, ResourceId = Resource.Layout.editabledatafield_sett_button } },
                { typeof(EditableDataFieldSettingsMSys), new FieldDef { ViewTypeId = 10, ResourceId = Resource.Layout.editabledatafield_sett_msys } },
                { typeof(EditableDataFieldYesNo), new FieldDef { ViewTypeId = 11, ResourceId = Resource.Layout.editabledatafield_yesno } },
                { typeof(EditableDataFieldTextLarge), new FieldDef { ViewTypeId = 12, ResourceId = Resource.Layout.editabledatafield_textLarge } },
                { typeof(EditableDataFieldTitle), new FieldDef { ViewTypeId = 13, ResourceId = Resource.Layout.editabledatafield_title } },
                { typeof(EditableDataFieldSignature), new FieldDef { ViewTypeId = 14, ResourceId = Resource.Layout.editabledatafield_signature } },
                { typeof(EditableDataFieldDivider), new FieldDef { ViewTypeId = 15, ResourceId = Resource.Layout.editabledatafield_divider } },
                { typeof(EditableDataFieldSettingsDivider), new FieldDef { ViewTypeId = 16, ResourceId = Resource.Layout.editabledatafield_sett_divider } },
                { typeof(EditableDataFieldSpace), new FieldDef { ViewTypeId = 17, ResourceId = Resource.Layout.emptylistfooterscrollspace } },
                { typeof(EditableDataFieldAutoComplete), new FieldDef { ViewTypeId = 18, ResourceId = Resource.Layout.editabledatafield_autocomplete } },
                { typeof(EditableDataFieldWithTwoValues), new FieldDef { ViewTypeId = 19, ResourceId = Resource.Layout.editabledatafield_two_values } },
                { typeof(EditableDataFieldDate), new FieldDef { ViewTypeId = 20, ResourceId = Resource.Layout.editabledatafield_date } },
                { typeof(EditableDataFieldTime), new FieldDef { ViewTypeId = 21, ResourceId = Resource.Layout.editabledatafield_time } },
                { typeof(EditableDataFieldInvalid), new FieldDef { ViewTypeId = 22, ResourceId = Resource.Layout.editabledatafield_invalid } }
            };

            /// <summary>
            /// Kept so CreateBindableView can pass the context and the binding context's layout
            /// inflater holder to each row.
            /// </summary>
            private readonly Context _context;
            private readonly IMvxAndroidBindingContext _bindingContext;

            public EditableDataFieldListAdapter(Context context,
                IMvxAndroidBindingContext bindingContext)
                : base(context, bindingContext)
            {
                _context = context;
                _bindingContext = bindingContext;
            }

            /// <summary>
            /// For example, an EditableDataFieldBool item gives 2, while an item whose exact type
            /// is unlisted gives 0.
            /// </summary>
            public override int GetItemViewType(int position)
            {
                var fieldDef = GetFieldDef(GetRawItem(position));
                return fieldDef == null ? 0 : fieldDef.ViewTypeId;
            }

            /// <summary>
            /// Must equal the number of distinct ids, 0 to 22 here, or recycling can return the
            /// wrong layout.
            /// </summary>
            public override int ViewTypeCount => FieldDefs.Count;

            /// <summary>
            /// Unlisted item types keep the templateId passed in by the caller; listed types swap
            /// in their own resource before the base builds or reuses the view.
            /// </summary>
            protected override View GetBindableView(View convertView, object source, ViewGroup parent, int templateId)
            {
                var fieldDef = GetFieldDef(source);
                if (fieldDef != null)
                {
                    // For example, an EditableDataFieldDate item is inflated from
                    // editabledatafield_date whatever template the caller asked for.
                    templateId = fieldDef.ResourceId;
                }

                return base.GetBindableView(convertView, source, parent, templateId);
            }

            /// <summary>
            /// Shared by GetItemViewType and GetBindableView, so a row's view type id and its
            /// inflated layout come from the same table entry.
            /// </summary>
            private static FieldDef GetFieldDef(object item)
            {
                // Throws when item is null.
                return !FieldDefs.TryGetValue(item.GetType(), out var fieldDef) ? null : fieldDef;
            }

            /// <summary>
            /// Required by IMvxAdapterWithChangedEvent and raised only from the event-args overload
            /// of NotifyDataSetChanged.
            /// </summary>
            public event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;

            public override void NotifyDataSetChanged()
            {
                // A parameterless refresh is sent as Reset so DataSetChanged subscribers still get
                // notified.
                NotifyDataSetChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }

            /// <summary>
            /// Both overloads end here, so every refresh reaches the base adapter before any
            /// DataSetChanged subscriber.
            /// </summary>
            public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
            {
                base.NotifyDataSetChanged(e);

                // Raised after the base refresh, so subscribers see the updated views.
                DataSetChanged?.Invoke(this, e);
            }

            /// <summary>
            /// Every row goes through this method, so all rows get the range and signature setup in
            /// CustomListItemView.
            /// </summary>
            protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
            {
                return new CustomListItemView(_context, _bindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
            }
        }

        public class CustomListItemView : MvxListItemView
        {
            /// <summary>
            /// Runs after the base constructor has inflated the template, so Content already holds
            /// the views searched for below.
            /// </summary>
            public CustomListItemView(Context context, IMvxLayoutInflaterHolder layoutInflater, object dataContext, ViewGroup parent, int templateId)
                : base(context, layoutInflater, dataContext, parent, templateId)
            {
                // On range fields, keyboard focus that skips into value2 is sent back to value1,
                // so the first bound gets filled before the second.
                if (templateId == Resource.Layout.editabledatafield_range)
                {
                    var value1 = Content.FindViewById(Resource.Id.value1);
                    var value2 = Content.FindViewById(Resource.Id.value2);

                    // These flags are captured by the handlers below, so each range row keeps its
                    // own pair for as long as its views live.
                    var value2FocusedByTouch = false;
                    var value1HadFocus = false;

                    // Any focus gain on value1 allows the next focus gain on value2.
                    value1.FocusChange += (_, args) =>
                    {
                        if (args.HasFocus)
                        {
                            value1HadFocus = true;
                        }
                    };

                    // Marks that a tap started the focus change that value2 is about to receive.
                    value2.Touch += (_, args) =>
                    {
                        // Leaving the touch unhandled lets the field still take focus and show the
                        // keyboard.
                        args.Handled = false;
                        value2FocusedByTouch = true;
                    };

                    // For example, a keyboard move into value2 when value1 was never focused finds
                    // both flags false, so focus is sent back to value1. Moving on from value1
                    // then finds value1HadFocus true, so value2 keeps focus and the flag is
                    // cleared.
                    value2.FocusChange += (_, args) =>
                    {
                        if (args.HasFocus)
                        {
                            // value2 keeps focus only when reached by touch or straight after
                            // value1; the flags reset on each focus gain.
                            if (!value1HadFocus && !value2FocusedByTouch)
                            {
                                value1.RequestFocus();
                            }
                            else
                            {
                                value1HadFocus = false;
                            }

                            // Cleared after each focus gain, so a single tap allows only one focus
                            // gain on value2.
                            value2FocusedByTouch = false;
                        }
                    };
                }

                // Templates without these ids give null here, so the signature setup is skipped
                // for them.
                var signaturePad = Content.FindViewById<SignaturePadView>(Resource.Id.signature);
                var signaturebtn = Content.FindViewById<ImageButton>(Resource.Id.signature_clearbtn);

                // Any template containing a signature pad is set up, not only the signature
                // field's.
                if (signaturePad != null)
                {
                    // Receives the clear button as found, which may be null if the template has
                    // none.
                    ViewHelpers.Controls.SignaturePad.SignaturePadInitialization.Initialize(signaturePad, signaturebtn, context);
                    // Only a signature view model gets the size callbacks; any other data context
                    // on a template with a pad is only initialised.
                    if (DataContext is EditableDataFieldSignature vm)
                    {
                        // Size is read lazily, so it returns 0 until the pad has been laid out.
                        vm.GetHeight = () => signaturePad.Height;
                        vm.GetWidth = () => signaturePad.Width;
                    }
                }
            }
        }
    }
}

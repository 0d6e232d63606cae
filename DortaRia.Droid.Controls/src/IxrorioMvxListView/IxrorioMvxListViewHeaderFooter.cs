/*
 * A MvvmCross list view that can show one header layout and one footer layout, named by header and
 * footer attributes in XML. The constructor reads the attributes into two resource ids and
 * binding-inflates each id that is set into a FixedViewInfo. It then hands the headers, the
 * footers and a template-driven MvxAdapter to IxrorioMvxListViewHeaderFooterAdapter, which becomes
 * the list's adapter. ApplyAttributes must run before GetHeaders and GetFooters, since they read
 * the ids it sets.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using System.Collections.Generic;

namespace DortaRia.Droid.Controls.IxrorioMvxListView
{
    public class IxrorioMvxListViewHeaderFooter : MvxListView
    {
        private const int DEFAULT_HEADER_ID = -1;

        private int _footerId;
        private int _headerId;

        public IxrorioMvxListViewHeaderFooter(Context context, IAttributeSet attrs)
            : base(context, attrs, null)
        {
            var defaultAdapter = new MvxAdapter(context);
            ApplyAttributes(context, attrs);
            // The item template comes from the usual MvxItemTemplate attribute and goes to the
            // inner adapter, not to the wrapper.
            int templateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            defaultAdapter.ItemTemplateId = templateId;

            IList<FixedViewInfo> headers = GetHeaders();
            IList<FixedViewInfo> footers = GetFooters();
            IMvxAdapter adapter = new IxrorioMvxListViewHeaderFooterAdapter(headers, footers, defaultAdapter);
            base.Adapter = adapter;
        }

        private void ApplyAttributes(Context c, IAttributeSet attrs)
        {
            // -1 means "no view". GetBoundView checks that same constant.
            _headerId = DEFAULT_HEADER_ID;
            _footerId = DEFAULT_HEADER_ID;

            using (var typedArray = c.ObtainDisposableStyledAttributes(attrs, _Microsoft.Android.Resource.Designer.Resource.Styleable.MvxBinding))
            {
                // Iterating the typed array yields attribute indices, and finding MvxBind keeps
                // the header id at the sentinel.
                foreach (var i in typedArray)
                {
                    if (i == _Microsoft.Android.Resource.Designer.Resource.Styleable.MvxBinding_MvxBind)
                    {
                        _headerId = DEFAULT_HEADER_ID;
                    }
                }
            }

            using (var typedArray = c.ObtainDisposableStyledAttributes(attrs, _Microsoft.Android.Resource.Designer.Resource.Styleable.pcsmvxlistviewheaderfooter))
            {
                foreach (var i in typedArray)
                {
                    if (i == _Microsoft.Android.Resource.Designer.Resource.Styleable.pcsmvxlistviewheaderfooter_header)
                    {
                        // An attribute that is present but holds no resource reference yields -1
                        // and leaves the id at the sentinel.
                        int resourceId = typedArray.GetResourceId(i, -1);
                        if (resourceId != -1)
                        {
                            _headerId = resourceId;
                        }
                    }
                    else if (i == _Microsoft.Android.Resource.Designer.Resource.Styleable.pcsmvxlistviewheaderfooter_footer)
                    {
                        int resourceId = typedArray.GetResourceId(i, -1);
                        if (resourceId != -1)
                        {
                            _footerId = resourceId;
                        }
                    }
                }
            }
        }

        private IList<FixedViewInfo> GetFixedViewInfos(int id)
        {
            List<FixedViewInfo> infos = new List<FixedViewInfo>();
            View? view = GetBoundView(id);
            if (view != null)
            {
                // The list holds zero or one entry, so an absent layout adds nothing. Header and
                // footer rows are selectable, and Data is null because they are bound to no item.
                FixedViewInfo info = new FixedViewInfo(this)
                {
                    Data = null,
                    IsSelectable = true,
                    View = view
                };
                infos.Add(info);
            }

            return infos;
        }

        private IList<FixedViewInfo> GetFooters()
        {
            return GetFixedViewInfos(_footerId);
        }

        private IList<FixedViewInfo> GetHeaders()
        {
            return GetFixedViewInfos(_headerId);
        }

        private View? GetBoundView(int id)
        {
            if (id == DEFAULT_HEADER_ID)
            {
                return null;
            }

            // Inflates with a null parent through the current MvvmCross binding context, so
            // bindings inside the header or footer layout use that context's data.
            return MvxAndroidBindingContextHelpers
                .Current()
                .BindingInflate(id, null);
        }
    }
}

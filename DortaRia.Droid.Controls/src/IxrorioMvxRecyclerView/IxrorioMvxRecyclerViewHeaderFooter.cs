/*
 * A MvvmCross recycler view that always uses a header-footer adapter and, during construction,
 * copies the header and footer layout resources from XML attributes into that adapter. The two
 * shorter constructors create a new adapter and delegate to the full constructor. That constructor
 * passes the adapter to the base class first and then configures it from the attributes.
 */
using Android.Content;
using Android.Util;
using DortaRia.Droid.Controls.IxrorioMvxListView;

namespace DortaRia.Droid.Controls.IxrorioMvxRecyclerView
{
    public class IxrorioMvxRecyclerViewHeaderFooter : MvvmCross.DroidX.RecyclerView.MvxRecyclerView
    {
        public IxrorioMvxRecyclerViewHeaderFooter(Context context, IAttributeSet attrs)
            : this(context, attrs, 0, new IxrorioMvxRecyclerViewHeaderFooterAdapter())
        {
        }

        public IxrorioMvxRecyclerViewHeaderFooter(Context context, IAttributeSet attrs,
            int defStyle)
            : this(context, attrs, defStyle, new IxrorioMvxRecyclerViewHeaderFooterAdapter())
        {
        }

        public IxrorioMvxRecyclerViewHeaderFooter(Context context, IAttributeSet attrs, int defStyle, IxrorioMvxRecyclerViewHeaderFooterAdapter adapter)
            :base(context, attrs, defStyle, adapter)
        {
            using (var a = context.ObtainDisposableStyledAttributes(attrs, Resource.Styleable.pcsmvxrecyclerviewheaderfooter))
            {
                foreach (int i in a)
                {
                    if (i == Resource.Styleable.pcsmvxrecyclerviewheaderfooter_headerlayout)
                    {
                        // A missing or unresolvable resource yields 0, the default passed here.
                        adapter.HeaderLayoutId = a.GetResourceId(i, 0);
                    }
                    else if (i == Resource.Styleable.pcsmvxrecyclerviewheaderfooter_footerlayout)
                    {
                        adapter.FooterLayoutId = a.GetResourceId(i, 0);
                    }
                }
            }
        }
    }
}

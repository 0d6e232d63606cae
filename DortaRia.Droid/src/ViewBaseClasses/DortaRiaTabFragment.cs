using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Views.Base;
using MvvmCross.ViewModels;
using DortaRia.Droid.ViewHelpers;

namespace DortaRia.Droid.ViewBaseClasses
{
    /// <summary>
    /// Fragment whose content is rebuilt on every configuration change inside a persistent
    /// FrameLayout, so the root view handed to the host stays the same object.
    /// </summary>
    public abstract class DortaRiaTabFragment : DortaRiaFragment
    {
        private FrameLayout _tabFrameLayout;

        protected abstract View CreateTabView();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base view is discarded; only the frame layout is returned.
            base.OnCreateView(inflater, container, savedInstanceState);

            CreateView();

            return _tabFrameLayout;
        }

        /// <summary>
        /// Rebuilding here lets CreateTabView pick up resources for the new configuration without
        /// recreating the fragment.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            CreateView();
        }

        private void CreateView()
        {
            if (_tabFrameLayout == null)
                _tabFrameLayout = new FrameLayout(Activity);
            else
            {
                // Old views and bindings are cleared before rebuilding so bindings do not pile up
                // or point at detached views.
                _tabFrameLayout.RemoveAllViews();
                BindingContext.ClearAllBindings();
            }

            // Create View
            View tabView = CreateTabView();

            // Update the View
            ViewBackgroundHelper.SetBackgroundForViewsWithTag(tabView, "set_background");

            _tabFrameLayout.AddView(tabView);
        }
    }
}

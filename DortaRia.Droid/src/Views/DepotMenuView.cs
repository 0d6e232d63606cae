/*
 * A depot menu fragment whose layout is inflated through MvvmCross binding, so its views bind to
 * the view model.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewBaseClasses;


namespace DortaRia.Droid.Views
{
    public class DepotMenuView : DortaRiaFragment
    {
        public DepotMenuView()
        {
            // RetainInstance keeps this fragment instance across configuration changes such as
            // rotation.
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            return this.BindingInflate(Resource.Layout.DepotMenuLayout, null); 
        }
    }
}

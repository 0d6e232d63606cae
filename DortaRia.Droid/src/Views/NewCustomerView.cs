/*
 * Shows the add-customer screen, which is set up in OnCreate rather than OnCreateWhenInitialized
 * like the other views. On Home, it passes a step that navigates back and then disposes the view
 * model to IWaitingViewDialog.RunWhileShowingDialog.
 */
using Android.App;
using Android.Views;
using DortaRia.Core;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Droid.ViewBaseClasses;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "NewCustomerView")]
    public class NewCustomerView : DortaRiaActivity<INewCustomerViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.NewCustomerLayout);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_addnewcustomer);
        }
        
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            if (item.ItemId == Android.Resource.Id.Home)
            {
                // Navigation back runs before Dispose, and both steps run inside the single action
                // given to the waiting dialog. True is returned for every item.
                UI.Resolve<IWaitingViewDialog>().RunWhileShowingDialog(()=>
                {
                    ViewModel.GoToPreviousView();
                    ViewModel.Dispose();
                });
            }

            return true;
        }
    }
}

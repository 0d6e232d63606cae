/*
 * Shows the equipment selection screen with a titled action bar, an up arrow, and a plus icon in
 * the top bar that asks the view model to add new equipment. Leaving by the up arrow or by the
 * back key both call Cancel on the view model first.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers.ActionBar;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "EquipmentSearchView", Theme = "@style/DortaRiaTheme")]
    public class EquipmentSearchView : DortaRiaActivity<IEquipmentSearchViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.EquipmentSearchLayout);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_select_equipment);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater inflater = MenuInflater;
            inflater.Inflate(Resource.Menu.listplusicon_top, menu);
            // The plus icon's action view gets its own listener, given no menu resource and no
            // item handler; the only callback set is the one that calls AddNewEquipment.
            menu.FindItem(Resource.Id.action_plus).ActionView.SetOnClickListener(new TopMenuIconClickListener(null, (Action<IMenu>)(m =>
            {
                ViewModel.AddNewEquipment();
            }), null));
            // Returning true keeps the inflated menu shown.
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {

            base.OnOptionsItemSelected(item);

            // The up arrow arrives as the platform Home id; every item is reported as handled
            // because true is returned on each path.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                ViewModel.Cancel();
            }
            return true;
        }


        public override void OnBackPressed()
        {           
            ViewModel.Cancel();
            // Unlike the up arrow, back also runs the base handling after Cancel, which ends the
            // activity in the usual Android way.
            base.OnBackPressed();
        }
    }
}

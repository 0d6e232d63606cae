/*
 * Hosts the equipment details screen with a titled action bar that has no home or up button. It
 * tells its view model whether the screen is visible by setting IsShown to true in OnCreate and
 * OnResume and to false in OnPause. Each resume also reloads the non-liquid products. The back key
 * does nothing, so the user leaves through the overflow menu, whose two handled actions either
 * switch the register link to manual mode or cancel the equipment.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Dortaria.TextMessage;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.Entities.ProcTracker;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.ToolBar;
using DortaRia.Droid.ViewModules;
using DortaRia.Droid.Views;


namespace DortaRia.Droid.Views
{
    [Activity(
     Label = "EquipmentDetailsView",
     WindowSoftInputMode = SoftInput.AdjustPan,
     Theme = "@style/DortaRiaTheme")]
    public class EquipmentDetailsView : DortaRiaActivity<IEquipmentDetailsViewModel>
    {
        protected override void OnCreate(Bundle save)
        {
            Log.Trace("EquipmentDetailsView.OnCreate start");

            base.OnCreate(save);
            SetContentView(Resource.Layout.EquipmentDetailsLayout);

            SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);

            SupportActionBar.SetTitle(Resource.String.ActionBar_equipmentDetails);

            // IsShown is set here before the first OnResume, which sets it again; OnPause is the
            // only place it turns false.
            ViewModel.IsShown = true;

            Log.Trace("EquipmentDetailsView.OnCreate end");
        }

        private void HideCancelRegisterConnectionWhenNotReceiving(IMenu m)
        {
            if (!ViewModel.IsReceivingDataFromRegister)
            {
                m.FindItem(Resource.Id.equip_cancel_registerconnection).SetVisible(false);
            }
        }

        protected override void OnResume()
        {
            Log.Trace("EquipmentDetailsView.OnResume start");
            
            base.OnResume();
            ViewModel.IsShown = true;
            // Runs on every return to the front, not only on first start, so product data changed
            // on another screen is reloaded here.
            ViewModel.RefreshNonLiquidProducts();
            
            Log.Trace("EquipmentDetailsView.OnResume end");
        }

        protected override void OnPause()
        {
            ViewModel.IsShown = false;
            base.OnPause();
        }

        /// <summary>
        /// Left empty so the back key is swallowed; the menu's cancel entry is how this screen is
        /// left.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Maps the tapped item id to a view model call; any id other than the two below is
            // ignored.
            void OnAction(int item)
            {
                if (item == Resource.Id.equip_cancel_registerconnection)
                {
                    Log.Trace("EquipmentDetailsView: Cancel register communication.");
                    // ChangeToManualMode is started on a background task and not awaited, so the
                    // menu handler returns at once.
                    Task.Run(()=> ViewModel.ChangeToManualMode());
                }
                else if (item == Resource.Id.Menu_equip_cancel_equipment)
                {
                    ViewModel.Cancel();
                }
            }

            MenuInflater inflater = MenuInflater;
            inflater.Inflate(Resource.Menu.threewhitedots_top, menu);

            // The inflated menu holds only the three-dots icon; its view gets a listener built
            // from the equipmentdetails_actions menu and OnAction, with null where the inventory
            // screens pass a callback that hides items.
            var item = OptionsMenuHelper.GetView(menu);
            item.SetOnClickListener(new TopMenuIconClickListener(Resource.Menu.equipmentdetails_actions, null, OnAction));
            return base.OnCreateOptionsMenu(menu);
        }
    }
}

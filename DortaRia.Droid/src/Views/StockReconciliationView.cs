/*
 * Shows the stock reconciliation overview. Title and Up button are set from the view model, and
 * the window resizes for the soft keyboard. The overflow menu offers an unload-all action.
 * Rotations are handled in place: the layout is inflated again without restarting the activity, so
 * the same view model is kept. Leaving through Up or back is possible only while the view model's
 * CancelEnabled is true.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using JaldeRo.DortaRia.Core;
using DortaRia.Common;
using DortaRia.Common.Converters;
using DortaRia.Core.Products;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewModels;
using DortaRia.Droid.Controls.AutoCompleteSpinner;
using DortaRia.Droid.Converter;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Controls.CompartmentView;
using DortaRia.Droid.ViewHelpers.SlidingAcceptReject;
using DortaRia.EDIFACT.Domain.Scheme.JSON;
using DortaRia.Mobile.Ppcc.Droid;
using DataCapResource = DortaRia.Core.Resources.Resource;


namespace DortaRia.Droid.Views
{
    /// <summary>
    /// Orientation and ScreenSize changes go to OnConfigurationChanged instead of recreating the
    /// activity.
    /// </summary>
    [Activity(Label = "   Stock Reconciliation", Theme = "@style/DortaRiaTheme", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class StockReconciliationView : DortaRiaActivity<IStockReconciliationViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.StockReconciliationLayout);

            SupportActionBar.SetDisplayHomeAsUpEnabled(ViewModel.CancelEnabled);
            SupportActionBar.SetDisplayShowCustomEnabled(false);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_stockReconciliation);

            // AdjustResize shrinks the layout when the soft keyboard opens, rather than letting
            // the keyboard cover it.
            Window.SetSoftInputMode(SoftInput.AdjustResize);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // This menu only holds the three-dots icon. Its listener carries the
            // stockreconciliationactivity_actions menu, and the unload-all id is the only one its
            // delegate handles.
            MenuInflater.Inflate(Resource.Menu.threewhitedots_top, menu);
            OptionsMenuHelper.GetView(menu).SetOnClickListener(
                    new TopMenuIconClickListener(Resource.Menu.stockreconciliationactivity_actions, null, delegate (int id)
                    {
                        if (id == Resource.Id.stockReconciliation_unloadAll)
                        {
                            ViewModel.UnloadAll();
                        }
                    }));


            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);
            // Every path returns true. Up with cancelling disabled is consumed without any action.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                if (ViewModel.CancelEnabled)
                {
                    ViewModel.Cancel();
                }
                return true;
            }

            return true;
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // Inflates the layout again after the base handling, so resources for the new
            // configuration are applied while the activity and view model stay the same.
            SetContentView(Resource.Layout.StockReconciliationLayout);
        }

        public override void OnBackPressed()
        {
            // Back is ignored while cancelling is disabled. Otherwise the view model cancels
            // before the default back handling runs.
            if (!ViewModel.CancelEnabled)
            {
                return;
            }

            ViewModel.Cancel();
            base.OnBackPressed();
        }

    }

}

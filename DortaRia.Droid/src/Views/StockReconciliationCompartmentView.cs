/*
 * Shows one compartment during stock reconciliation. It passes the view model's selected
 * compartment to the compartment info view so it can be found and marked. When capturing dips via
 * the register is allowed, it offers a menu action that requests dips for all compartments. The Up
 * button and the back key both depend on the view model's CancelEnabled flag, so the screen can
 * only be left while cancelling is allowed.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.Controls.AutoCompleteSpinner;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Controls.CompartmentView;
using DortaRia.Mobile.Ppcc.Droid;
using Console = System.Console;
using DortaRia.Core.ViewModels;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "   Stock Reconciliation", Theme = "@style/DortaRiaTheme")]
    public class StockReconciliationCompartmentView : DortaRiaActivity<IStockReconciliationCompartmentViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.StockReconciliationCompartmentLayout);

            // The Up arrow is shown only when cancelling is allowed. OnOptionsItemSelected checks
            // the same flag again.
            SupportActionBar.SetDisplayHomeAsUpEnabled(ViewModel.CancelEnabled);
            SupportActionBar.SetDisplayShowCustomEnabled(false);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_stockReconciliation);

            // An exception during compartment setup is written to the console, and the activity
            // still opens with its layout.
            try
            {
                CompartmentInfoView compartmentInfoView = FindViewById<CompartmentInfoView>(Resource.Id.compartmentinfotestid);

                if (compartmentInfoView != null)
                {
                    // Assigned even when null. FindSelectedCompartment runs only for a non-null
                    // selection.
                    compartmentInfoView.SelectedCompartment = ViewModel.SelectedCompartment;

                    if (ViewModel.SelectedCompartment != null)
                    {
                        compartmentInfoView.FindSelectedCompartment();
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        protected override void OnPause()
        {
            // The null-conditional call means nothing happens if the layout has no explanation
            // spinner.
            FindViewById<AutoCompleteSpinner>(Resource.Id.explanationspinner)?.ClearFocus();
            base.OnPause();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {

            // The overflow icon and its dips action are added only when register dip capture is
            // allowed. Otherwise only the base menu handling runs.
            if (ViewModel.AllowCapturingCompartmentDipsViaRegister)
            {
                MenuInflater?.Inflate(Resource.Menu.threewhitedots_top, menu);
                OptionsMenuHelper.GetView(menu).SetOnClickListener(
                    new TopMenuIconClickListener(Resource.Menu.stockreconciliationcompartmentview_actions, null, delegate (int id)
                    {
                        if (id == Resource.Id.stockReconciliation_readCompartmentDips)
                        {
                            ViewModel.RequestDipsForAllCompartments();
                        }
                    }));

            }

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Returns true for every item. When Up is pressed with cancelling disabled, nothing
            // happens.
            base.OnOptionsItemSelected(item);
            if (item.ItemId == Android.Resource.Id.Home)
            {
                if (ViewModel.CancelEnabled)
                {
                    ViewModel.Cancel();
                }
            }
            return true;
        }


        public override void OnBackPressed()
        {
            // With cancelling disabled, the back key is consumed and the activity stays open.
            // Otherwise the view model cancels first, then the default back handling runs.
            if (!ViewModel.CancelEnabled)
            {
                return;
            }

            ViewModel.Cancel();
            base.OnBackPressed();
        }

    }


}

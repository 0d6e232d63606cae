/*
 * Runs a safety check whose view model comes through the untyped DortaRiaActivity base and is cast
 * to ISafetyCheckViewModel. The action bar title is chosen from the view model's SafetyCheckGroup.
 * CancelEnabled is captured once into _cancelEnabled, and that field decides three things: whether
 * the up arrow shows, whether Up calls Cancel, and whether Back leaves the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.Widget;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Content;
using Android.OS;
using Android.Runtime;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DortaRia.Core;
using DortaRia.Core.Logistics;
using static DortaRia.Core.UI;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewModels;
using DortaRia.Droid.Views.Dialogs;
using DortaRia.Droid.Rendering.ListBox;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using System;
using DortaRia.Droid.ListAdapters;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.Managers;

namespace DortaRia.Droid.Views
{
    [Activity(Label = "SafetyCheckView", Icon = "@drawable/safetycheck_icon")]
    public class SafetyCheckView: DortaRiaActivity
    {
        #region fields
        /// <summary>
        /// Starts as true and is overwritten in OnCreate; when false the user cannot leave through
        /// Up or Back.
        /// </summary>
        private bool _cancelEnabled = true;
        #endregion

        #region events
        /// <summary>
        /// Set up the view.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.SafetyCheckLayout);
            // This cast throws if the base view model is not an ISafetyCheckViewModel.
            var safetyCheckViewModel = (ISafetyCheckViewModel)ViewModel;
            this._cancelEnabled = safetyCheckViewModel.CancelEnabled;
            // Groups share titles: Stop and Stop2 use the customer title, and PickUp, Delivery and
            // ContainerCharge use the product title. A group not listed here has no default branch
            // and leaves the title unchanged.
            switch (safetyCheckViewModel.SafetyCheckGroup)
            {
                case SafetyGroup.Stop:
                case SafetyGroup.Stop2:
                    SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_customersafetycheck);
                    break;
                case SafetyGroup.PickUp:
                case SafetyGroup.Delivery:
                case SafetyGroup.ContainerCharge:
                    SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_productsafetycheck);
                    break;
                case SafetyGroup.TourClose:
                    SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_tourclosesafetycheck);
                    break;
                case SafetyGroup.RouteDeviation:
                    SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_RouteDeviationSafetyCheck);
                    break;
                case SafetyGroup.TimeDeviation:
                    SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_TimeDeviationSafetyCheck);
                    break;
                case SafetyGroup.Logout:
                    SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_LogoutSafetyCheck);
                    break;
                    case SafetyGroup.VehicleInspection:
                    SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_VehicleInspectionSafetyCheck);
                    break;
            }     

            // The up arrow and the custom view are both shown only when cancelling is enabled.
            SupportActionBar.SetDisplayHomeAsUpEnabled(_cancelEnabled);
            SupportActionBar.SetDisplayShowCustomEnabled(_cancelEnabled);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            // With cancelling disabled, Home falls through to the final return and is consumed
            // without any action.
            if (_cancelEnabled && item.ItemId == global::Android.Resource.Id.Home)
            {
                ((ISafetyCheckViewModel)ViewModel).Cancel();
                return true;
            }

            return true;
        }
        public override void OnBackPressed()
        {
            // When cancelling is disabled the back press is swallowed and the activity stays open.
            // Back never calls Cancel on the view model; it only runs the base behaviour.
            if (_cancelEnabled)
                base.OnBackPressed();
        }
        #endregion
    }
}

/*
 * Hosts the print-sale screen for an IPrintSaleViewModel. OnCreate sets up the action bar and
 * wires the left and right arrow containers to scroll a horizontal scroll view. The activity
 * handles orientation and screen-size changes itself, so OnConfigurationChanged re-inflates the
 * layout and re-attaches those handlers. The top-right three-dots icon hands a popup menu resource
 * and two callbacks to TopMenuIconClickListener. One callback configures the assessment entry only
 * when a current tour position exists, and the other routes chosen item ids to view model or UI
 * actions. Up navigation, the back key and a resume with ShouldBeClosed set each dispose the view
 * model, except when the view model is null on Up.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using AndroidX.AppCompat.App;
using Java.Lang;
using DortaRia.Core;
using DortaRia.Core.Logistics;
using static DortaRia.Core.UI;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewModels;
using DortaRia.Droid.Rendering.ListBox;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewBaseClasses;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.Views.Dialogs;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Themes;
using Dortaria.TextMessage;
using DortaRia.Droid.Controls;
using DortaRia.Core.Utils;
using DortaRia;
using DortaRia.Common.MobileLogging;
using Android.Views.InputMethods;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Core.Utils.Images;

namespace DortaRia.Droid.Views
{
    /// <summary>
    /// Print sale view.
    /// </summary>
    [Activity(Label = "PrintSaleView", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class PrintSaleView : DortaRiaActivity<IPrintSaleViewModel>
    {
        #region events

        /// <summary>
        /// Because the Activity attribute lists Orientation and ScreenSize, Android calls this
        /// method instead of recreating the activity, so the layout is reloaded by hand here.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            // we have to reload the default layout when orientation is changed, otherwise, it won't work.
            SetContentView(Resource.Layout.PrintSaleLayout);
            // SetContentView creates a new view tree, and the earlier click handlers belonged to
            // the discarded views, so without this the arrows would stop scrolling after a
            // rotation.
            AttachArrowHandlers();
            base.OnConfigurationChanged(newConfig);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.PrintSaleLayout);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_printsale);

            AttachArrowHandlers();
        }

        /// <summary>
        /// Looks up the current views each time it is called, so it must run after every
        /// SetContentView. A missing arrow container is skipped without error.
        /// </summary>
        private void AttachArrowHandlers()
        {
            // toggle on buttons.
            var scrollView = FindViewById<HorizontalScrollView>(Resource.Id.scroll);
            var leftBtn = FindViewById<RelativeLayout>(Resource.Id.leftArrowLayout);
            if (leftBtn != null)
            {
                leftBtn.Click += (sender, args) =>
                {
                    // The scroll view is captured when the handler is attached. After a 100 ms
                    // delay it scrolls by -400 pixels, moving the content left by that amount; the
                    // right arrow uses +400.
                    scrollView?.PostDelayed(() => scrollView.SmoothScrollBy(-400, 0), 100);
                };
            }

            var rightBtn = FindViewById<RelativeLayout>(Resource.Id.rightArrowLayout);
            if (rightBtn != null)
            {
                rightBtn.Click += (sender, args) =>
                {
                    scrollView?.PostDelayed(() => scrollView.SmoothScrollBy(400, 0), 100);
                };
            }
        }
        #endregion

        /// <summary>
        /// Sets up the right top command menu.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Receives the id of the popup item that was tapped; ids matching none of the four
            // branches are ignored.
            Action<int> menuClickAction = item =>
            {
                if (item == Resource.Id.Storno)
                {
                    ViewModel.Storno();
                }
                else if (item == Resource.Id.unlockpaymentoption)
                {
                    ViewModel.UnlockPaymentOption();
                }
                else if (item == Resource.Id.printSale_deliveryPointAssessment)
                {
                    UI.ShowDeliveryPointOrLoadingPointAssessment();
                }
                else if (item == Resource.Id.printSale_photo)
                {
                    // Assigning a new UploadImageStore replaces any earlier one under that key
                    // before the camera view model is shown.
                    UI.Resolve<IWorkContext>().ViewParametersNotSerialized[ViewParameterNotSerialized.UploadImageStore] = new UploadImageStore();
                    UI.ShowViewModel<ICameraViewModel>();
                }
            };

            Action<IMenu> menuInflationAction = m =>
            {
                // Without a current tour position the callback returns early, so the popup is
                // shown as inflated and the assessment entry is left unconfigured.
                TourPosition currentTourPosition = ViewParameterHelpers.GetViewParameterOrDefault<TourPosition>(UI.Resolve<IWorkContext>(), ViewParameter.CurrentTourPosition);
                if (currentTourPosition == null)
                {
                    return;
                }

                ActionBarHelper.ConfigureAssessmentMenu(m, Resource.Id.printSale_deliveryPointAssessment, "PrintSaleView");
            };

            // Only the three-dots icon is inflated into the action bar; the
            // printsaleactivity_actions resource is passed to the listener together with both
            // callbacks.
            MenuInflater.Inflate(Resource.Menu.threewhitedots_top, menu);
            OptionsMenuHelper.GetView(menu).SetOnClickListener(new TopMenuIconClickListener(Resource.Menu.printsaleactivity_actions, menuInflationAction, menuClickAction));

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The base result is discarded; this method returns true for every item.
            base.OnOptionsItemSelected(item);

            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                if (ViewModel == null)
                {
                    // A null view model is only logged; the event is still reported as handled.
                    Log.Event("ViewModel is null in PrintSaleView.OnOptionsItemSelected");
                }
                else
                {
                    ViewModel.Dispose();
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Disposes the view model when the back key is pressed.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                    // The view model is disposed before the key is passed to the base, so normal
                    // back handling still follows.
                    ViewModel.Dispose();
            }

            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// Closes the view if it should be closed.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            
            // Checked on every return to the foreground; when the flag is set the view model is
            // disposed.
            if (ViewModel.ShouldBeClosed)
            {
                ViewModel.Dispose();
            }
        }
    }
}

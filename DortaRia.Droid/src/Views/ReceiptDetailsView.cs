/*
 * Shows one receipt's details through an IReceiptDetailsViewModel. OnCreate only sets the layout
 * and action bar, and Up disposes the view model before the base handles the item. The options
 * menu is built only for receipts that are neither blocked nor storno. Its popup offers
 * cancel-sale and reprint, both run on background tasks, and the cancel entry is hidden when
 * IsReceiptCancellationDisabled is set.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Util;
using DortaRia.Core;
using static DortaRia.Core.UI;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.ViewModels;
using DortaRia.Droid.Views.Dialogs;
using System;
using DortaRia.Droid.Controls.ExpandableListViews;
using DortaRia.Droid.ExpandableLists;
using DortaRia.Droid.Utils;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Droid.ViewHelpers.ActionBar;
using DortaRia.Droid.ViewHelpers.Animations;
using DortaRia.Droid.ViewBaseClasses;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using DortaRia.Common.DB;
using DortaRia.Droid.ViewHelpers.Themes;
using System.Threading.Tasks;
using AndroidX.AppCompat.App;
using Dortaria.TextMessage;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Droid.Views
{
    /// <summary>
    /// The receipt details view.
    /// </summary>
    [Activity(Label = "ReceiptDetailsView")]
    public class ReceiptDetailsView : DortaRiaActivity<IReceiptDetailsViewModel>
    {
        protected override void OnCreate(Bundle save)
        {
            base.OnCreate(save);
            SetContentView(Resource.Layout.ReceiptDetailsLayout);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(false);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_receiptDetails);
            
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                ViewModel.Dispose();
            }

            return base.OnOptionsItemSelected(item);
        }
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // For a blocked or storno receipt no three-dots icon is added, so neither cancel nor
            // reprint can be reached.
            if (ViewModel.Receipt.IsBlocked || ViewModel.Receipt.IsStorno)
            {
                return base.OnCreateOptionsMenu(menu);
            }
            var inflater = MenuInflater;
            Action<int> menuClickAction = new Action<int>(item =>
            {
                if (item == Resource.Id.order_cancelsale)
                {
                    // Runs off the UI thread. After CancelSale returns, the receipt is checked
                    // again, and the view model is disposed only if the receipt is now storno. If
                    // the cancellation did not take place, IsStorno stays false and the screen
                    // stays open.
                    Task.Run(() =>
                    {
                        ViewModel.CancelSale();

                        if (ViewModel.Receipt.IsStorno)
                        {
                            ViewModel.Dispose();
                        }
                    });
                }
                else if(item == Resource.Id.order_reprint)
                {
                    Task.Run(() =>
                    {
                        ViewModel.Reprint();
                    });
                }
            });

            Action<IMenu> menuInflationAction = new Action<IMenu>(inflatedMenu =>
            {
                // Called with the popup's inflated menu; the null-conditional tolerates a menu
                // that has no cancel item.
                if (ViewModel.IsReceiptCancellationDisabled)
                {
                    inflatedMenu.FindItem(Resource.Id.order_cancelsale)?.SetVisible(false);
                }
            });

            inflater.Inflate(Resource.Menu.threewhitedots_top, menu);
            OptionsMenuHelper.GetView(menu).SetOnClickListener(new TopMenuIconClickListener(Resource.Menu.receiptdetails_actions, menuInflationAction, menuClickAction));
            return base.OnCreateOptionsMenu(menu);
        }
    }
}

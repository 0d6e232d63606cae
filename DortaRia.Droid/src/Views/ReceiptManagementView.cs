/*
 * Lists receipts through an IReceiptManagementViewModel. OnCreate sets up the action bar, and Up
 * calls the view model's Close before the base handles the item. A three-dots menu with a single
 * sign-multiple action is built only when the SignMultipleSales flag on the work context's DB.svz
 * object is set. Every resume reloads the receipts before the base resume runs.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Util;
using Java.Lang;
using DortaRia.Core;
using DortaRia.Core.Logistics;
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
using DortaRia.Droid.ViewHelpers.Themes;
using DortaRia.Droid.Controls;
using Android.Content.Res;
using Android.Views.InputMethods;
using Android.Text.Method;
using static DortaRia.Core.UI;
using AndroidX.AppCompat.App;
using Android.Graphics.Drawables;
using DortaRia.Droid.ViewHelpers.ActionBar;

namespace DortaRia.Droid.Views
{
    /// <summary>
    /// Receipt management view.
    /// </summary>
    [Activity(Label = "ReceiptManagementView", Icon = "@drawable/AbReceiptsIconsPadding")]    
    public class ReceiptManagementView : DortaRiaActivity<IReceiptManagementViewModel>
    {
        protected override void OnCreate(Bundle save)
        {
            base.OnCreate(save);

            SetContentView(Resource.Layout.ReceiptManagementLayout);
            
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayShowCustomEnabled(false);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_receiptManagement);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                ViewModel.Close();
            }

            return base.OnOptionsItemSelected(item);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // When the flag is false, no menu icon is added at all, since signing multiple
            // receipts is the only action this menu offers.
            if (!UI.Resolve<IWorkContext>().DB.svz.SignMultipleSales)
            {
                return base.OnCreateOptionsMenu(menu);
            }

            var inflater = MenuInflater;
            Action<int> menuClickAction = new Action<int>(item =>
            {
                if (item == Resource.Id.receipt_signMultiple)
                {
                    ViewModel.SignMultipleReceipts();
                }
            });

            inflater.Inflate(Resource.Menu.threewhitedots_top, menu);
            // A null inflation callback means the popup is shown exactly as defined in
            // receiptmanagement_actions.
            OptionsMenuHelper.GetView(menu).SetOnClickListener(new TopMenuIconClickListener(Resource.Menu.receiptmanagement_actions, null, menuClickAction));
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Reloads the receipts.
        /// </summary>
        protected override void OnResume()
        {
            // LoadData runs before base.OnResume on the first display and on every return to the
            // activity.
            ViewModel.LoadData();

            base.OnResume();

        }
    }
}

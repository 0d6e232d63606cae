/*
 * A shared base for device-selection activities. Each subclass supplies its layout ID and a
 * quick-selection action. The base applies the blue theme, sets up the action bar with the
 * device-selection title, and stops the soft keyboard from changing the window layout.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using DortaRia.Core;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Binding.BindingContext;
using DortaRia.Core.ViewContracts;
using DortaRia.Droid.ViewHelpers;
using DortaRia.Common.MobileLogging;
using DortaRia.Droid.ViewBaseClasses;
using AndroidX.AppCompat.App;
using Android.Content;
using MvvmCross.ViewModels;

namespace DortaRia.Droid.Views
{
    public abstract class DeviceSelectionViewBase<TViewModel> : DortaRiaActivity<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        protected abstract int LayoutID { get; }

        protected abstract void ShowQuickSelection();

        /// <summary>
        /// Returns false for the base activity's work-context check, so this screen is not closed
        /// when that context is uninitialized.
        /// </summary>
        protected override bool KillActivityWhenWorkContextNotInitialized => false;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The theme is set after the base OnCreate but before SetContentView, so the layout
            // inflates with the blue theme.
            SetTheme(Resource.Style.BlueTheme);
            SetContentView(LayoutID);

            SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayUseLogoEnabled(false);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_deviceselection);          
        }

        protected override void OnResume()
        {
            base.OnResume();

            // AdjustNothing is set again on every resume, so the keyboard neither resizes nor pans
            // this layout.
            Window.SetSoftInputMode(SoftInput.AdjustNothing);
        }
    }
}

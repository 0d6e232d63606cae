/*
 * Hosts the settings screen, exposing a typed SettingsViewModel over the base view model. OnCreate
 * subscribes to the view model's PropertyChanged, OnDestroy unsubscribes, and a CurrentTheme
 * change reapplies the app theme to this activity. A loss of window focus sets CanThemeChange. The
 * menu's unlock-admin action shows an unlock dialog on a background task and adds admin settings
 * only when unlocking is approved. Up and Back both dispose the view model.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Util;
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

namespace DortaRia.Droid.Views
{
    /// <summary>
    /// The settings view.
    /// </summary>
    [Activity(Label = "SettingsView", Icon = "@drawable/AbSettingsIconsPadding")]
    public class SettingsView : DortaRiaActivity
    {
        #region properties

        /// <summary>
        /// The view model for the activity.
        /// </summary>
        public SettingsViewModel ViewModel
        {
            // The setter passes the value through; the getter casts, so a non-null base view model
            // of another type raises InvalidCastException.
            set { base.ViewModel = value; }
            get { return (SettingsViewModel)base.ViewModel; }
        }

        #endregion

        #region events

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.SettingsLayout);
            // Paired with the removal in OnDestroy; otherwise the view model would keep a
            // reference to the destroyed activity through the handler.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetDisplayShowCustomEnabled(false);
            SupportActionBar.Title = Resources.GetString(Resource.String.ActionBar_settings);
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes are ignored; only CurrentTheme, matched by its nameof string,
            // reapplies the theme.
            if (e.PropertyName.Equals(nameof(ViewModel.CurrentTheme)))
            {
                ThemeUtils.ChangeDortaRiaTheme(this);
            }
        }

        protected override void OnDestroy()
        {
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            base.OnDestroy();
        }

        #endregion

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                // The base result is discarded, and every item, Home or not, returns true.
                ViewModel.Dispose();
            }

            return true;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            Action<int> menuClickAction = new Action<int>(item =>
            {
                if (item == Resource.Id.settings_unlockAdmin)
                {
                    // Once admin settings are added, further taps do nothing, so the settings are
                    // not added twice.
                    if (ViewModel.AdminSettingsAdded)
                    {
                        return;
                    }

                    // The dialog runs off the UI thread; AddAdminSettings is called only if the
                    // dialog reports UnlockApproved after ShowDialog.
                    Task.Factory.StartNew(() =>
                    {
                        var dialog = UI.Resolve<IUnlockDialog>();
                        dialog.InitAdminSettings();


                        dialog.ShowDialog(TextMsgNg.UnlockDialogTitle_AdminSettings);

                        if (dialog.UnlockApproved)
                        {
                            ViewModel.AddAdminSettings();
                        }
                    });
                }
            });

            MenuInflater.Inflate(Resource.Menu.threewhitedots_top, menu);
            OptionsMenuHelper.GetView(menu).SetOnClickListener(new TopMenuIconClickListener(Resource.Menu.settings_actions, null, menuClickAction));
            return base.OnCreateOptionsMenu(menu);
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            // Only a loss of focus sets the flag; regaining focus leaves CanThemeChange as it is.
            if (!hasFocus)
            {
                // allow theme change once the view has lost focus.
                ViewModel.CanThemeChange = true;
            }

            base.OnWindowFocusChanged(hasFocus);
        }

        public override void OnBackPressed()
        {
            // Disposed before the base performs normal back navigation.
            ViewModel.Dispose();

            base.OnBackPressed();
        }
    }
}

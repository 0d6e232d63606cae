/*
 * Base activity that runs MvvmCross setup, applies the stored forced language and the system font
 * scale to the resources configuration, and ties the screen's lifecycle to the app's work context.
 * OnCreate builds two broadcast receivers and their filters. OnResume registers them and OnPause
 * unregisters them, alongside starting and stopping laser barcode and NFC foreground scanning.
 * When the work context is not initialized and KillActivityWhenWorkContextNotInitialized is true,
 * OnCreate and OnResume finish the activity; otherwise subclasses hook in through
 * OnCreateWhenInitialized and OnResumeWhenInitialized. OnStart reapplies a changed language and
 * recreates the activity on a changed theme; the generic subclass adds a typed ViewModel and a
 * binding set.
 */
using System;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using AndroidX.AppCompat.App;
using MvvmCross.Plugin.Color.Platforms.Android;
using SkiaSharp;
using DortaRia.Common;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.Utils;
using DortaRia.Core.ViewContracts.Utils;
using DortaRia.Mobile.Ppcc.Droid.ViewBaseClasses;
using DortaRia.Mobile.Ppcc.Droid.Helpers;
using DortaRia.Mobile.Ppcc.Droid.Extensions;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using System.Threading;
using System.Diagnostics;
using DortaRia.Droid.ViewHelpers.ActionBar;
using Android.Text;
using Android.Graphics;
using Android.Text.Style;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.Localization.Texts;
using DortaRia.Droid.ViewHelpers.Themes;
using Android.Provider;
using MvvmCross;
using System.Text;
using DortaRia.Mobile.Ppcc.Navigation;
using static Android.Graphics.BlurMaskFilter;
using Android.Icu.Text;
using Android.Preferences;

// ReSharper disable InconsistentNaming

namespace DortaRia.Droid.ViewBaseClasses
{
    public class DortaRiaActivity: MvvmCross.Platforms.Android.Views.MvxActivity
    {
        /// <summary>
        /// Bundle key for lastKnownLang, written in OnSaveInstanceState and read back in
        /// OnRestoreInstanceState.
        /// </summary>
        const string LastKnownLangKey = "lastKownLang";
        /// <summary>
        /// Language string last applied by UpdateLanguage: the stored preference, or the device
        /// language when the preference is "default". OnStart compares it with the preference to
        /// detect a change.
        /// </summary>
        private string lastKnownLang;
        /// <summary>
        /// Theme captured in OnCreate; OnStart recreates the activity when the work context's
        /// current theme no longer equals it.
        /// </summary>
        private ColorTheme lastKnownTheme;
        public bool IsResumed { get; private set; }

        /// <summary>
        /// With the default of true, OnCreate and OnResume call Finish when the work context is not
        /// initialized; a subclass returns false to keep running without it.
        /// </summary>
        protected virtual bool KillActivityWhenWorkContextNotInitialized => true;

        /// <summary>
        /// Called last in OnCreate, only when the work context is initialized, even if theme or
        /// font setup threw.
        /// </summary>
        protected virtual void OnCreateWhenInitialized(Bundle save, IWorkContext wc)
        {
        }

        /// <summary>
        /// Called from OnResume only when _wc was set in OnCreate and the context is still
        /// initialized, after any font scale recreate has been requested.
        /// </summary>
        protected virtual void OnResumeWhenInitialized()
        {
        }

        /// <summary>
        /// Static, so one value is shared by every instance of this class and its subclasses;
        /// UpdateFontScale writes the system setting here and UpdateFontScaleOnResume compares
        /// against it.
        /// </summary>
        private static float lastKnownFontScale;
        /// <summary>
        /// Set through the out parameter in OnCreate; when it is null, OnResume stops before the
        /// theme, font scale and hook steps.
        /// </summary>
        private IWorkContext _wc;
        public Android.Widget.Orientation lastOrientation;
        /// <summary>
        /// The receivers and filters are created once in OnCreate and then registered on every
        /// resume and unregistered on every pause.
        /// </summary>
        private DayNightThemeBroadcastReceiver _dayNightThemeBroadcastReceiver;
        private BrightnessSensorChangeBroadcastReceiver _brightnessSensorChangeBroadcastReceiver;
        private IntentFilter _dayNightIntentFilter;
        private IntentFilter _brightnessIntentFilter;

        protected override void OnCreate(Bundle save)
        {
            // MvvmCross must be set up before UI services are resolved and before base.OnCreate
            // attaches the view model.
            MvvmCross.Platforms.Android.Core.MvxAndroidSetupSingleton.EnsureSingletonAvailable(Application).EnsureInitialized();
            // Applied before base.OnCreate so resources loaded while the base creates the activity
            // already use the forced locale.
            UpdateLanguage();

            _dayNightThemeBroadcastReceiver = new DayNightThemeBroadcastReceiver();
            // The day/night filter takes three custom actions; CheckDayNightTheme broadcasts two
            // of them.
            _dayNightIntentFilter = new IntentFilter();
            _dayNightIntentFilter.AddAction("themecheck");
            _dayNightIntentFilter.AddAction("themesunrise");
            _dayNightIntentFilter.AddAction("themesunset");

            _brightnessSensorChangeBroadcastReceiver = new BrightnessSensorChangeBroadcastReceiver();
            _brightnessIntentFilter = new IntentFilter();
            _brightnessIntentFilter.AddAction("lightsensorset");
            _brightnessIntentFilter.AddAction("lightsensorunset");
            
            // Removed again in both OnDestroy and Close.
            UI.OnCloseAllViews += Close;

            base.OnCreate(save);
            
            // From here on _wc holds whatever the out parameter returned; the later steps rely on
            // the boolean result, not on _wc.
            var isWcInitialized = UI.IsWorkContextInitialized(out _wc);

            if (KillActivityWhenWorkContextNotInitialized && !isWcInitialized)
            {
                Finish();
                return;
            }

            if (isWcInitialized)
            {
                // Any exception from the theme, font scale or broadcast steps is discarded, so
                // OnCreateWhenInitialized below still runs.
                try
                {
                    lastKnownTheme = _wc.CurrentTheme;
                    ThemeUtils.OnActivityCreateSetTheme(this, _wc);
                    UpdateFontScale();
                    // In light-sensor mode this broadcast pairs with the "lightsensorunset" sent
                    // in OnPause; OnResume sends "lightsensorset" again.
                    if (_wc.DB.svz.DayNightTheme == ThemeMode.Lightsensor)
                        SendBroadcast(IntentHelper.CreateWithPackage("lightsensorset"));
                }
                catch
                { }
                
                
                OnCreateWhenInitialized(save, _wc);
            }
        }       

        protected override void OnResume()
        {
            base.OnResume();
            // Registering here and unregistering in OnPause limits both receivers to the time the
            // activity is in the foreground. Registration happens before the initialization check,
            // so OnPause still has receivers to remove when this method finishes early.
            this.RegisterBroadcastReceiver(_dayNightThemeBroadcastReceiver, _dayNightIntentFilter, ReceiverFlags.Exported);
            this.RegisterBroadcastReceiver(_brightnessSensorChangeBroadcastReceiver, _brightnessIntentFilter, ReceiverFlags.Exported);
           
            // The initialization check is repeated on every resume, not only at creation.
            var isWcInitialized = UI.IsWorkContextInitialized();

            if (KillActivityWhenWorkContextNotInitialized && !isWcInitialized)
            {
                Finish();
                return;
            }

            (ViewModel as IViewModelWithScanners)?.BarcodeScanner?.StartReceivingBarcodesFromLaserScanner();
            (UI.Resolve<INfcScanner>() as Utils.NfcScanning.IAndroidNfcScanner)?.StartScanningInForeground(this);

            // When _wc is null, the remaining steps are skipped, including setting IsResumed.
            if (_wc == null)
                return;

            if (_wc.DB != null && _wc.DB.svz.DayNightTheme == ThemeMode.Lightsensor)
                SendBroadcast(IntentHelper.CreateWithPackage("lightsensorset"));
            
            // May request Recreate when the configuration font scale differs from the last one
            // seen.
            OnResumeUpdateFontScale();
            if (isWcInitialized)
                OnResumeWhenInitialized();

            ViewHelpers.ViewBackgroundHelper.SetBackgroundForViewsWithTag(ViewHelpers.ViewBackgroundHelper.GetRootView(this), "set_background");

            // True only after every resume step has run; OnPause resets it.
            IsResumed = true;
        }

        /// <summary>
        /// First clears the work context's shown-fragment view model; a resuming DortaRiaFragment
        /// with SaveViewStateEnabled sets it again. Then, for example, with lastKnownFontScale 1.0
        /// and a configuration scale of 1.3, UpdateFontScaleOnResume stores 1.3 and returns true,
        /// so the activity is recreated. On the next resume the values match and nothing happens.
        /// The cast requires the work context to be a WorkContext.
        /// </summary>
        protected virtual void OnResumeUpdateFontScale()
        {
            ((WorkContext)_wc).CurrentlyShownFragmentViewModel = null;

            //if devices value for font_scale is different than saved value, recreate this activity
            if (UpdateFontScaleOnResume())
            {
                this.Recreate();
            }
        }

        protected override void OnPause()
        {           
            base.OnPause();
            IsResumed = false;

            // Balances the "lightsensorset" broadcast from OnCreate and OnResume while in
            // light-sensor mode.
            if(_wc != null && _wc.DB != null && _wc.DB.svz.DayNightTheme == ThemeMode.Lightsensor)
                SendBroadcast(IntentHelper.CreateWithPackage("lightsensorunset"));

            // UnregisterReceiver throws when a receiver is not registered. The exception is only
            // logged, so the scanners below are still stopped.
            try
            {
                UnregisterReceiver(_dayNightThemeBroadcastReceiver);
                UnregisterReceiver(_brightnessSensorChangeBroadcastReceiver);
            }
            catch(Exception ex)
            {
                Log.Trace(ex.Message);
            }
            (ViewModel as IViewModelWithScanners)?.BarcodeScanner?.StopReceivingBarcodesFromLaserScanner();
            try
            {
                (UI.Resolve<INfcScanner>() as Utils.NfcScanning.IAndroidNfcScanner)?.StopScanningInForeground(this);
            }
            catch(Exception ex)
            {
                Log.Trace(ex.Message);
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            
            // Every new intent is offered to the NFC scanner, which reads the data only when
            // IsNfcScannedAction accepts the intent's action.
            var nfcScanner = UI.Resolve<INfcScanner>(); 

            if (intent != null && nfcScanner.IsNfcScannedAction(intent.Action))
            {
                nfcScanner.ReadNfcData(intent, intent.Action);
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString(LastKnownLangKey, lastKnownLang);
            base.OnSaveInstanceState(outState);          
        }

        protected virtual void OnLanguageChanged()
        {
        }

        protected virtual void OnThemeChanged()
        {
        }

        protected override void OnStart()
        {
            // Uses the same preference and fallback as UpdateLanguage. No comparison is made while
            // lastKnownLang is still null. For example, if "en" was applied and the preference now
            // holds "de-at", the language is reapplied and OnLanguageChanged runs.
            var currentLang = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this).GetString(App.FORCE_LOCALE, "default");
            if (lastKnownLang != null && currentLang != lastKnownLang)
            {
                UpdateLanguage();
                OnLanguageChanged();
            }

            try
            {
                var wc = UI.Resolve<IWorkContext>();
                // Recreate rebuilds the activity, so OnCreate applies the new theme and captures
                // it again in lastKnownTheme.
                if (lastKnownTheme != wc.CurrentTheme)
                {
                    OnThemeChanged();
                    Recreate();
                }
            }
            catch
            {
                //ui not inited
            }

            // base.OnStart runs after both checks, including when Recreate was requested.
            base.OnStart();
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            // Replaces the value UpdateLanguage stored during OnCreate with the one saved before
            // the activity was torn down.
            lastKnownLang = savedInstanceState.GetString(LastKnownLangKey);
            base.OnRestoreInstanceState(savedInstanceState);
        }

        private void UpdateLanguage()
        {
            // Reads the forced locale preference. Examples: "pt-br" splits into ["pt","br"] and
            // becomes Locale("pt","BR"); "fr" becomes Locale("fr"); "default" is replaced by the
            // device language, such as "en". A string with three or more dash-separated parts
            // falls to the single-argument branch and keeps only its first part.
            var storedLang = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this).GetString(App.FORCE_LOCALE, "default");
            var res = Resources;
            var config = res.Configuration;

            if (storedLang.Equals("default"))
            {
                storedLang = Java.Util.Locale.Default.Language;
            }

            Java.Util.Locale locale;
            var langCountryArr = storedLang.Split('-');
            if (langCountryArr.Length == 2)
            {
                locale = new Java.Util.Locale(langCountryArr[0], langCountryArr[1].ToUpper());
            }
            else
            {
                // else we assume that there is no country
                locale = new Java.Util.Locale(langCountryArr[0]);
            }

            // Configuration.SetLocale exists from API 17; older versions assign the Locale field
            // directly.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 17)
            {
                config.SetLocale(locale);
            }
            else
            {
                config.Locale = locale;
            }

            TryUpdateConfiguration(config);

            // The .NET thread cultures are built from the whole stored string, not from the Java
            // locale above, so formatting and localized texts follow the same language.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(storedLang);
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(storedLang);

            lastKnownLang = storedLang;
        }

        private void UpdateFontScale()
        {
            var config = Resources.Configuration;
            // Reads the system font scale setting, defaulting to 1.0, and records it in the static
            // field. For example, a setting of 1.15 against a configuration scale of 1.0 writes
            // 1.15 into the configuration and applies it.
            var newFontScale = Android.Provider.Settings.System.GetFloat(AndroidUI.GetTopActivity().ContentResolver, Settings.System.FontScale, 1.0f);
            lastKnownFontScale = newFontScale;

            if (!config.FontScale.Equals(newFontScale))
            {
                config.FontScale = newFontScale;
                TryUpdateConfiguration(config);
            }
        }
        
        /// <summary>
        /// Compares saved font scale and device value
        /// </summary>
        /// <returns>true if user value is different than saved value</returns>
        private bool UpdateFontScaleOnResume()
        {
            // Compares against the resources configuration's scale, not the system setting.
            // Recording the new value makes a second call with the same configuration return
            // false.
            var config = Resources.Configuration;
            if (!lastKnownFontScale.Equals(config.FontScale))
            {
                //save font scale
                lastKnownFontScale = config.FontScale;
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Shared by UpdateLanguage and UpdateFontScale. An exception from UpdateConfiguration is
        /// discarded, and callers continue as if it succeeded.
        /// </summary>
        private void TryUpdateConfiguration(Configuration config)
        {
            try
            {                
                Resources.UpdateConfiguration(config, Resources.DisplayMetrics);
            }
            catch (Exception)
            {
            }
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
            // The view model is passed only if it implements IViewModelWithScanners; otherwise the
            // helper receives null.
            Utils.NfcScanning.NfcEventSubscriptionHelper.HandleWindowFocusChange(hasFocus, ViewModel as IViewModelWithScanners);
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            // The stored language is applied to the resources again on every configuration change,
            // before the base class handles the change.
            UpdateLanguage();
            base.OnConfigurationChanged(newConfig);
        }

        /// <summary>
        /// Clock-based mode turns on automatic switching through the application context. Day and
        /// Night send the custom actions that the day/night filter accepts. Light-sensor mode and
        /// any other mode do nothing here, and nothing happens when the work context has no DB.
        /// </summary>
        protected void CheckDayNightTheme(IWorkContext wc)
        {
            if (wc.DB == null)
                return;
            
            switch (wc.DB.svz.DayNightTheme)
            {
                case ThemeMode.Clockbased:
                    DayNightThemeSwitch.ActivateAutomaticThemeSwitch(ApplicationContext);
                    Log.Trace("Clock - Based, Configuration Change");
                    break;
                case ThemeMode.Day:
                    SendBroadcast(IntentHelper.CreateWithPackage("themesunrise"));
                    Log.Trace("Day Mode Enabled (Configuration Change)");
                    break;
                case ThemeMode.Night:
                    SendBroadcast(IntentHelper.CreateWithPackage("themesunset"));
                    Log.Trace("Night Mode Enabled (Configuration Change)");
                    break;
                default:
                    break;
            }
        }

        protected override void OnDestroy()
        {
            // Removing a delegate that Close already removed does nothing, so unsubscribing twice
            // is harmless.
            UI.OnCloseAllViews -= Close;
            base.OnDestroy();
        }

        /// <summary>
        /// Unsubscribes itself after finishing, so a later raise of the close-all event does not
        /// call Finish on this instance again.
        /// </summary>
        private void Close()
        {
            Finish();
            UI.OnCloseAllViews -= Close;
        }
    }

    /// <summary>
    /// Typed wrapper. The ViewModel getter throws InvalidCastException when the base view model is
    /// a different type and returns null when none is set. CreateBindingSet builds a fluent binding
    /// set targeting this view.
    /// </summary>
    public abstract class DortaRiaActivity<TViewModel> : DortaRiaActivity, MvvmCross.Platforms.Android.Views.IMvxAndroidView<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }

        public MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Platforms.Android.Views.IMvxAndroidView<TViewModel>, TViewModel> CreateBindingSet() =>
            new MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Platforms.Android.Views.IMvxAndroidView<TViewModel>, TViewModel>(this);
    }
}

/*
 * Serves as the MvvmCross application object. It registers the splash screen view model as the
 * start, supplies the custom view model locator and holds the app's language switching.
 * UpdateLanguage resolves a locale from its argument, or else from the stored FORCE_LOCALE
 * preference. It applies that locale to the resources configuration, the JVM default locale and
 * the current thread's .NET cultures.
 */
using System;
using System.Globalization;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Java.Util;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewModels;
using DortaRia.Droid.ViewHelpers.Themes;

namespace DortaRia.Droid
{
    public class App : MvxApplication
    {
        /// <summary>
        /// Fallback context for UpdateLanguage when it is passed null.
        /// </summary>
        public static Context DortaRiaApplicationContext;

        public App()
        {
        }

        public override void Initialize()
        {
            // Unhandled exceptions raised through the Android environment are only written to the
            // console.
            AndroidEnvironment.UnhandledExceptionRaiser += (sender, args) =>
            {
                Console.WriteLine(args.Exception);
            };
            RegisterAppStart<SplashScreenViewModel>();
        }

		protected override IMvxViewModelLocator CreateDefaultViewModelLocator()
		{
			return new ViewModelLocator();
		}

		/// <summary>
		/// Preference key read by AndroidLanguageProvider and AndroidTts as well.
		/// </summary>
		public static string FORCE_LOCALE = "force_locale";
        public static void UpdateLanguage(Context ctx, string language)
        {
            if (ctx == null)
               ctx = DortaRiaApplicationContext;

            var pref = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(ctx);

            var lang = pref.GetString(FORCE_LOCALE, "");
            var conf = ctx.Resources.Configuration;
            // The first locale of the current configuration is kept if neither the argument nor
            // the preference supplies one.
            var prev = AndroidX.Core.OS.ConfigurationCompat.GetLocales(conf).Get(0);

            // "default" is mapped to the device language, both for the stored value and for the
            // argument.
            if (lang == "default")
                lang = Java.Util.Locale.Default.Language;

            if (language == "default")
                language = Java.Util.Locale.Default.Language;

            if (language != null)
            {
                // Only "-" separates parts: "de-at" becomes Locale("de", "AT"), while "de_AT"
                // stays one part and becomes Locale("de_AT"). With three or more parts only the
                // first is used.
                var ss = language.Split('-');
                if (ss.Length == 2)
                {
                    prev = new Locale(ss[0], ss[1].ToUpper());
                }
                else
                {
                    prev = new Locale(ss[0]);
                }

                // Sprache speichern
                pref.Edit().PutString(FORCE_LOCALE, language).Commit();
            }
            else if (!TextUtils.IsEmpty(lang))
            {
                // A stored preference is used only when no language was passed in.
                var ls = lang.Split('-');
                prev = ls.Length == 2 ? new Locale(ls[0], ls[1].ToUpper()) : new Locale(ls[0]);
            }

            // API 17 added Configuration.SetLocale; older versions assign the Locale field.
            if ((int)Build.VERSION.SdkInt >= 17)
            { 
                conf.SetLocale(prev);
            }
            else
            {
                // ReSharper disable once UseObjectOrCollectionInitializer
                conf.Locale = prev;
            }

            // After this, Locale.Default returns the forced locale, so a later "default" resolves
            // to it rather than the original device language.
            Locale.Default = prev;

            // Pushes the changed configuration into the context's resources so later lookups use
            // the new locale.
            ctx.Resources.UpdateConfiguration(conf, ctx.Resources.DisplayMetrics);

            // Repair Forms to view the correct language
            var cultureName = language ?? prev.ToLanguageTag();
            // Only the calling thread's cultures change. The name is the raw argument, for example
            // "de-at", or otherwise the locale tag, such as "de-AT". A name .NET does not
            // recognise can make the constructor throw after the Android side has already been
            // changed.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureName);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureName);
        }
    }
}

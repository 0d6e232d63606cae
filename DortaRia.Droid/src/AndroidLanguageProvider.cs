/*
 * Exposes language settings to shared code. UpdateLanguage delegates to App.UpdateLanguage, which
 * stores a given language under FORCE_LOCALE. GetCurrentLanguage reads that same preference and
 * returns "default" when nothing is stored. GetDefaultLanguage returns the JVM default locale's
 * language code.
 */
using MvvmCross;
using DortaRia.Core.Base;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Droid
{
    public class AndroidLanguageProvider : ILanguageProvider
    {
        public void UpdateLanguage(string language)
        {
            var activity = AndroidUI.GetTopActivity();
            App.UpdateLanguage(activity, language);
        }

        public string GetCurrentLanguage()
        {
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(AndroidUI.GetTopActivity()).GetString(DortaRia.Droid.App.FORCE_LOCALE, "default");
        }

        public string GetDefaultLanguage()
        {
            return Java.Util.Locale.Default.Language;
        }
    }
}

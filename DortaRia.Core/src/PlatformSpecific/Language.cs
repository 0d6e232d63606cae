/*
 * Static pass-throughs to an ILanguageProvider resolved from UI on every call, to change the
 * language and to read the current and default languages. Default holds a fixed "default" marker
 * string.
 */
using DortaRia.Core.ActivityRegistry;

namespace DortaRia.Core.PlatformSpecific
{
    public static class Language
    {
        public const string Default = "default";

        public static void UpdateLanguage(string language)
        {
            UI.Resolve<ILanguageProvider>().UpdateLanguage(language);
        }

        public static string GetCurrentLanguage()
        {
            return UI.Resolve<ILanguageProvider>().GetCurrentLanguage();
        }

        public static string GetDefaultLanguage()
        {
            return UI.Resolve<ILanguageProvider>().GetDefaultLanguage();
        }
    }
}

/*
 * Platform contract to set a language, read the current one and get the default, all as strings.
 */
namespace DortaRia.Core.PlatformSpecific
{
    public interface ILanguageProvider
    {
        void UpdateLanguage(string language);
        string GetCurrentLanguage();
        string GetDefaultLanguage();
    }
}

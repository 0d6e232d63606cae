/*
 * Speaks text messages in a settable language, and declares Dispose itself rather than through
 * IDisposable.
 */
namespace DortaRia.Core.PlatformSpecific
{
    public interface ITextToSpeech
    {
        void PlayTtsMessage(string msg);
        void SetLanguage(string lang);
        void Dispose();
    }
}

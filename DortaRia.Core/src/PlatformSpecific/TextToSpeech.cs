/*
 * Static pass-throughs to an ITextToSpeech resolved from UI on every call, to speak a message, set
 * the speech language or dispose it.
 */
using DortaRia.Core.ActivityRegistry;

namespace DortaRia.Core.PlatformSpecific
{
    public static class TextToSpeech
    {
        public static void PlayTtsMessage(string msg)
        {
            UI.Resolve<ITextToSpeech>().PlayTtsMessage(msg);
        }

        public static void SetLanguage(string lang)
        {
            UI.Resolve<ITextToSpeech>().SetLanguage(lang);
        }


        public static void Dispose()
        {
            UI.Resolve<ITextToSpeech>().Dispose();
        }


    }
}

/*
 * Speaks messages through the Google TTS engine, creating the engine lazily on the first request.
 * Engine start-up is asynchronous, so the first message is handed to TtsInitListener. On a
 * successful start the listener sets the language from the forced-locale preference and plays the
 * message. Later calls speak directly, queued after any current speech. After a start-up, a failed
 * Speak tears the engine down and rebuilds it once with the same message. Dispose stops and shuts
 * down the engine and resets both fields.
 */
using System;
using Android.Preferences;
using Android.Speech.Tts;
using Java.Util;
using Android.Content;
using Android.OS;
using Android.Widget;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.PlatformSpecific;
using TextToSpeech = Android.Speech.Tts.TextToSpeech;

namespace DortaRia.Droid
{
    public class AndroidTts : ITextToSpeech
    {
        private TextToSpeech _tts;
        /// <summary>
        /// Set in OnInit whether or not start-up succeeded; while true, a failed Speak triggers one
        /// engine rebuild.
        /// </summary>
        private bool _initialised;

        private class TtsInitListener : Java.Lang.Object, TextToSpeech.IOnInitListener
        {
            private string _messageToPlay;
            private AndroidTts _tts;

            internal TtsInitListener(AndroidTts tts, string message)
            {
                _tts = tts;
                _messageToPlay = message;
            }

            public void OnInit(OperationResult status)
            {
                Log.Event("TextToSpeech.IOnInitListener.OnInit");
                // Set before the status is checked, so after a failed start-up the next failing
                // PlayMessage still rebuilds the engine.
                _tts._initialised = true;
                if (!AndroidUI.TryGetTopActivity(out var activity))
                {
                    Log.Error("Could not retrieve TopActivity for TTS");
                    return;
                }
                // The language falls back to "en" when none is forced. The stored value "default"
                // selects the device locale.
                var lang = PreferenceManager.GetDefaultSharedPreferences(activity.ApplicationContext).GetString(DortaRia.Droid.App.FORCE_LOCALE, "en");
                if (status == OperationResult.Success)
                {
                    // Calls back into the owner, where a value such as "de_AT" or "de-AT" becomes
                    // Locale("de", "AT").
                    var result = _tts.SetLanguageWithResult(lang);
                    switch (result)
                    {
                        case LanguageAvailableResult.NotSupported:
                            Toast.MakeText(activity,"This TTS language (" + lang + ") is not supported", ToastLength.Long).Show();
                            // This Dispose only clears the listener's reference to its owner; the
                            // owner's engine stays alive and this message is dropped.
                            Dispose();
                            break;
                        case LanguageAvailableResult.MissingData:
                        {
                            Toast.MakeText(activity,"This TTS language (" + lang + ") is missing data", ToastLength.Long).Show();
                            var intent = new Intent();
                            intent.SetAction(TextToSpeech.Engine.ActionInstallTtsData);
                            // Opens the system screen for installing voice data; the pending
                            // message is not played.
                            activity.StartActivity(intent);
                            Dispose();
                            break;
                        }

                        case LanguageAvailableResult.Available:
                        case LanguageAvailableResult.CountryAvailable:
                        case LanguageAvailableResult.CountryVarAvailable:
                            // Passes false so that a failing first Speak does not start another
                            // rebuild.
                            _tts.PlayMessage(_messageToPlay, false);
                            _messageToPlay = null;
                            break;
                    }
                }
                else
                {
                    Log.Error("Text to speech engine not initialized. Initialization failed.");
                    Toast.MakeText(activity,
                            "Text to speech engine not initialized. Initialization failed.",
                            ToastLength.Short).Show();
                    Dispose();
                }
            }

            /// <summary>
            /// Clears only the link to the owning AndroidTts, not the engine itself.
            /// </summary>
            private void Dispose()
            {
                _tts = null;
            }
        }


        /// <summary>
        /// Plays TTS-Message using the specified language
        /// </summary>
        public void PlayTtsMessage(string msg)
        {
            // On first use or after Dispose the message is played only later, from OnInit. A call
            // that arrives while start-up is still pending goes to PlayMessage with the retry
            // disabled.
            if(_tts == null)
            {
                if (!AndroidUI.TryGetTopActivity(out var activity))
                {
                    Log.Error("Could not retrieve TopActivity for TTS");
                    return;
                }
                // The package name selects the Google engine rather than the device's default
                // engine.
                _tts = new TextToSpeech(activity, new TtsInitListener(this, msg),
                    "com.google.android.tts");
            }
            else
            {
                PlayMessage(msg, _initialised);
            }
        }

        private void PlayMessage(string message, bool tryReInitOnError)
        {
            OperationResult result;
            // API 21 and later use the overload with a Bundle and an utterance id; older versions
            // use the deprecated HashMap overload.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                // QueueMode.Add appends to any speech in progress instead of interrupting it.
                result = _tts.Speak(message, QueueMode.Add, null, null);
            }
            else
            {
#pragma warning disable 618
                result = _tts.Speak(message, QueueMode.Add, null);
#pragma warning restore 618
            }

            // At most one rebuild per message: the rebuilt engine's OnInit plays the message with
            // the retry disabled.
            if (result != OperationResult.Success && tryReInitOnError)
            {
                Log.Event("PlayingMessageFailedTryingReInit");

                Dispose();
                PlayTtsMessage(message);
            }
        }


        /// <summary>
        /// Set the language for TTS
        /// </summary>
        public void SetLanguage(string lang)
        {
            SetLanguageWithResult(lang);
        }

        private LanguageAvailableResult SetLanguageWithResult(string lang)
        {
            // Without an engine it reports NotSupported and does not create one, so SetLanguage on
            // an idle instance has no effect.
            if (_tts == null)
                return LanguageAvailableResult.NotSupported;

            // For example, "pt_BR" gives Locale("pt", "BR") and "en" gives Locale("en", ""); parts
            // after the second are ignored, and "default" uses the device locale.
            var parts = lang.Split('-', '_');
            var locale = lang == "default" ? Locale.Default : new Locale(parts[0], parts.Length > 1 ? parts[1] : "");
            var result = _tts.SetLanguage(locale);

            if (result == LanguageAvailableResult.MissingData || result == LanguageAvailableResult.NotSupported)
            {
                Log.Trace(lang + " TTS language could not be set!");
            }

            return result;
        }

        /// <summary>
        /// Must be called when within the owning Activity's OnDestroy method
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Each call is checked separately against null.
                if (_tts != null) _tts.Stop();
                if (_tts != null) _tts.Shutdown();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            finally
            {
                // Resetting in finally lets the next PlayTtsMessage build a fresh engine even if
                // Stop or Shutdown threw.
                _tts = null;
                _initialised = false;
            }
        }
    }
}

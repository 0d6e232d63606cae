using System;
using Android.App;
using Android.Content;
using Android.Webkit;
using Java.Interop;
using DortaRia.Core.ViewContracts.Utils;

namespace DortaRia.Droid.Utils
{
    /// <summary>
    /// Evaluates script in an off-screen WebView built on the application context; dispose it to
    /// release the WebView.
    /// </summary>
    public class AndroidJavaScriptEvaluator : IJavaScriptEvaluator, IDisposable
    {
        private WebView _wv;

        public AndroidJavaScriptEvaluator()
        {
            _wv = new WebView(Application.Context);
            _wv.LoadUrl("");
            _wv.Settings.JavaScriptEnabled = true;
        }


        /// <summary>
        /// The callback gets true only when the script result serializes to exactly "true";
        /// anything else, including strings or errors, gives false.
        /// </summary>
        public void Evaluate(string javaScript, Action<bool> result)
        {
            _wv.EvaluateJavascript(javaScript, new FieldValueCallback(result));
        }

        public void Dispose()
        {
			_wv.Dispose();
        }

        class FieldValueCallback : Java.Lang.Object, IValueCallback
        {
            Action<bool> _result;

            public FieldValueCallback(Action<bool> result)
            {
                _result = result;
            }

            public void OnReceiveValue(Java.Lang.Object value)
            {
                // Throws if the result value is null.
                _result(value.ToString() == "true");
            }
        }
    }
}

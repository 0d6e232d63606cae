// Stands in for Mono.Android's device services (plain host stand-in): network, sensors, sound, NFC, speech,
// key chain, web view (scripts run by the Jint JavaScript interpreter), settings, Bluetooth. The host has network,
// a speaker (written to the device output), a Bluetooth adapter with one paired printer, and no light sensor, NFC or
// client certificates.
// Written from the app's calls.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object, IParcelable
    {
        readonly string value;
        Uri(string value) { this.value = value; }
        public static Uri Parse(string uriString) => new(uriString);
        public static Uri FromFile(Java.IO.File file) => new("file://" + file.AbsolutePath);
        internal static Uri ForFile(Java.IO.File file, string root) => new(root + "/" + file.AbsolutePath.TrimStart('/'));
        public string Scheme => value.Contains(':') ? value[..value.IndexOf(':')] : null;
        public string Path => System.Uri.TryCreate(value, UriKind.Absolute, out var u) ? u.AbsolutePath : value;
        public string Host => System.Uri.TryCreate(value, UriKind.Absolute, out var u) ? u.Host : null;
        public override string ToString() => value;
        public override bool Equals(object obj) => obj is Uri u && u.value == value;
        public override int GetHashCode() => value.GetHashCode();
    }

    public sealed class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected => true;
        public bool IsConnectedOrConnecting => true;
        public bool IsAvailable => true;
        public string TypeName => "ETHERNET";
    }

    /// <summary>The host's network is up.</summary>
    public sealed class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo ActiveNetworkInfo => System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? new NetworkInfo() : null;
    }
}

namespace Android.Hardware
{
    public enum SensorType { Accelerometer = 1, Light = 5, Proximity = 8 }
    public enum SensorDelay { Fastest = 0, Game = 1, Ui = 2, Normal = 3 }
    public enum SensorStatus { Unreliable = 0, AccuracyLow = 1, AccuracyMedium = 2, AccuracyHigh = 3 }

    public sealed class Sensor : Java.Lang.Object
    {
        public SensorType Type { get; internal set; }
    }

    public sealed class SensorEvent : Java.Lang.Object
    {
        public Sensor Sensor { get; internal set; }
        public IList<float> Values { get; internal set; }
    }

    public interface ISensorEventListener : IJavaObject
    {
        void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus accuracy);
        void OnSensorChanged(SensorEvent e);
    }

    /// <summary>The host has no sensors.</summary>
    public sealed class SensorManager : Java.Lang.Object
    {
        /// <summary>
        /// Always null, so the app runs as it would on a device without the requested sensor;
        /// Android returns the device's sensor of that type when there is one.
        /// </summary>
        public Sensor GetDefaultSensor(SensorType type) => null;
        /// <summary>
        /// Returns true for any non-null sensor, but no listener is ever called here, whereas
        /// Android delivers readings to OnSensorChanged.
        /// </summary>
        public bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay rateUs) => sensor != null;
        public void UnregisterListener(ISensorEventListener listener) { }
        public void UnregisterListener(ISensorEventListener listener, Sensor sensor) { }
    }
}

namespace Android.Media
{
    public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4, All = 7 }

    /// <summary>Plays a sound resource: written to the device output.</summary>
    public sealed class MediaPlayer : Java.Lang.Object
    {
        readonly string name;
        MediaPlayer(string name) { this.name = name; }
        public event EventHandler Completion;
        public bool IsPlaying { get; private set; }
        public static MediaPlayer Create(Context context, int resid) => new(Android.Content.Res.ResourceTable.GetName(resid) ?? resid.ToString());
        /// <summary>
        /// Prints the name and raises Completion at once, before Start returns, and IsPlaying is
        /// never set; Android plays asynchronously and reports completion later.
        /// </summary>
        public void Start() { AppHost.Print($"[sound] {name}"); Completion?.Invoke(this, EventArgs.Empty); }
        public void Stop() => IsPlaying = false;
        public void Release() => IsPlaying = false;
    }

    public sealed class Ringtone : Java.Lang.Object
    {
        internal Ringtone(Android.Net.Uri uri) { Uri = uri; }
        public Android.Net.Uri Uri { get; }
        public void Play() => AppHost.Print($"[sound] {Uri}");
        public void Stop() { }
    }

    public static class RingtoneManager
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) => Android.Net.Uri.Parse("content://settings/system/" + type.ToString().ToLowerInvariant() + "_sound");
        public static Ringtone GetRingtone(Context context, Android.Net.Uri ringtoneUri) => new(ringtoneUri);
    }
}

namespace Android.Nfc
{
    public enum NdefType { Empty = 0, WellKnown = 1, MimeMedia = 2, AbsoluteUri = 3, ExternalType = 4, Unknown = 5 }

    public sealed class NdefRecord : Java.Lang.Object, IParcelable
    {
        public static readonly byte[] RtdText = { (byte)'T' };
        /// <summary>
        /// The id argument is dropped and nothing is validated; Android keeps the id and rejects a
        /// type or payload that does not fit the TNF.
        /// </summary>
        public NdefRecord(NdefType tnf, byte[] type, byte[] id, byte[] payload) { Tnf = tnf; this.type = type; this.payload = payload; }
        readonly byte[] type, payload;
        public NdefType Tnf { get; }
        public byte[] GetTypeInfo() => type;
        public byte[] GetPayload() => payload;
    }

    public sealed class NdefMessage : Java.Lang.Object, IParcelable
    {
        readonly NdefRecord[] records;
        public NdefMessage(params NdefRecord[] records) { this.records = records; }
        public NdefRecord[] GetRecords() => records;
    }

    public sealed class Tag : Java.Lang.Object, IParcelable
    {
        readonly byte[] id;
        readonly string[] techs;
        public Tag(byte[] id, string[] techList) { this.id = id; techs = techList; }
        public byte[] GetId() => id;
        public string[] GetTechList() => techs;
    }

    /// <summary>The host has no NFC reader: there is no default adapter.</summary>
    public sealed class NfcAdapter : Java.Lang.Object
    {
        public const string ActionNdefDiscovered = "android.nfc.action.NDEF_DISCOVERED", ActionTagDiscovered = "android.nfc.action.TAG_DISCOVERED",
            ActionTechDiscovered = "android.nfc.action.TECH_DISCOVERED", ExtraTag = "android.nfc.extra.TAG", ExtraNdefMessages = "android.nfc.extra.NDEF_MESSAGES", ExtraId = "android.nfc.extra.ID";
        public static NfcAdapter GetDefaultAdapter(Context context) => null;
        public bool IsEnabled => false;
        public void EnableForegroundDispatch(Activity activity, PendingIntent intent, IntentFilter[] filters, string[][] techLists) { }
        public void DisableForegroundDispatch(Activity activity) { }
    }
}

namespace Android.Speech.Tts
{
    public enum OperationResult { Error = -1, Success = 0, Stopped = -2 }
    public enum LanguageAvailableResult { MissingData = -1, NotSupported = -2, Available = 0, CountryAvailable = 1, CountryVarAvailable = 2 }
    public enum QueueMode { Flush = 0, Add = 1 }

    /// <summary>A speech engine that writes what it says to the device output.</summary>
    public class TextToSpeech : Java.Lang.Object
    {
        public TextToSpeech(Context context, IOnInitListener listener) : this(context, listener, null) { }
        /// <summary>
        /// The engine name is ignored and OnInit always gets Success, posted to the UI thread; on
        /// Android, OnInit gets Error when no engine starts.
        /// </summary>
        public TextToSpeech(Context context, IOnInitListener listener, string engine) => Looper.MainLooper.Post(() => listener?.OnInit(OperationResult.Success));
        public Java.Util.Locale Language { get; private set; } = Java.Util.Locale.Default;
        /// <summary>
        /// Any locale is accepted and reported Available; Android answers from the engine's data,
        /// for example NotSupported.
        /// </summary>
        public LanguageAvailableResult SetLanguage(Java.Util.Locale loc) { Language = loc; return LanguageAvailableResult.Available; }
        public LanguageAvailableResult IsLanguageAvailable(Java.Util.Locale loc) => LanguageAvailableResult.Available;
        /// <summary>
        /// Prints the text at once and returns; the queue mode, bundle and utterance id are
        /// ignored, whereas Android queues or flushes utterances and speaks them asynchronously.
        /// </summary>
        public OperationResult Speak(string text, QueueMode queueMode, Bundle @params, string utteranceId) { AppHost.Print($"[speech {Language}] {text}"); return OperationResult.Success; }
        public OperationResult Speak(string text, QueueMode queueMode, IDictionary<string, string> @params) => Speak(text, queueMode, null, null);
        public OperationResult Stop() => OperationResult.Success;
        public void Shutdown() { }
        public interface IOnInitListener : IJavaObject { void OnInit([GeneratedEnum] OperationResult status); }
        public static class Engine
        {
            public const string ActionInstallTtsData = "android.speech.tts.engine.INSTALL_TTS_DATA", ActionCheckTtsData = "android.speech.tts.engine.CHECK_TTS_DATA";
        }
    }
}

namespace Android.Security
{
    public interface IKeyChainAliasCallback : IJavaObject { void Alias(string alias); }

    /// <summary>No client certificates are installed on the host.</summary>
    public static class KeyChain
    {
        /// <summary>
        /// No chooser is shown: the callback always gets null, as Android gives when no key is
        /// picked.
        /// </summary>
        public static void ChoosePrivateKeyAlias(Activity activity, IKeyChainAliasCallback response, string[] keyTypes, Java.Security.IPrincipal[] issuers, string host, int port, string alias)
            => Looper.MainLooper.Post(() => response.Alias(null));
        public static Java.Security.IPrivateKey GetPrivateKey(Context context, string alias) => null;
    }
}

namespace Java.Security
{
    public interface IPrincipal : IJavaObject { }
    public interface IPrivateKey : IJavaObject { }
}

namespace Android.Webkit
{
    public interface IValueCallback : IJavaObject { void OnReceiveValue(Java.Lang.Object value); }

    public sealed class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
    }

    /// <summary>A page without rendering; scripts run in the Jint interpreter and answer as JSON, as the real one does.</summary>
    public class WebView : Android.Views.View
    {
        Jint.Engine engine = new();
        public WebView(Context context) : base(context) { }
        public WebView(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        /// <summary>
        /// Nothing is fetched or parsed; only Url changes, and a fresh interpreter replaces the old
        /// one, so globals set by earlier scripts are gone.
        /// </summary>
        public void LoadUrl(string url) { Url = url; engine = new Jint.Engine(); }
        public void LoadData(string data, string mimeType, string encoding) => LoadUrl("data:" + mimeType);

        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            string json;
            if (!Settings.JavaScriptEnabled) json = "null";
            else
                try
                {
                    engine.SetValue("__result", engine.Evaluate(script));
                    var s = engine.Evaluate("JSON.stringify(__result)");
                    json = s.Type == Jint.Runtime.Types.String ? s.ToString() : "null";
                }
                catch (Exception) { json = "null"; }
            Looper.MainLooper.Post(() => resultCallback?.OnReceiveValue(new Java.Lang.String(json)));
        }

        protected override void Dispose(bool disposing) => engine?.Dispose();
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE", ExtraOutput = "output";
    }

    public static class Settings
    {
        public static class System
        {
            public const string FontScale = "font_scale", ScreenBrightness = "screen_brightness";
            /// <summary>
            /// Only FontScale is read, from the configuration; any other name throws
            /// SettingNotFoundException, whereas Android reads the value from the system settings.
            /// </summary>
            public static float GetFloat(ContentResolver cr, string name) => name == FontScale ? Android.Content.Res.Resources.System.Configuration.FontScale : throw new SettingNotFoundException(name);
            public static float GetFloat(ContentResolver cr, string name, float def) => name == FontScale ? GetFloat(cr, name) : def;
        }

        public class SettingNotFoundException : Java.Lang.Exception
        {
            public SettingNotFoundException(string name) : base(name) { }
        }
    }
}

namespace Android.Bluetooth
{
    /// <summary>The host's Bluetooth adapter, switched on, with one printer paired; it does not connect to anything.</summary>
    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        public static BluetoothAdapter DefaultAdapter { get; } = new();
        public bool IsEnabled => true;
        public ICollection<BluetoothDevice> BondedDevices { get; } = new List<BluetoothDevice> { new("Receipt printer", "00:01:90:AB:CD:01") };
    }

    public sealed class BluetoothDevice : Java.Lang.Object
    {
        public BluetoothDevice(string name, string address) { Name = name; Address = address; }
        public string Name { get; }
        public string Address { get; }
    }
}

// Namespaces the app imports without using a member of them.
namespace Android.Locations { internal static class NamespaceAnchor { } }
namespace Android.App.Backup { internal static class NamespaceAnchor { } }
namespace Android.Animation { internal static class NamespaceAnchor { } }
namespace Android.Icu.Text { internal static class NamespaceAnchor { } }

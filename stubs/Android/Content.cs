// Stands in for Mono.Android's Android.Content, Android.Content.PM and Android.Preferences (plain host stand-in):
// contexts, intents, in-process broadcasts, shared preferences in a file, the package manager of the one app.
// Written from the app's calls.
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Content
{
    /// <summary>
    /// Imitates Android's content, package and preference APIs on a plain host: contexts hand
    /// activities, services, broadcasts, folders and system services to AppHost, intents carry
    /// their extras in a Bundle, and each preference set is read from and written to an XML file
    /// under the app's data folder.
    /// </summary>
    [Flags]
    public enum ActivityFlags
    {
        None = 0, NoHistory = 0x40000000, SingleTop = 0x20000000, NewTask = 0x10000000, MultipleTask = 0x08000000,
        ClearTop = 0x04000000, ForwardResult = 0x02000000, BroughtToFront = 0x00400000, ReorderToFront = 0x00020000,
        NoAnimation = 0x00010000, ClearTask = 0x00008000, GrantReadUriPermission = 0x1, GrantWriteUriPermission = 0x2
    }

    [Flags] public enum ReceiverFlags { VisibleToInstantApps = 1, Exported = 2, NotExported = 4 }
    public enum FileCreationMode { Private = 0, Append = 0x8000 }

    /// <summary>Access to the app's services, resources, folders and the in-process system.</summary>
    public class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm", ClipboardService = "clipboard", ConnectivityService = "connectivity",
            InputMethodService = "input_method", NotificationService = "notification", SensorService = "sensor",
            UiModeService = "uimode", WindowService = "window", LayoutInflaterService = "layout_inflater",
            VibratorService = "vibrator", LocationService = "location", AudioService = "audio", PowerService = "power";

        public Context() { }
        public Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public virtual Resources Resources => Resources.System;
        public virtual Context ApplicationContext => AppHost.Application ?? this;
        public virtual string PackageName => AppHost.PackageName;
        public virtual PackageManager PackageManager => PackageManager.Instance;
        public virtual ApplicationInfo ApplicationInfo => PackageManager.Instance.GetApplicationInfo(PackageName, 0);
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
        public virtual AssetManager Assets => AssetManager.Instance;
        public virtual Looper MainLooper => Looper.MainLooper;
        public virtual Resources.Theme Theme => new Resources.Theme();
        public virtual Java.IO.File FilesDir => Dir(AppHost.FilesDir);
        public virtual Java.IO.File CacheDir => Dir(AppHost.CacheDir);
        public virtual Java.IO.File GetExternalFilesDir(string type) => Dir(Path.Combine(AppHost.DataDir, "external", type ?? ""));
        public virtual Java.IO.File GetDir(string name, FileCreationMode mode) => Dir(Path.Combine(AppHost.DataDir, "app_" + name));
        static Java.IO.File Dir(string path) { Directory.CreateDirectory(path); return new Java.IO.File(path); }

        public virtual Java.Lang.Object GetSystemService(string name) => AppHost.GetSystemService(this, name);
        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] args) => Resources.GetString(resId, args);

        /// <summary>
        /// Each call builds a new object that reads the file afresh, unlike Android, which hands
        /// back one cached object per name, so values committed through one object do not show up
        /// in an object built earlier.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => new SharedPreferences(name);

        public virtual void StartActivity(Intent intent) => AppHost.StartActivity(this, intent, -1);
        public virtual ComponentName StartService(Intent service) => AppHost.StartService(this, service);
        public virtual bool StopService(Intent service) => AppHost.StopService(service);
        public virtual void SendBroadcast(Intent intent) => AppHost.SendBroadcast(intent);
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => AppHost.RegisterReceiver(this, receiver, filter);
        /// <summary>
        /// The flags are dropped in this stub, unlike Android, which uses them to decide whether
        /// other apps may send to the receiver.
        /// </summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter, ReceiverFlags flags) => AppHost.RegisterReceiver(this, receiver, filter);
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => AppHost.UnregisterReceiver(receiver);

        public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(Resources, null, attrs);
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => new TypedArray(Resources, set, attrs);
        /// <summary>
        /// In this overload and the next, the style resource, default style attribute and default
        /// style resource are ignored here, unlike Android, which uses them to fill values missing
        /// from the attribute set.
        /// </summary>
        public TypedArray ObtainStyledAttributes(int resid, int[] attrs) => new TypedArray(Resources, null, attrs);
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray(Resources, set, attrs);
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        public ContextWrapper(Context baseContext) { BaseContext = baseContext; }
        public ContextWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public Context BaseContext { get; private set; }
        /// <summary>
        /// A second call silently replaces the base here, unlike Android, which throws when a base
        /// context is already set; and only Resources below forwards to the base, while Android's
        /// wrapper forwards every member.
        /// </summary>
        protected virtual void AttachBaseContext(Context @base) { BaseContext = @base; }
        internal void Attach(Context @base) => AttachBaseContext(@base);
        public override Resources Resources => BaseContext != null && BaseContext != this ? BaseContext.Resources : base.Resources;
    }

    public sealed class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new();
    }

    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new();
        /// <summary>Assets lie in the "assets" folder beside the resource folder.</summary>
        public static string Root => Path.Combine(Path.GetDirectoryName(ResourceTable.Root.TrimEnd(Path.DirectorySeparatorChar)) ?? "", "assets");
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Root, fileName));
        public string[] List(string path) => Directory.Exists(Path.Combine(Root, path)) ? Directory.GetFileSystemEntries(Path.Combine(Root, path)).Select(Path.GetFileName).ToArray() : Array.Empty<string>();
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public ComponentName(Context pkg, string cls) : this(pkg?.PackageName ?? AppHost.PackageName, cls) { }
        public ComponentName(Context pkg, Type cls) : this(pkg?.PackageName ?? AppHost.PackageName, cls.FullName) { Type = cls; }
        public string PackageName { get; }
        public string ClassName { get; }
        internal Type Type { get; }
        public override string ToString() => PackageName + "/" + ClassName;
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    /// <summary>An action or component with extras, flags, categories and data.</summary>
    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN", ActionView = "android.intent.action.VIEW",
            ActionDateChanged = "android.intent.action.DATE_CHANGED", ActionTimeSet = "android.intent.action.TIME_SET",
            ActionTimezoneChanged = "android.intent.action.TIMEZONE_CHANGED", ActionTimeTick = "android.intent.action.TIME_TICK",
            ActionBootCompleted = "android.intent.action.BOOT_COMPLETED", ActionSend = "android.intent.action.SEND",
            ActionScreenOn = "android.intent.action.SCREEN_ON", ActionScreenOff = "android.intent.action.SCREEN_OFF",
            CategoryLauncher = "android.intent.category.LAUNCHER", CategoryDefault = "android.intent.category.DEFAULT",
            ExtraText = "android.intent.extra.TEXT", ExtraStream = "android.intent.extra.STREAM";

        Bundle extras;
        readonly List<string> categories = new();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); }
        public Intent(Context packageContext, Java.Lang.Class cls) : this(packageContext, cls.Type) { }
        public Intent(Intent other)
        {
            Action = other.Action; Component = other.Component; Flags = other.Flags; Data = other.Data; Type = other.Type; Package = other.Package;
            categories.AddRange(other.categories);
            if (other.extras != null) extras = new Bundle(other.extras);
        }

        public string Action { get; set; }
        public ComponentName Component { get; set; }
        public ActivityFlags Flags { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public string Package { get; set; }
        public ICollection<string> Categories => categories.Count == 0 ? null : categories;
        public Bundle Extras => extras == null ? null : new Bundle(extras);

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetComponent(ComponentName component) { Component = component; return this; }
        public Intent SetClass(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent AddCategory(string category) { categories.Add(category); return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }

        Bundle Bag => extras ??= new Bundle();
        public Intent PutExtra(string name, string value) { Bag.PutString(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Bag.PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, int value) { Bag.PutInt(name, value); return this; }
        public Intent PutExtra(string name, long value) { Bag.PutLong(name, value); return this; }
        public Intent PutExtra(string name, double value) { Bag.PutDouble(name, value); return this; }
        public Intent PutExtra(string name, float value) { Bag.PutFloat(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { Bag.PutStringArray(name, value); return this; }
        public Intent PutExtra(string name, Bundle value) { Bag.PutBundle(name, value); return this; }
        public Intent PutExtra(string name, IParcelable value) { Bag.PutParcelable(name, value); return this; }
        public Intent PutExtra(string name, IParcelable[] value) { Bag.PutParcelableArray(name, value); return this; }
        public Intent PutExtras(Bundle values) { Bag.PutAll(values); return this; }
        public bool HasExtra(string name) => extras?.ContainsKey(name) == true;
        public string GetStringExtra(string name) => extras?.GetString(name);
        public bool GetBooleanExtra(string name, bool defaultValue) => extras?.GetBoolean(name, defaultValue) ?? defaultValue;
        public int GetIntExtra(string name, int defaultValue) => extras?.GetInt(name, defaultValue) ?? defaultValue;
        public long GetLongExtra(string name, long defaultValue) => extras?.GetLong(name, defaultValue) ?? defaultValue;
        public string[] GetStringArrayExtra(string name) => extras?.GetStringArray(name);
        public Bundle GetBundleExtra(string name) => extras?.GetBundle(name);
        public Java.Lang.Object GetParcelableExtra(string name) => extras?.GetParcelable(name);
        public IParcelable[] GetParcelableArrayExtra(string name) => extras?.GetParcelableArray(name);

        /// <summary>The activity that would take this intent, or null when none in the app does.</summary>
        public ComponentName ResolveActivity(PackageManager pm) => AppHost.ResolveActivityType(this) is { } t ? new ComponentName(AppHost.PackageName, t.FullName)
            : AppHost.OtherApp(this) is { } other ? new ComponentName("device." + other, other) : null;

        public override string ToString() => $"Intent {{ act={Action} cmp={Component} }}";
    }

    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new(), categories = new(), types = new();
        public IntentFilter() { }
        public IntentFilter(string action) { actions.Add(action); }
        public IntentFilter(string action, string dataType) { actions.Add(action); types.Add(dataType); }
        public void AddAction(string action) => actions.Add(action);
        public void AddCategory(string category) => categories.Add(category);
        public void AddDataType(string type) => types.Add(type);
        public int CountActions() => actions.Count;
        public bool HasAction(string action) => actions.Contains(action);
        public bool HasCategory(string category) => categories.Contains(category);

        /// <summary>Action listed, every category of the intent listed, data type listed when the filter names types.</summary>
        public bool Matches(Intent intent)
        {
            if (intent.Action == null || !actions.Contains(intent.Action)) return false;
            if (intent.Categories != null && intent.Categories.Any(c => !categories.Contains(c))) return false;
            if (types.Count > 0 && (intent.Type == null || !types.Any(t => t == intent.Type || (t.EndsWith("/*") && intent.Type.StartsWith(t[..^1]))))) return false;
            return true;
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnKeyListener : IJavaObject
    {
        bool OnKey(IDialogInterface dialog, [GeneratedEnum] Android.Views.Keycode keyCode, Android.Views.KeyEvent e);
    }

    public interface IDialogInterfaceOnClickListener : IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public interface IDialogInterfaceOnCancelListener : IJavaObject { void OnCancel(IDialogInterface dialog); }
    public interface IDialogInterfaceOnDismissListener : IJavaObject { void OnDismiss(IDialogInterface dialog); }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public sealed class ClipData : Java.Lang.Object
    {
        readonly List<Item> items = new();
        ClipData(string label) { Label = label; }
        public string Label { get; }
        public int ItemCount => items.Count;
        public Item GetItemAt(int index) => items[index];
        public static ClipData NewPlainText(string label, string text) { var c = new ClipData(label); c.items.Add(new Item(text)); return c; }
        public sealed class Item : Java.Lang.Object
        {
            public Item(string text) { Text = text; }
            public string Text { get; }
            public string CoerceToText(Context context) => Text ?? "";
        }
    }

    public sealed class ClipboardManager : Java.Lang.Object
    {
        ClipData clip;
        public event EventHandler PrimaryClipChanged;
        public bool HasPrimaryClip => clip != null;
        /// <summary>Setting the clip tells the listeners on the UI thread.</summary>
        public ClipData PrimaryClip
        {
            get => clip;
            set { clip = value; Looper.MainLooper.Post(() => PrimaryClipChanged?.Invoke(this, EventArgs.Empty)); }
        }
    }

    public interface ISharedPreferences : IJavaObject
    {
        IDictionary<string, object> All { get; }
        bool Contains(string key);
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        float GetFloat(string key, float defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    /// <summary>Preferences kept as XML in the app's data folder: shared_prefs/&lt;name&gt;.xml.</summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly object fileLock = new();
        readonly string file;
        readonly Dictionary<string, object> values = new();

        public SharedPreferences(string name)
        {
            file = Path.Combine(AppHost.DataDir, "shared_prefs", name + ".xml");
            lock (fileLock)
                if (File.Exists(file))
                    foreach (var e in XDocument.Load(file).Root.Elements())
                    {
                        var key = (string)e.Attribute("name");
                        var v = (string)e.Attribute("value");
                        values[key] = e.Name.LocalName switch
                        {
                            "int" => int.Parse(v), "long" => long.Parse(v), "boolean" => bool.Parse(v),
                            "float" => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture), _ => e.Value
                        };
                    }
        }

        public IDictionary<string, object> All => new Dictionary<string, object>(values);
        public bool Contains(string key) => values.ContainsKey(key);
        public string GetString(string key, string defValue) => values.TryGetValue(key, out var v) && v is string s ? s : defValue;
        public int GetInt(string key, int defValue) => values.TryGetValue(key, out var v) && v is int i ? i : defValue;
        public long GetLong(string key, long defValue) => values.TryGetValue(key, out var v) && v is long l ? l : defValue;
        public float GetFloat(string key, float defValue) => values.TryGetValue(key, out var v) && v is float f ? f : defValue;
        public bool GetBoolean(string key, bool defValue) => values.TryGetValue(key, out var v) && v is bool b ? b : defValue;
        public ISharedPreferencesEditor Edit() => new Editor(this);

        void Save()
        {
            var root = new XElement("map", values.Select(kv => kv.Value switch
            {
                string s => new XElement("string", new XAttribute("name", kv.Key), s),
                bool b => new XElement("boolean", new XAttribute("name", kv.Key), new XAttribute("value", b ? "true" : "false")),
                float f => new XElement("float", new XAttribute("name", kv.Key), new XAttribute("value", f.ToString(System.Globalization.CultureInfo.InvariantCulture))),
                var o => new XElement(o is long ? "long" : "int", new XAttribute("name", kv.Key), new XAttribute("value", o))
            }));
            lock (fileLock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                new XDocument(root).Save(file);
            }
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, object> changes = new();
            bool clear;
            public Editor(SharedPreferences prefs) { this.prefs = prefs; }
            ISharedPreferencesEditor Put(string key, object value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) => Put(key, null);
            public ISharedPreferencesEditor Clear() { clear = true; return this; }
            /// <summary>
            /// Commit always returns true here, and a failed write throws out of Save instead,
            /// unlike Android, which reports a failed write by returning false.
            /// </summary>
            public bool Commit()
            {
                if (clear) prefs.values.Clear();
                foreach (var kv in changes)
                    if (kv.Value == null) prefs.values.Remove(kv.Key); else prefs.values[kv.Key] = kv.Value;
                prefs.Save();
                return true;
            }
            /// <summary>
            /// Writes the file at once on the calling thread, unlike Android, where Apply updates
            /// memory at once and writes to disk in the background.
            /// </summary>
            public void Apply() => Commit();
        }
    }
}

namespace Android.Content.PM
{
    [Flags] public enum ConfigChanges { Mcc = 1, Mnc = 2, Locale = 4, Touchscreen = 8, Keyboard = 16, KeyboardHidden = 32, Navigation = 64, Orientation = 128, ScreenLayout = 256, UiMode = 512, ScreenSize = 1024, SmallestScreenSize = 2048, Density = 4096, LayoutDirection = 8192, FontScale = 0x40000000 }
    [Flags] public enum PackageInfoFlags { Activities = 1, Receivers = 2, Services = 4, MetaData = 128 }
    public enum Permission { Denied = -1, Granted = 0 }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, Sensor = 4, Locked = 14 }
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public int Icon { get; set; }
        public string DataDir { get; set; }
    }

    public class ActivityInfo : Java.Lang.Object
    {
        public string Name { get; set; }
        public string PackageName { get; set; }
        public ApplicationInfo ApplicationInfo { get; set; }
    }

    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; set; }
    }

    /// <summary>Knows only the one app on the device.</summary>
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new();
        public const string FeatureCamera = "android.hardware.camera", FeatureNfc = "android.hardware.nfc", FeatureBluetooth = "android.hardware.bluetooth";

        /// <summary>The host has a camera; no NFC or Bluetooth hardware.</summary>
        public bool HasSystemFeature(string name) => name == FeatureCamera;

        public ApplicationInfo GetApplicationInfo(string packageName, int flags)
            => packageName == AppHost.PackageName
                ? new ApplicationInfo { PackageName = packageName, DataDir = AppHost.DataDir, Icon = AppHost.Icon }
                : throw new NameNotFoundException(packageName);

        /// <summary>
        /// The intent only names the launcher activity in this stub, unlike Android, which also
        /// sets the main action, the launcher category and the new-task flag.
        /// </summary>
        public Intent GetLaunchIntentForPackage(string packageName)
            => packageName == AppHost.PackageName && AppHost.LauncherActivity != null ? new Intent(AppHost.Application, AppHost.LauncherActivity) : null;

        /// <summary>The manifest's receivers whose filters take the intent.</summary>
        public IList<ResolveInfo> QueryBroadcastReceivers(Intent intent, PackageInfoFlags flags)
            => AppHost.ManifestReceivers.Where(r => r.Filter.Matches(intent)).Select(r => new ResolveInfo
            {
                ActivityInfo = new ActivityInfo { Name = r.Type.FullName, PackageName = AppHost.PackageName, ApplicationInfo = GetApplicationInfo(AppHost.PackageName, 0) }
            }).ToList();

        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static Android.Content.ISharedPreferences GetDefaultSharedPreferences(Android.Content.Context context)
            => (context ?? AppHost.Application).GetSharedPreferences(AppHost.PackageName + "_preferences", Android.Content.FileCreationMode.Private);
    }
}

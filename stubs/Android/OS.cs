// Stands in for Mono.Android's Android.OS (plain host stand-in): Bundle as a key/value bag, the UI thread as a
// single dispatcher thread (Looper/Handler), device identity and folders. Written from the app's calls.
using System.Collections.Concurrent;
using Android.Runtime;

namespace Android.OS
{
    public interface IParcelable : IJavaObject { }
    public interface IInterface : IJavaObject { IBinder AsBinder(); }
    public interface IBinder : IJavaObject { }
    public class Parcel : Java.Lang.Object { }
    public class RemoteException : Java.Lang.Exception
    {
        public RemoteException() { }
        public RemoteException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public class Binder : Java.Lang.Object, IBinder
    {
        public Binder() { }
        public Binder(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    /// <summary>String-keyed values, as activities, intents and the bound SDK pass them.</summary>
    public sealed class Bundle : Java.Lang.Object, IParcelable
    {
        internal readonly Dictionary<string, object> Values = new();
        public Bundle() { }
        public Bundle(Bundle other) { if (other != null) foreach (var kv in other.Values) Values[kv.Key] = kv.Value; }
        public Bundle(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public ICollection<string> KeySet() => Values.Keys.ToList();
        public bool ContainsKey(string key) => Values.ContainsKey(key);
        public bool IsEmpty => Values.Count == 0;
        public int Size() => Values.Count;
        public void Remove(string key) => Values.Remove(key);
        public void Clear() => Values.Clear();
        public void PutAll(Bundle other) { foreach (var kv in other.Values) Values[kv.Key] = kv.Value; }
        public Java.Lang.Object Get(string key) => Values.TryGetValue(key, out var v) ? ToJava(v) : null;

        public void PutString(string key, string value) => Values[key] = value;
        public void PutBoolean(string key, bool value) => Values[key] = value;
        public void PutInt(string key, int value) => Values[key] = value;
        public void PutLong(string key, long value) => Values[key] = value;
        public void PutDouble(string key, double value) => Values[key] = value;
        public void PutFloat(string key, float value) => Values[key] = value;
        public void PutStringArray(string key, string[] value) => Values[key] = value;
        public void PutBundle(string key, Bundle value) => Values[key] = value;
        public void PutParcelable(string key, IParcelable value) => Values[key] = value;
        public void PutParcelableArray(string key, IParcelable[] value) => Values[key] = value;
        public void PutSerializable(string key, Java.Lang.Object value) => Values[key] = value;

        /// <summary>
        /// Any stored value comes back as its string; Android's GetString returns null when the key
        /// holds something other than a string.
        /// </summary>
        public string GetString(string key) => Values.TryGetValue(key, out var v) ? v?.ToString() : null;
        public string GetString(string key, string defaultValue) => GetString(key) ?? defaultValue;
        public bool GetBoolean(string key, bool defaultValue = false) => Values.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;
        public int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public long GetLong(string key, long defaultValue = 0) => Values.TryGetValue(key, out var v) && v is long l ? l : defaultValue;
        public double GetDouble(string key, double defaultValue = 0) => Values.TryGetValue(key, out var v) && v is double d ? d : defaultValue;
        public float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public string[] GetStringArray(string key) => Values.TryGetValue(key, out var v) ? v as string[] : null;
        public Bundle GetBundle(string key) => Values.TryGetValue(key, out var v) ? v as Bundle : null;
        public Java.Lang.Object GetParcelable(string key) => Values.TryGetValue(key, out var v) ? v as Java.Lang.Object : null;
        public IParcelable[] GetParcelableArray(string key) => Values.TryGetValue(key, out var v) ? v as IParcelable[] : null;

        /// <summary>
        /// A float comes back as a double and any other non-Java value as a string, whereas
        /// Android's Bundle.get returns the stored object itself.
        /// </summary>
        static Java.Lang.Object ToJava(object v) => v switch
        {
            null => null, Java.Lang.Object o => o, string s => s, int i => i, long l => l, bool b => b, double d => d, float f => (double)f,
            _ => new Java.Lang.String(v.ToString())
        };
    }

    public enum BuildVersionCodes { Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31, SV2 = 32, Tiramisu = 33, UpsideDownCake = 34 }

    /// <summary>The device's identity. The device program may set these.</summary>
    public static class Build
    {
        public static string Brand { get; set; } = "generic";
        public static string Manufacturer { get; set; } = "generic";
        public static string Model { get; set; } = "host";
        public static string Serial { get; set; } = "unknown";
        public static class VERSION
        {
            public static string Release { get; set; } = "14";
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.UpsideDownCake;
        }
    }

    /// <summary>Storage folders, all under the app's data folder.</summary>
    public static class Environment
    {
        public const string DirectoryDownloads = "Download";
        public const string DirectoryPictures = "Pictures";
        public const string DirectoryDocuments = "Documents";
        public const string DirectoryDcim = "DCIM";
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Path.Combine(Android.App.AppHost.DataDir, "sdcard"));
        public static Java.IO.File DataDirectory => new Java.IO.File(Android.App.AppHost.DataDir);
        public static string ExternalStorageState => "mounted";
        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            var dir = Path.Combine(ExternalStorageDirectory.Path, type ?? "");
            // The folder is created here; Android returns the path without creating it.
            Directory.CreateDirectory(dir);
            return new Java.IO.File(dir);
        }
    }

    public enum ParcelFileMode { ReadOnly = 0x10000000, WriteOnly = 0x20000000, ReadWrite = 0x30000000 }

    public sealed class ParcelFileDescriptor : Java.Lang.Object
    {
        ParcelFileDescriptor(string path) { Path = path; }
        public string Path { get; }
        /// <summary>
        /// No descriptor is opened and Close does nothing; only a missing file opened read-only
        /// fails, while Android also fails a missing file opened without create mode.
        /// </summary>
        public static ParcelFileDescriptor Open(Java.IO.File file, ParcelFileMode mode)
            => file.Exists() || mode != ParcelFileMode.ReadOnly ? new ParcelFileDescriptor(file.AbsolutePath) : throw new Java.IO.FileNotFoundException(file.Path);
        public void Close() { }
    }

    /// <summary>
    /// The message loop of one thread. The main looper owns the UI thread: a single dispatcher thread that
    /// runs posted work in order, with a synchronization context so awaits return to it.
    /// </summary>
    public sealed class Looper : Java.Lang.Object
    {
        static Looper main;
        readonly BlockingCollection<Action> queue = new();
        readonly Thread thread;
        int busy;
        long lastActivity;
        readonly List<(long Due, Action Work)> delayed = new();
        readonly Timer timer;

        Looper(string name)
        {
            timer = new Timer(_ => FlushDue());
            thread = new Thread(Loop) { IsBackground = true, Name = name };
            thread.Start();
        }

        public static Looper MainLooper { get { lock (typeof(Looper)) return main ??= new Looper("UI"); } }
        /// <summary>
        /// Only the UI thread has a looper here, and there is no Prepare, so every other thread
        /// gets null.
        /// </summary>
        public static Looper MyLooper() => main != null && Thread.CurrentThread == main.thread ? main : null;
        public Thread Thread => thread;
        public bool IsCurrentThread => Thread.CurrentThread == thread;

        void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperSyncContext(this));
            foreach (var work in queue.GetConsumingEnumerable())
            {
                try { work(); }
                catch (Exception e) { Android.App.AppHost.Crash(e); }
                finally { Interlocked.Decrement(ref busy); Interlocked.Exchange(ref lastActivity, System.Environment.TickCount64); }
            }
        }

        internal void Post(Action work)
        {
            Interlocked.Increment(ref busy);
            queue.Add(work);
        }

        internal void PostDelayed(Action work, long delayMillis)
        {
            if (delayMillis <= 0) { Post(work); return; }
            lock (delayed)
            {
                delayed.Add((System.Environment.TickCount64 + delayMillis, work));
                Interlocked.Increment(ref busy);
                timer.Change(delayMillis, Timeout.Infinite);
            }
        }

        void FlushDue()
        {
            lock (delayed)
            {
                var now = System.Environment.TickCount64;
                foreach (var d in delayed.Where(d => d.Due <= now).ToList()) { delayed.Remove(d); queue.Add(d.Work); }
                if (delayed.Count > 0) timer.Change(Math.Max(1, delayed.Min(d => d.Due) - now), Timeout.Infinite);
            }
        }

        /// <summary>Runs work on this looper's thread and waits for it (at once when already on it).</summary>
        public void Run(Action work)
        {
            if (IsCurrentThread) { work(); return; }
            Exception error = null;
            using var done = new ManualResetEventSlim();
            Post(() => { try { work(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(error);
        }

        /// <summary>
        /// Waits until nothing is queued and the UI thread has been quiet for the settle time (delayed work due
        /// within it counts as pending); gives up after the timeout.
        /// </summary>
        public bool WaitForIdle(int settleMillis, int timeoutMillis)
        {
            var end = System.Environment.TickCount64 + timeoutMillis;
            while (System.Environment.TickCount64 < end)
            {
                long nextDue;
                lock (delayed) nextDue = delayed.Count == 0 ? long.MaxValue : delayed.Min(d => d.Due);
                var now = System.Environment.TickCount64;
                var queued = Volatile.Read(ref busy) - delayed.Count;
                if (queued <= 0 && now - Interlocked.Read(ref lastActivity) >= settleMillis && nextDue - now > settleMillis) return true;
                Thread.Sleep(10);
            }
            return false;
        }

        sealed class LooperSyncContext : SynchronizationContext
        {
            readonly Looper looper;
            public LooperSyncContext(Looper looper) { this.looper = looper; }
            public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => looper.Run(() => d(state));
            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;
        /// <summary>
        /// On a thread without a looper, this falls back to the main looper, whereas Android's
        /// parameterless Handler throws there.
        /// </summary>
        public Handler() : this(Looper.MyLooper() ?? Looper.MainLooper) { }
        public Handler(Looper looper) { this.looper = looper; }
        public Looper Looper => looper;
        public bool Post(Action action) { looper.Post(action); return true; }
        public bool Post(Java.Lang.IRunnable r) => Post(r.Run);
        public bool PostDelayed(Action action, long delayMillis) { looper.PostDelayed(action, delayMillis); return true; }
        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) => PostDelayed(r.Run, delayMillis);
    }
}

namespace Java.IO
{
    public class FileNotFoundException : Java.Lang.Exception
    {
        public FileNotFoundException(string message) : base(message) { }
    }
}

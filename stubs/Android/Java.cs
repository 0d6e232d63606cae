// Stands in for Mono.Android's Java.Lang, Java.IO, Java.Util and Java.Util.Regex (plain host stand-in:
// .NET objects, no JVM). Written from the app's calls.
using System.Globalization;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    /// <summary>Base of every "Java" object: a managed object with a made-up handle.</summary>
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static long nextHandle;
        IntPtr handle;

        public Object() { handle = (IntPtr)Interlocked.Increment(ref nextHandle); }
        public Object(IntPtr handle, JniHandleOwnership transfer) { this.handle = handle; }

        public IntPtr Handle => handle;
        public JniObjectReference PeerReference => new JniObjectReference(handle);
        public virtual JniPeerMembers JniPeerMembers => null;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType();
        public bool IsDisposed { get; private set; }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { handle = value; }
        public void Dispose() { if (IsDisposed) return; IsDisposed = true; Dispose(true); }
        protected virtual void Dispose(bool disposing) { }

        static readonly Dictionary<IntPtr, IJavaObject> peers = new();

        /// <summary>The handle of an object a JNI call hands back (JniPeerMembers); GetObject makes it.</summary>
        internal static IntPtr NewPeerHandle()
        {
            var h = (IntPtr)Interlocked.Increment(ref nextHandle);
            lock (peers) peers[h] = null;
            return h;
        }

        /// <summary>
        /// The object a JNI call handed back under the handle, made on first use as the type asked for (an interface or
        /// abstract type through its binding's Invoker); any other handle maps to no object, as no Java side exists.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            lock (peers)
            {
                if (!peers.TryGetValue(handle, out var peer)) return null;
                if (peer == null)
                {
                    var type = typeof(T).IsAbstract ? typeof(T).Assembly.GetType(typeof(T).FullName + "Invoker") : typeof(T);
                    peers[handle] = peer = type == null ? null : (IJavaObject)Activator.CreateInstance(type, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { handle, transfer }, null);
                }
                return peer as T;
            }
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => GetObject<T>(handle, transfer);

        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(int value) => new Integer(value);
        public static implicit operator Object(long value) => new Long(value);
        public static implicit operator Object(bool value) => new Boolean(value);
        public static implicit operator Object(double value) => new Double(value);
        public static explicit operator int(Object value) => ((Integer)value).IntValue();
        public static explicit operator long(Object value) => ((Long)value).LongValue();
        public static explicit operator bool(Object value) => ((Boolean)value).BooleanValue();
        public static explicit operator string(Object value) => value?.ToString();
    }

    public interface ICharSequence
    {
        char CharAt(int index);
        int Length();
        ICharSequence SubSequenceFormatted(int start, int end);
        string ToString();
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value ?? ""; }
        public char CharAt(int index) => value[index];
        public int Length() => value.Length;
        public ICharSequence SubSequenceFormatted(int start, int end) => new String(value.Substring(start, end - start));
        public override string ToString() => value;
        public override bool Equals(object obj) => obj is String s && s.value == value;
        public override int GetHashCode() => value.GetHashCode();
    }

    public abstract class Number : Object { }

    public sealed class Integer : Number
    {
        readonly int value;
        public Integer(int value) { this.value = value; }
        public int IntValue() => value;
        public override string ToString() => value.ToString(CultureInfo.InvariantCulture);
        public override bool Equals(object obj) => obj is Integer i && i.value == value;
        public override int GetHashCode() => value;
        public static implicit operator int(Integer i) => i.value;
    }

    public sealed class Long : Number
    {
        readonly long value;
        public Long(long value) { this.value = value; }
        public long LongValue() => value;
        public override string ToString() => value.ToString(CultureInfo.InvariantCulture);
    }

    public sealed class Double : Number
    {
        readonly double value;
        public Double(double value) { this.value = value; }
        public double DoubleValue() => value;
        public override string ToString() => value.ToString(CultureInfo.InvariantCulture);
    }

    public sealed class Boolean : Object
    {
        readonly bool value;
        public Boolean(bool value) { this.value = value; }
        public static readonly Boolean True = new Boolean(true);
        public static readonly Boolean False = new Boolean(false);
        public bool BooleanValue() => value;
        public override string ToString() => value ? "true" : "false";
        public static implicit operator bool(Boolean b) => b.value;
    }

    public sealed class Class : Object
    {
        public Class(Type type) { Type = type; }
        public Type Type { get; }
        public string Name => Type.FullName;
        public string SimpleName => Type.Name;
    }

    public interface IRunnable { void Run(); }

    public class Runnable : Object, IRunnable
    {
        readonly Action action;
        public Runnable(Action action) { this.action = action; }
        public virtual void Run() => action?.Invoke();
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        IntPtr handle;
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception inner) : base(message, inner) { }
        public Throwable(IntPtr handle, JniHandleOwnership transfer) { this.handle = handle; }
        public IntPtr Handle => handle;
        public JniObjectReference PeerReference => new JniObjectReference(handle);
        public virtual JniPeerMembers JniPeerMembers => null;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType();
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { handle = value; }
        public void Dispose() { }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}

namespace Java.IO
{
    /// <summary>A path on the host file system.</summary>
    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public File(File dir, string name) : this(System.IO.Path.Combine(dir.Path, name)) { }
        public File(string dir, string name) : this(System.IO.Path.Combine(dir, name)) { }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public string Name => System.IO.Path.GetFileName(Path);
        public File ParentFile => System.IO.Path.GetDirectoryName(AbsolutePath) is { } d ? new File(d) : null;
        public bool Exists() => System.IO.File.Exists(Path) || Directory.Exists(Path);
        public bool IsDirectory => Directory.Exists(Path);
        public bool Mkdirs() { Directory.CreateDirectory(Path); return true; }
        public bool Delete() { if (System.IO.File.Exists(Path)) System.IO.File.Delete(Path); else if (Directory.Exists(Path)) Directory.Delete(Path); else return false; return true; }
        public long Length() => System.IO.File.Exists(Path) ? new FileInfo(Path).Length : 0;
        public override string ToString() => Path;

        /// <summary>Creates an empty file with a unique name in the app's cache folder.</summary>
        public static File CreateTempFile(string prefix, string suffix)
        {
            var dir = Android.App.AppHost.CacheDir;
            Directory.CreateDirectory(dir);
            var path = System.IO.Path.Combine(dir, prefix + Guid.NewGuid().ToString("N") + (suffix ?? ".tmp"));
            System.IO.File.WriteAllBytes(path, System.Array.Empty<byte>());
            return new File(path);
        }
    }

    public class FileOutputStream : Java.Lang.Object
    {
        readonly FileStream stream;
        public FileOutputStream(File file) : this(file.Path) { }
        public FileOutputStream(string path) { stream = new FileStream(path, FileMode.Create, FileAccess.Write); }
        public void Write(byte[] buffer) => stream.Write(buffer, 0, buffer.Length);
        public void Write(byte[] buffer, int offset, int count) => stream.Write(buffer, offset, count);
        public void Flush() => stream.Flush();
        public void Close() => stream.Dispose();
        protected override void Dispose(bool disposing) => stream.Dispose();
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        static Locale defaultLocale;
        public Locale(string language) : this(language, "") { }
        public Locale(string language, string country) { Language = (language ?? "").ToLowerInvariant(); Country = (country ?? "").ToUpperInvariant(); }
        public string Language { get; }
        public string Country { get; }
        /// <summary>Starts as the host's current culture.</summary>
        public static Locale Default
        {
            get => defaultLocale ??= FromCulture(CultureInfo.CurrentCulture);
            set => defaultLocale = value;
        }
        public static Locale FromCulture(CultureInfo c)
        {
            var parts = c.Name.Split('-');
            return new Locale(parts[0].Length == 0 ? "en" : parts[0], parts.Length > 1 ? parts[^1] : "");
        }
        public string DisplayName => Country.Length == 0 ? Language : Language + " (" + Country + ")";
        public string ToLanguageTag() => Country.Length == 0 ? Language : Language + "-" + Country;
        public override string ToString() => Country.Length == 0 ? Language : Language + "_" + Country;
    }

    public enum CalendarField { Year = 1, Month = 2, DayOfMonth = 5, HourOfDay = 11, Minute = 12, Second = 13, Millisecond = 14 }

    public class Date : Java.Lang.Object
    {
        public Date(long time) { Time = time; }
        public long Time { get; set; }
    }

    /// <summary>A calendar over local time, held as milliseconds since 1970.</summary>
    public abstract class Calendar : Java.Lang.Object
    {
        DateTime local = DateTime.Now;
        public static Calendar Instance => new GregorianCalendar();
        public long TimeInMillis
        {
            get => new DateTimeOffset(local).ToUnixTimeMilliseconds();
            set => local = DateTimeOffset.FromUnixTimeMilliseconds(value).LocalDateTime;
        }
        public Date Time => new Date(TimeInMillis);
        public int Get(CalendarField field) => field switch
        {
            CalendarField.Year => local.Year, CalendarField.Month => local.Month - 1, CalendarField.DayOfMonth => local.Day,
            CalendarField.HourOfDay => local.Hour, CalendarField.Minute => local.Minute, CalendarField.Second => local.Second,
            _ => local.Millisecond
        };
        public void Set(CalendarField field, int value)
        {
            local = field switch
            {
                CalendarField.Year => local.AddYears(value - local.Year), CalendarField.Month => local.AddMonths(value - (local.Month - 1)),
                CalendarField.DayOfMonth => local.AddDays(value - local.Day), CalendarField.HourOfDay => local.AddHours(value - local.Hour),
                CalendarField.Minute => local.AddMinutes(value - local.Minute), CalendarField.Second => local.AddSeconds(value - local.Second),
                _ => local.AddMilliseconds(value - local.Millisecond)
            };
        }
    }

    public class GregorianCalendar : Calendar { }

    public class TimeZone : Java.Lang.Object
    {
        public static TimeZone Default => new TimeZone();
        /// <summary>Offset from UTC in milliseconds at the given instant.</summary>
        public int GetOffset(long date) => (int)TimeZoneInfo.Local.GetUtcOffset(DateTimeOffset.FromUnixTimeMilliseconds(date)).TotalMilliseconds;
    }
}

namespace Java.Util.Regex
{
    public sealed class Pattern : Java.Lang.Object
    {
        readonly string pattern;
        Pattern(string pattern) { this.pattern = pattern; }
        public static Pattern Compile(string pattern) => new Pattern(pattern);
        public Matcher Matcher(string input) => new Matcher(pattern, input ?? "");
        public Matcher Matcher(Java.Lang.ICharSequence input) => Matcher(input?.ToString());
    }

    public sealed class Matcher : Java.Lang.Object
    {
        readonly string pattern, input;
        internal Matcher(string pattern, string input) { this.pattern = pattern; this.input = input; }
        /// <summary>True when the whole input matches.</summary>
        public bool Matches() => System.Text.RegularExpressions.Regex.IsMatch(input, @"\A(?:" + pattern + @")\z");
        public bool Find() => System.Text.RegularExpressions.Regex.IsMatch(input, pattern);
    }
}

// Namespaces the app imports without using a member of them.
namespace Java.Text { internal static class NamespaceAnchor { } }
namespace Java.Security { internal static class NamespaceAnchor { } }
namespace Java.Nio.Channels { internal static class NamespaceAnchor { } }
namespace Java.Util.Logging { internal static class NamespaceAnchor { } }

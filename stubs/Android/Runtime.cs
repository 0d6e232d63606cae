// Stands in for Mono.Android's Android.Runtime and Java.Interop (plain host stand-in). There is no JVM: a call through
// a bound type's members (005's generated binding) is printed to the device output ("[jni] …") and returns the type's
// default, except that an object-returning call hands back a new object of the type the binding asks for. Written
// from the calls of the generated binding.
using Java.Interop;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    public enum LogCategories { None = 0, Default = 1, Assembly = 2, Debugger = 4, GC = 8, GlobalRef = 16, LocalRef = 32, Timing = 64 }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }

    [AttributeUsage(AttributeTargets.ReturnValue | AttributeTargets.Parameter)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    /// <summary>
    /// Every constructor discards its value in this stub, unlike Mono.Android, where a JValue holds
    /// the argument for the JNI call.
    /// </summary>
    public struct JValue
    {
        public JValue(IntPtr value) { }
        public JValue(int value) { }
        public JValue(long value) { }
        public JValue(bool value) { }
        public JValue(float value) { }
        public JValue(double value) { }
        public JValue(IJavaObject value) { }
    }

    /// <summary>
    /// No JVM stands behind these: handles and strings come back as zero or null, copies and
    /// deletes do nothing, and IsInstanceOf is always false, unlike Mono.Android, which calls
    /// through JNI.
    /// </summary>
    public static class JNIEnv
    {
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;
        public static IntPtr ToLocalJniHandle<T>(IList<T> value) => IntPtr.Zero;
        public static void DeleteLocalRef(IntPtr handle) { }
        /// <summary>
        /// Hands back the same handle instead of creating a new global reference.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr handle) => handle;
        public static void DeleteGlobalRef(IntPtr handle) { }
        public static IntPtr NewString(string value) => IntPtr.Zero;
        public static string GetString(IntPtr handle, JniHandleOwnership transfer) => null;
        public static Array GetArray(IntPtr handle, JniHandleOwnership transfer, Type elementType) => null;
        public static IntPtr NewArray(Array value) => IntPtr.Zero;
        public static IntPtr NewArray<T>(T[] value) => IntPtr.Zero;
        public static void CopyArray(IntPtr src, Array dest) { }
        public static void CopyArray(Array src, IntPtr dest) { }
        public static void CopyArray<T>(IntPtr src, T[] dest) { }
        public static void CopyArray<T>(T[] src, IntPtr dest) { }
        public static IntPtr GetMethodID(IntPtr type, string name, string signature) => IntPtr.Zero;
        public static unsafe IntPtr CallObjectMethod(IntPtr instance, IntPtr method, JValue* args) => IntPtr.Zero;
        public static IntPtr CallObjectMethod(IntPtr instance, IntPtr method) => IntPtr.Zero;
        public static unsafe bool CallBooleanMethod(IntPtr instance, IntPtr method, JValue* args) => false;
        public static bool CallBooleanMethod(IntPtr instance, IntPtr method) => false;
        public static bool IsInstanceOf(IntPtr obj, IntPtr type) => false;
        public static IntPtr GetObjectClass(IntPtr obj) => IntPtr.Zero;
        public static string GetClassNameFromInstance(IntPtr obj) => null;
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate unchanged in this stub, whereas Mono.Android wraps it so that an
        /// exception thrown inside is passed on to AndroidEnvironment.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public class JavaList : List<object>
    {
        public static IntPtr ToLocalJniHandle(System.Collections.IList items) => IntPtr.Zero;
        public static System.Collections.IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => null;
    }

    public class JavaList<T> : List<T>
    {
        public static IntPtr ToLocalJniHandle(IList<T> items) => IntPtr.Zero;
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => null;
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception e) { Exception = e; }
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    public static class AndroidEnvironment
    {
        /// <summary>Raised for an exception that escapes work on the UI thread.</summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        internal static bool Raise(Exception e)
        {
            var args = new RaiseThrowableEventArgs(e);
            UnhandledExceptionRaiser?.Invoke(null, args);
            return args.Handled;
        }
    }

    public static class Extensions
    {
        /// <summary>A cast between "Java" types; all objects here are already managed.</summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null || instance is TResult r) return (TResult)instance;
            var ctor = typeof(TResult).GetConstructor(new[] { instance.GetType() });
            return ctor != null ? (TResult)ctor.Invoke(new object[] { instance }) : throw new InvalidCastException($"{instance.GetType()} is not {typeof(TResult)}");
        }
    }
}

namespace Java.Interop
{
    public interface IJavaPeerable
    {
        JniObjectReference PeerReference { get; }
        JniPeerMembers JniPeerMembers { get; }
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
        public bool IsValid => Handle != IntPtr.Zero;
    }

    /// <summary>
    /// As with JValue, every constructor here discards its value.
    /// </summary>
    public struct JniArgumentValue
    {
        public JniArgumentValue(IntPtr value) { }
        public JniArgumentValue(int value) { }
        public JniArgumentValue(long value) { }
        public JniArgumentValue(bool value) { }
        public JniArgumentValue(sbyte value) { }
        public JniArgumentValue(short value) { }
        public JniArgumentValue(char value) { }
        public JniArgumentValue(float value) { }
        public JniArgumentValue(double value) { }
        public JniArgumentValue(JniObjectReference value) { }
        public JniArgumentValue(IJavaPeerable value) { }
    }

    public struct JniNativeMethodRegistrationArguments { }

    public class JniType
    {
        public JniObjectReference PeerReference => default;
        public string Name { get; internal set; }
    }

    /// <summary>The members of a bound Java type. Each call is printed; nothing answers on the other side but new objects.</summary>
    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType { Name = jniPeerTypeName };
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
        }
        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }

        /// <summary>Prints the call ("name.(signature)return"); for an object-returning one, the reference of a new object.</summary>
        JniObjectReference Call(string method)
        {
            var name = method.Split('.')[0];
            Android.App.AppHost.Print($"[jni] {JniPeerTypeName.Replace('/', '.')}.{name}");
            return method.EndsWith(";") ? new JniObjectReference(Java.Lang.Object.NewPeerHandle()) : default;
        }

        public unsafe sealed class JniInstanceMethods
        {
            readonly JniPeerMembers m;
            internal JniInstanceMethods(JniPeerMembers members) { m = members; }
            /// <summary>
            /// Returns an invalid reference and creates no Java object in this stub, and
            /// FinishCreateInstance likewise does nothing.
            /// </summary>
            public JniObjectReference StartCreateInstance(string signature, Type declaringType, JniArgumentValue* args) => default;
            public void FinishCreateInstance(string signature, IJavaPeerable self, JniArgumentValue* args) { }
            public JniObjectReference InvokeVirtualObjectMethod(string method, IJavaPeerable self, JniArgumentValue* args) => m.Call(method);
            public void InvokeVirtualVoidMethod(string method, IJavaPeerable self, JniArgumentValue* args) => m.Call(method);
            public int InvokeVirtualInt32Method(string method, IJavaPeerable self, JniArgumentValue* args) { m.Call(method); return 0; }
            public bool InvokeVirtualBooleanMethod(string method, IJavaPeerable self, JniArgumentValue* args) { m.Call(method); return false; }
            public sbyte InvokeVirtualSByteMethod(string method, IJavaPeerable self, JniArgumentValue* args) { m.Call(method); return 0; }
            public JniObjectReference InvokeAbstractObjectMethod(string method, IJavaPeerable self, JniArgumentValue* args) => m.Call(method);
            public bool InvokeAbstractBooleanMethod(string method, IJavaPeerable self, JniArgumentValue* args) { m.Call(method); return false; }
            public void InvokeAbstractVoidMethod(string method, IJavaPeerable self, JniArgumentValue* args) => m.Call(method);
            public int InvokeAbstractInt32Method(string method, IJavaPeerable self, JniArgumentValue* args) { m.Call(method); return 0; }
        }

        public unsafe sealed class JniStaticMethods
        {
            readonly JniPeerMembers m;
            internal JniStaticMethods(JniPeerMembers members) { m = members; }
            public JniObjectReference InvokeObjectMethod(string method, JniArgumentValue* args) => m.Call(method);
            public void InvokeVoidMethod(string method, JniArgumentValue* args) => m.Call(method);
            public int InvokeInt32Method(string method, JniArgumentValue* args) { m.Call(method); return 0; }
            public bool InvokeBooleanMethod(string method, JniArgumentValue* args) { m.Call(method); return false; }
        }
    }

    /// <summary>One listener implementor per event source, registered with the first handler and unset after the last.</summary>
    public static class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            if (implementor?.Target is not TImplementor impl)
            {
                impl = creator();
                implementor = new WeakReference(impl, true);
                setListener(impl);
            }
            add(impl);
        }

        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            if (implementor?.Target is not TImplementor impl) return;
            remove(impl);
            if (!empty(impl)) return;
            unsetListener(impl);
            implementor = null;
            impl.Dispose();
        }
    }

    public static class TypeManager
    {
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups) { }
        /// <summary>No Java types are mapped here.</summary>
        public static string LookupTypeMapping(string[] mappings, string javaType) => null;
    }
}

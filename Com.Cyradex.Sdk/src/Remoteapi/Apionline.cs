/*
 * Forwards calls to static methods of a Java class through JNI, with JSON and other text passed as
 * Java strings in both directions. Each method builds a stack-allocated argument array and invokes
 * the Java method found by its "name.signature" key in the shared _members table. String arguments
 * are turned into local references that a finally block deletes. Every call passes its maxTime
 * value through unchanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi;

/// <summary>
/// Binds the existing Java class at this JNI path; no Java wrapper class is created for it.
/// </summary>
[Register ("com/cyradex/sdk/remoteapi/ApiOnline", DoNotGenerateAcw = true)]
public class ApiOnline : Java.Lang.Object
{
    /// <summary>
    /// JNI handle of the Java class, read from the shared _members table and visible only inside
    /// this assembly.
    /// </summary>
    internal static IntPtr class_ref {
        get {
            return _members.JniPeerType.PeerReference.Handle;
        }
    }

    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    [EditorBrowsable (EditorBrowsableState.Never)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get {
            return _members;
        }
    }

    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    [EditorBrowsable (EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass {
        get {
            return _members.JniPeerType.PeerReference.Handle;
        }
    }

    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    [EditorBrowsable (EditorBrowsableState.Never)]
    protected override global::System.Type ThresholdType {
        get {
            return _members.ManagedPeerType;
        }
    }

    /// <summary>
    /// Used by the runtime to wrap a Java object that already exists; transfer states who owns the
    /// given reference.
    /// </summary>
    protected ApiOnline (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

    /// <summary>
    /// Keyed by the JNI class path, this table resolves each "name.signature" string used below to
    /// the Java static method it names.
    /// </summary>
    static readonly JniPeerMembers _members =  new XAPeerMembers ("com/cyradex/sdk/remoteapi/ApiOnline", typeof (global::Com.Cyradex.Sdk.Remoteapi.ApiOnline));

    //     Adds map correction events from JSON string.
    [Register ("addMapCorrectionEvents", "(Ljava/lang/String;I)V", "")]
    public static unsafe void AddMapCorrectionEvents (string? table, int maxTime)
    {
        // A null table becomes a zero handle, which Java receives as null.
        IntPtr native_table = Android.Runtime.JNIEnv.NewString (table);
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (native_table);
            __args [1] = new JniArgumentValue (maxTime);
            _members.StaticMethods.InvokeVoidMethod ("addMapCorrectionEvents.(Ljava/lang/String;I)V", __args);
        } finally {
            // Runs even if the Java call throws, so the local reference made for table is always
            // released.
            Android.Runtime.JNIEnv.DeleteLocalRef (native_table);
        }
    }

    //     Clears map correction events.
    [Register ("clearMapCorrectionEvents", "(I)V", "")]
    public static unsafe void ClearMapCorrectionEvents (int maxTime)
    {
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (maxTime);
        _members.StaticMethods.InvokeVoidMethod ("clearMapCorrectionEvents.(I)V", __args);
    }

    //     Returns map correction event list as JSON array string.
    [Register ("getMapCorrectionEvents", "(I)Ljava/lang/String;", "")]
    public static unsafe string? GetMapCorrectionEvents (int maxTime)
    {
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (maxTime);
        var __rm = _members.StaticMethods.InvokeObjectMethod ("getMapCorrectionEvents.(I)Ljava/lang/String;", __args);
        // The returned Java string is copied into managed memory, and its local reference is freed
        // because of TransferLocalRef.
        return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    }

    //     Gets mobile data mode settings as JSON string.
    [Register ("getMobileData", "(I)Ljava/lang/String;", "")]
    public static unsafe string? GetMobileData (int maxTime)
    {
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (maxTime);
        var __rm = _members.StaticMethods.InvokeObjectMethod ("getMobileData.(I)Ljava/lang/String;", __args);
        return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    }

    //     Sets SDK to online or offline mode.
    [Register ("goOnline", "(ZI)V", "")]
    public static unsafe void GoOnline (bool online, int maxTime)
    {
        JniArgumentValue* __args = stackalloc JniArgumentValue [2];
        // The JNI signature (ZI) fixes the order: the boolean first, then the int.
        __args [0] = new JniArgumentValue (online);
        __args [1] = new JniArgumentValue (maxTime);
        _members.StaticMethods.InvokeVoidMethod ("goOnline.(ZI)V", __args);
    }

    //     Logs in user to online services.
    [Register ("onlineServicesLogin", "(Ljava/lang/String;Ljava/lang/String;I)V", "")]
    public static unsafe void OnlineServicesLogin (string? userName, string? password, int maxTime)
    {
        // Each credential string becomes its own local reference, and the finally block deletes
        // both after the call.
        IntPtr native_userName = Android.Runtime.JNIEnv.NewString (userName);
        IntPtr native_password = Android.Runtime.JNIEnv.NewString (password);
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue (native_userName);
            __args [1] = new JniArgumentValue (native_password);
            __args [2] = new JniArgumentValue (maxTime);
            _members.StaticMethods.InvokeVoidMethod ("onlineServicesLogin.(Ljava/lang/String;Ljava/lang/String;I)V", __args);
        } finally {
            // Local references are deleted in the same order they were created; JNI does not
            // require any particular order.
            Android.Runtime.JNIEnv.DeleteLocalRef (native_userName);
            Android.Runtime.JNIEnv.DeleteLocalRef (native_password);
        }
    }

    //     Resets mobile data usage statistics.
    [Register ("resetMobileData", "(I)V", "")]
    public static unsafe void ResetMobileData (int maxTime)
    {
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (maxTime);
        _members.StaticMethods.InvokeVoidMethod ("resetMobileData.(I)V", __args);
    }

    //     Sets mobile data mode settings as JSON string.
    [Register ("setMobileData", "(Ljava/lang/String;I)V", "")]
    public static unsafe void SetMobileData (string? json, int maxTime)
    {
        // As with the other string arguments, json becomes a local reference that the finally
        // block below releases.
        IntPtr native_json = Android.Runtime.JNIEnv.NewString (json);
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (native_json);
            __args [1] = new JniArgumentValue (maxTime);
            _members.StaticMethods.InvokeVoidMethod ("setMobileData.(Ljava/lang/String;I)V", __args);
        } finally {
            Android.Runtime.JNIEnv.DeleteLocalRef (native_json);
        }
    }
}

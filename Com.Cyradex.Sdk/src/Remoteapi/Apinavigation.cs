/*
 * Exposes a Java navigation class to .NET code through JNI. Each static method packs its arguments
 * into a stack-allocated JniArgumentValue array. It then calls the Java static method found by its
 * "name.signature" key in the shared _members table, and turns the returned local reference into a
 * managed string or wrapped object. String arguments become Java local references before the call
 * and are deleted in a finally block, so they are released even when the Java call throws. The
 * integer constants mirror Java static fields registered under the same names, and every method
 * passes its maxTime value through unchanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi;

/// <summary>
/// Links this type to the existing Java class at that JNI path; DoNotGenerateAcw keeps the build
/// from creating a Java wrapper class for it, because the Java class already exists.
/// </summary>
[Register ("com/cyradex/sdk/remoteapi/ApiNavigation", DoNotGenerateAcw = true)]
public class ApiNavigation : Java.Lang.Object
{
    /// <summary>
    /// Each constant is a C# const, so its value is copied into calling code at build time rather
    /// than read from the Java field at run time.
    /// </summary>
    [Register ("ASK_DELETE_ROUTE")]
    public const int AskDeleteRoute = 2;

    /// <summary>
    /// 16, 4, 8, 32 and 64 are distinct single bits, so OR-ing any of them, such as 4 | 16 = 20,
    /// still lets each one be tested with a bitwise AND.
    /// </summary>
    [Register ("MESSAGE_AVOID_FERRIES_ENABLE")]
    public const int MessageAvoidFerriesEnable = 16;

    [Register ("MESSAGE_AVOID_MOTORWAYS_ENABLE")]
    public const int MessageAvoidMotorwaysEnable = 4;

    [Register ("MESSAGE_AVOID_TOLL_ROADS_ENABLE")]
    public const int MessageAvoidTollRoadsEnable = 8;

    [Register ("MESSAGE_ROUTE_ENABLE")]
    public const int MessageRouteEnable = 32;

    [Register ("MESSAGE_WAYPOINTS_DISTANT")]
    public const int MessageWaypointsDistant = 64;

    /// <summary>
    /// JNI handle of the Java class object, taken from the shared _members table; being internal,
    /// it is reachable only inside this assembly.
    /// </summary>
    internal static IntPtr class_ref {
        get {
            return _members.JniPeerType.PeerReference.Handle;
        }
    }

    /// <summary>
    /// Gives the runtime the member table it uses to resolve this class's Java fields and methods.
    /// </summary>
    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    [EditorBrowsable (EditorBrowsableState.Never)]
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get {
            return _members;
        }
    }

    /// <summary>
    /// ThresholdClass and ThresholdType let the runtime tell whether a call made through an
    /// instance targets this exact type or a managed subclass, and so whether to call the Java
    /// member directly or through virtual dispatch.
    /// </summary>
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
    /// Lets the runtime wrap an existing Java object; transfer says whether the wrapper takes over
    /// the given JNI reference or leaves it to the caller.
    /// </summary>
    protected ApiNavigation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

    /// <summary>
    /// Static table keyed by the JNI class path; every method here relies on its StaticMethods to
    /// resolve a "name.signature" string to a Java method.
    /// </summary>
    static readonly JniPeerMembers _members =  new XAPeerMembers ("com/cyradex/sdk/remoteapi/ApiNavigation", typeof (global::Com.Cyradex.Sdk.Remoteapi.ApiNavigation));

    //     Fetches current GPS position.
    [Register ("getActualGpsPosition", "(ZI)Lcom/cyradex/sdk/remoteapi/model/GpsPosition;", "")]
    public static unsafe global::Com.Cyradex.Sdk.Remoteapi.Model.GpsPosition? GetActualGpsPosition (bool satInfo, int maxTime)
    {
        const string __id = "getActualGpsPosition.(ZI)Lcom/cyradex/sdk/remoteapi/model/GpsPosition;";
        var __args = stackalloc JniArgumentValue [2];
        __args [0] = new JniArgumentValue (satInfo);
        __args [1] = new JniArgumentValue (maxTime);
        var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
        // With TransferLocalRef the wrapper takes over and releases the returned local reference;
        // a null result from Java comes back as null.
        return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.GpsPosition> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    }

    //     Returns route represented by string.
    [Register ("getRoute", "(III)Ljava/lang/String;", "")]
    public static unsafe string? GetRoute (int format, int detail, int maxTime)
    {
        // (III) means three ints in the order format, detail, maxTime; the array size of 3 must
        // match that count.
        const string __id = "getRoute.(III)Ljava/lang/String;";
        var __args = stackalloc JniArgumentValue [3];
        __args [0] = new JniArgumentValue (format);
        __args [1] = new JniArgumentValue (detail);
        __args [2] = new JniArgumentValue (maxTime);
        var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
        // GetString copies the Java string into a managed string and, given TransferLocalRef,
        // deletes the local reference; a Java null comes back as null.
        return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    }

    //     Gets route info.
    [Register ("getRouteInfo", "(ZI)Lcom/cyradex/sdk/remoteapi/model/RouteInfo;", "")]
    public static unsafe global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo? GetRouteInfo (bool extended, int maxTime)
    {
        // Same call pattern as GetActualGpsPosition, but the Java result is wrapped as a
        // RouteInfo.
        const string __id = "getRouteInfo.(ZI)Lcom/cyradex/sdk/remoteapi/model/RouteInfo;";
        var __args = stackalloc JniArgumentValue [2];
        __args [0] = new JniArgumentValue (extended);
        __args [1] = new JniArgumentValue (maxTime);
        var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
        return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    }

    //     Gets current route status.
    [Register ("getRouteStatus", "(I)Ljava/lang/String;", "")]
    public static unsafe string? GetRouteStatus (int maxTime)
    {
        const string __id = "getRouteStatus.(I)Ljava/lang/String;";
        var __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (maxTime);
        var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
        return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    }

    //     Loads computed route from path.
    [Register ("loadComputedRoute", "(Ljava/lang/String;I)Ljava/lang/String;", "")]
    public static unsafe string? LoadComputedRoute (string? routePath, int maxTime)
    {
        // NewString creates a JNI local reference, or a zero handle for a null path, which the
        // finally block must delete.
        IntPtr native_routePath = Android.Runtime.JNIEnv.NewString (routePath);
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue (native_routePath);
            __args [1] = new JniArgumentValue (maxTime);
            var __rm = _members.StaticMethods.InvokeObjectMethod ("loadComputedRoute.(Ljava/lang/String;I)Ljava/lang/String;", __args);
            return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            // Deleting in finally keeps the local reference from leaking when InvokeObjectMethod
            // throws.
            Android.Runtime.JNIEnv.DeleteLocalRef (native_routePath);
        }
    }

    //     Loads computed route from path.
    [Register ("loadComputedRoute", "(Ljava/lang/String;II)Ljava/lang/String;", "")]
    public static unsafe string? LoadComputedRoute (string? routePath, int startWpId, int maxTime)
    {
        // This overload differs from the one above only by the extra int in its JNI signature,
        // (Ljava/lang/String;II), which is how the Java side tells them apart.
        IntPtr native_routePath = Android.Runtime.JNIEnv.NewString (routePath);
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue (native_routePath);
            __args [1] = new JniArgumentValue (startWpId);
            __args [2] = new JniArgumentValue (maxTime);
            var __rm = _members.StaticMethods.InvokeObjectMethod ("loadComputedRoute.(Ljava/lang/String;II)Ljava/lang/String;", __args);
            return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            Android.Runtime.JNIEnv.DeleteLocalRef (native_routePath);
        }
    }

    //     Loads computed route with settings from json formatted string.
    [Register ("loadComputedRoute", "(Ljava/lang/String;Ljava/lang/String;I)Ljava/lang/String;", "")]
    public static unsafe string? LoadComputedRoute (string? routePath, string? jsonParams, int maxTime)
    {
        IntPtr native_routePath = Android.Runtime.JNIEnv.NewString (routePath);
        // Two local references are created here, and both are deleted in the finally block.
        IntPtr native_jsonParams = Android.Runtime.JNIEnv.NewString (jsonParams);
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [3];
            __args [0] = new JniArgumentValue (native_routePath);
            __args [1] = new JniArgumentValue (native_jsonParams);
            __args [2] = new JniArgumentValue (maxTime);
            var __rm = _members.StaticMethods.InvokeObjectMethod ("loadComputedRoute.(Ljava/lang/String;Ljava/lang/String;I)Ljava/lang/String;", __args);
            return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            Android.Runtime.JNIEnv.DeleteLocalRef (native_routePath);
            Android.Runtime.JNIEnv.DeleteLocalRef (native_jsonParams);
        }
    }

    //     Starts navigation to address represented by String.
    [Register ("navigateToAddress", "(Ljava/lang/String;ZII)V", "")]
    public static unsafe void NavigateToAddress (string? strAddress, bool postal, int flags, int maxTime)
    {
        IntPtr native_strAddress = Android.Runtime.JNIEnv.NewString (strAddress);
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [4];
            __args [0] = new JniArgumentValue (native_strAddress);
            __args [1] = new JniArgumentValue (postal);
            __args [2] = new JniArgumentValue (flags);
            __args [3] = new JniArgumentValue (maxTime);
            // InvokeVoidMethod is used because the Java method returns void (V), so nothing comes
            // back to convert.
            _members.StaticMethods.InvokeVoidMethod ("navigateToAddress.(Ljava/lang/String;ZII)V", __args);
        } finally {
            Android.Runtime.JNIEnv.DeleteLocalRef (native_strAddress);
        }
    }

    /// <summary>
    /// Passes the Java handle already held by location, or a zero handle that Java sees as null; no
    /// local reference is created, so the finally block only keeps location alive.
    /// </summary>
    [Register ("startNavigation", "(Lcom/cyradex/sdk/remoteapi/model/WayPoint;IZI)V", "")]
    public static unsafe void StartNavigation (global::Com.Cyradex.Sdk.Remoteapi.Model.WayPoint? location, int flags, bool searchAddress, int maxTime)
    {
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [4];
            __args [0] = new JniArgumentValue ((location == null) ? IntPtr.Zero : ((global::Java.Lang.Object) location).Handle);
            __args [1] = new JniArgumentValue (flags);
            __args [2] = new JniArgumentValue (searchAddress);
            __args [3] = new JniArgumentValue (maxTime);
            _members.StaticMethods.InvokeVoidMethod ("startNavigation.(Lcom/cyradex/sdk/remoteapi/model/WayPoint;IZI)V", __args);
        } finally {
            // KeepAlive stops the garbage collector from finalizing location, and releasing its
            // handle with it, before the Java call has finished using that handle.
            GC.KeepAlive (location);
        }
    }

    //     Stops navigation.
    [Register ("stopNavigation", "(I)V", "")]
    public static unsafe void StopNavigation (int maxTime)
    {
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (maxTime);
        _members.StaticMethods.InvokeVoidMethod ("stopNavigation.(I)V", __args);
    }
}

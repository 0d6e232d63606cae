/*
 * Exposes the static Java methods of a location API class to C# through JNI. Each wrapper converts
 * its arguments into JNI values and calls the Java method by a fixed name-and-signature key
 * through the shared _members table. It then turns the Java result back into a managed string,
 * object, list or bool. String arguments become JNI local references that are deleted after the
 * call, and object arguments are kept alive until the call returns.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi {
	/// <summary>
	/// DoNotGenerateAcw=true stops the build from generating a Java callable wrapper, so this type
	/// only binds the existing Java class named here.
	/// </summary>
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/ApiLocation", DoNotGenerateAcw=true)]
	public class ApiLocation : global::Java.Lang.Object {
		/// <summary>
		/// Lookup table for the Java class and its static methods; every wrapper below resolves its
		/// target through it, so the class path must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/ApiLocation", typeof (ApiLocation));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {return _members;}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType both come from _members, so they always name this
		/// binding's own Java class and managed type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java instance; transfer says how the incoming
		/// reference is owned and released.
		/// </summary>
		protected ApiLocation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("getLocationAddressInfo", "(Lcom/cyradex/sdk/remoteapi/model/Position;I)Ljava/lang/String;", "")]
		public static unsafe string GetLocationAddressInfo (global::Com.Cyradex.Sdk.Remoteapi.Model.Position? location, int maxTime)
		{
			// The key is the Java method name, a dot, then its JNI signature; if either part
			// differs from the Java class, the method is not found at runtime.
			const string __id = "getLocationAddressInfo.(Lcom/cyradex/sdk/remoteapi/model/Position;I)Ljava/lang/String;";
			try {
				var __args = stackalloc JniArgumentValue [2];
				// A null Position becomes IntPtr.Zero, which Java receives as null.
				__args [0] = new JniArgumentValue ((location == null) ? IntPtr.Zero : ((global::Java.Lang.Object) location).Handle);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef hands the returned local reference to GetString, which reads it
				// into a managed string and releases it; a Java null comes back as null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps location reachable until the Java call has returned, so the raw handle
				// passed above stays valid while Java uses it.
				GC.KeepAlive (location);
			}
		}

		[global::Android.Runtime.Register ("getLocationRoadInfo", "(Lcom/cyradex/sdk/remoteapi/model/Position;I)Lcom/cyradex/sdk/remoteapi/model/RoadInfo;", "")]
		public static unsafe global::Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo? GetLocationRoadInfo (global::Com.Cyradex.Sdk.Remoteapi.Model.Position? location, int maxTime)
		{
			const string __id = "getLocationRoadInfo.(Lcom/cyradex/sdk/remoteapi/model/Position;I)Lcom/cyradex/sdk/remoteapi/model/RoadInfo;";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((location == null) ? IntPtr.Zero : ((global::Java.Lang.Object) location).Handle);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject wraps the returned reference as a RoadInfo and takes ownership of the
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (location);
			}
		}

		[global::Android.Runtime.Register ("locationFromAddress", "(Ljava/lang/String;ZZI)Lcom/cyradex/sdk/remoteapi/model/Position;", "")]
		public static unsafe global::Com.Cyradex.Sdk.Remoteapi.Model.Position? LocationFromAddress (string? address, bool postal, bool valueMatch, int maxTime)
		{
			// The Java copy of address is a local reference that the finally block deletes, even
			// when the call throws.
			IntPtr native_address = JNIEnv.NewString (address);
			const string __id = "locationFromAddress.(Ljava/lang/String;ZZI)Lcom/cyradex/sdk/remoteapi/model/Position;";
			try {
				var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_address);
				__args [1] = new JniArgumentValue (postal);
				__args [2] = new JniArgumentValue (valueMatch);
				__args [3] = new JniArgumentValue (maxTime);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.Position> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_address);
			}
		}

		[global::Android.Runtime.Register ("locationFromAddressEx", "(Ljava/lang/String;ZZI)Ljava/util/ArrayList;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::Com.Cyradex.Sdk.Remoteapi.Model.WayPoint>? LocationFromAddressEx (string? address, bool postal, bool fuzzySearch, int maxTime)
		{
			IntPtr native_address = JNIEnv.NewString (address);
			const string __id = "locationFromAddressEx.(Ljava/lang/String;ZZI)Ljava/util/ArrayList;";
			try {
				var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_address);
				__args [1] = new JniArgumentValue (postal);
				__args [2] = new JniArgumentValue (fuzzySearch);
				__args [3] = new JniArgumentValue (maxTime);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned Java ArrayList comes back as an IList of WayPoint through JavaList,
				// which takes ownership of the local reference.
				return global::Android.Runtime.JavaList<global::Com.Cyradex.Sdk.Remoteapi.Model.WayPoint>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_address);
			}
		}

		[global::Android.Runtime.Register ("searchLocation", "(Ljava/lang/String;Lcom/cyradex/sdk/remoteapi/callback/OnSearchListener;I)Z", "")]
		public static unsafe bool SearchLocation (string? text, global::Com.Cyradex.Sdk.Remoteapi.Callback.OnSearchListener? onSearchListener, int maxTime)
		{
			IntPtr native_text = JNIEnv.NewString (text);
			const string __id = "searchLocation.(Ljava/lang/String;Lcom/cyradex/sdk/remoteapi/callback/OnSearchListener;I)Z";
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_text);
				__args [1] = new JniArgumentValue ((onSearchListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onSearchListener).Handle);
				__args [2] = new JniArgumentValue (maxTime);
				// A Java boolean arrives as a plain bool, so there is no returned reference to
				// release.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_text);
				// Both cleanups are needed: the text string's local reference is freed, and the
				// listener stays reachable until Java has returned.
				GC.KeepAlive (onSearchListener);
			}
		}

	}
}

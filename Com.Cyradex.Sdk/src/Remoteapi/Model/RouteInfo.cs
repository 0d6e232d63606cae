/*
 * Exposes a Java route-info object to C# through JNI, with a nested wrapper for its arrival time.
 * Each property or method invokes the Java getter through the shared `_members` table and turns
 * the returned JNI reference into a managed wrapper or array. Each `n_` method is the reverse
 * path: Java calls it, it finds the managed peer and reads the same property. The `Get…Handler`
 * methods create those callback delegates on first use and cache them. Both public constructors
 * build the Java object first and then bind this wrapper to it, and the static bundle helpers
 * convert instances to and from an Android `Bundle`.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi.Model;

// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RouteInfo']"
[global::Android.Runtime.Register("com/cyradex/sdk/remoteapi/model/RouteInfo", DoNotGenerateAcw=true)]
public class RouteInfo : global::Java.Lang.Object
{
	/// <summary>
	/// One JNI class binding per wrapper type, shared by every instance; all member lookups below
	/// go through it by name-plus-signature strings, so a string that does not match the Java
	/// method exactly fails at call time, not at build time.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/RouteInfo", typeof (RouteInfo));

	/// <summary>
	/// Raw JNI class handle for the Java type, read from the cached class reference held in
	/// `_members`.
	/// </summary>
	internal new static nint class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Lets the `Java.Lang.Object` base reach this type's member table instead of its own.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Together with `ThresholdType`, this tells the base object which Java class and managed type
	/// mark the boundary of this binding, so calls on a managed subclass can be dispatched without
	/// looping back into its overrides.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override nint ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Managed type that `_members` was built for.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Used when the runtime wraps a Java object that already exists; `transfer` says whether this
	/// wrapper takes over the passed reference or must leave it for the caller.
	/// </summary>
	protected RouteInfo (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	/// <summary>
	/// Cached callback delegate, null until Java first needs it; the other `cb_` fields work the
	/// same way.
	/// </summary>
	static Delegate? cb_getBoundaryRectangle;

	/// <summary>
	/// Returns the cached delegate, creating it once. The wrapper is meant to route a managed
	/// exception back to Java instead of letting it cross the native boundary.
	/// </summary>
	static Delegate GetGetBoundaryRectangleHandler ()
	{
		if (cb_getBoundaryRectangle == null)
			cb_getBoundaryRectangle = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetBoundaryRectangle));
		return cb_getBoundaryRectangle;
	}

	/// <summary>
	/// Entry point Java reaches when it calls `getBoundaryRectangle` on an object whose managed
	/// type overrides the property.
	/// </summary>
	static nint n_GetBoundaryRectangle (nint jnienv, nint native__this)
	{
		// `DoNotTransfer` because the reference belongs to the running JNI call; the wrapper only
		// looks up or creates the peer and must not free it.
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Returns a new local reference for Java to receive; a null rectangle goes back as a zero
		// handle.
		return JNIEnv.ToLocalJniHandle (__this.BoundaryRectangle);
	}

	public unsafe virtual global::Com.Cyradex.Sdk.Remoteapi.Model.Rectangle? BoundaryRectangle
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RouteInfo']/method[@name='getBoundaryRectangle' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getBoundaryRectangle", "()Lcom/cyradex/sdk/remoteapi/model/Rectangle;", "GetGetBoundaryRectangleHandler")]
		get {
			// A virtual call on a plain `RouteInfo` reaches the Java getter; for a managed
			// subclass the member table can call the Java base method directly, so an override
			// that calls `base` does not recurse.
			global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getBoundaryRectangle.()Lcom/cyradex/sdk/remoteapi/model/Rectangle;", this, null);
			// `TransferLocalRef` hands the local reference to the wrapper, which releases it, so
			// it is not leaked; a null Java result becomes null here.
			return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.Rectangle> (__result.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate? cb_getEstimatedTimeArrival;

	static Delegate GetGetEstimatedTimeArrivalHandler ()
	{
		if (cb_getEstimatedTimeArrival == null)
			cb_getEstimatedTimeArrival = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetEstimatedTimeArrival));
		return cb_getEstimatedTimeArrival;
	}

	static nint n_GetEstimatedTimeArrival (nint jnienv, nint native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.EstimatedTimeArrival);
	}

	/// <summary>
	/// Arrival time as a nested Java object, not the plain `int` taken by the twelve-argument
	/// constructor.
	/// </summary>
	public unsafe virtual global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo.RouteInfoTime? EstimatedTimeArrival
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RouteInfo']/method[@name='getEstimatedTimeArrival' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getEstimatedTimeArrival", "()Lcom/cyradex/sdk/remoteapi/model/RouteInfo$RouteInfoTime;", "GetGetEstimatedTimeArrivalHandler")]
		get {
			global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getEstimatedTimeArrival.()Lcom/cyradex/sdk/remoteapi/model/RouteInfo$RouteInfoTime;", this, null);
			// Same reference handling as `BoundaryRectangle`: the local reference is taken over
			// and released, and a null result gives null.
			return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo.RouteInfoTime> (__result.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate? cb_getRemainingDistance;

	static Delegate GetGetRemainingDistanceHandler ()
	{
		if (cb_getRemainingDistance == null)
			cb_getRemainingDistance = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetRemainingDistance));
		return cb_getRemainingDistance;
	}

	/// <summary>
	/// Primitive callbacks return the `int` directly; no JNI reference is made for the value.
	/// </summary>
	static int n_GetRemainingDistance (nint jnienv, nint native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return __this.RemainingDistance;
	}

	/// <summary>
	/// The `int` properties here and below follow the same call pattern; the code gives no units or
	/// range for the values, so none should be assumed.
	/// </summary>
	public unsafe virtual int RemainingDistance
	{
		[global::Android.Runtime.Register ("getRemainingDistance", "()I", "GetGetRemainingDistanceHandler")]
		get {
			return _members.InstanceMethods.InvokeVirtualInt32Method ("getRemainingDistance.()I", this, null);
		}
	}

	static Delegate? cb_getRemainingTime;

	static Delegate GetGetRemainingTimeHandler ()
	{
		if (cb_getRemainingTime == null)
			cb_getRemainingTime = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetRemainingTime));
		return cb_getRemainingTime;
	}

	static int n_GetRemainingTime (nint jnienv, nint native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return __this.RemainingTime;
	}

	public unsafe virtual int RemainingTime
	{
		[global::Android.Runtime.Register ("getRemainingTime", "()I", "GetGetRemainingTimeHandler")]
		get {
			return _members.InstanceMethods.InvokeVirtualInt32Method ("getRemainingTime.()I", this, null);
		}
	}

	static Delegate? cb_getStatus;

	static Delegate GetGetStatusHandler ()
	{
		if (cb_getStatus == null)
			cb_getStatus = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetStatus));
		return cb_getStatus;
	}

	static int n_GetStatus (nint jnienv, nint native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return __this.Status;
	}

	/// <summary>
	/// Read-only bridge to `getStatus`; the code assigns no meaning to the returned numbers.
	/// </summary>
	public unsafe virtual int Status
	{
		[global::Android.Runtime.Register ("getStatus", "()I", "GetGetStatusHandler")]
		get {
			return _members.InstanceMethods.InvokeVirtualInt32Method ("getStatus.()I", this, null);
		}
	}

	static Delegate? cb_getTotalDistance;

	static Delegate GetGetTotalDistanceHandler ()
	{
		if (cb_getTotalDistance == null)
			cb_getTotalDistance = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetTotalDistance));
		return cb_getTotalDistance;
	}

	static int n_GetTotalDistance (nint jnienv, nint native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return __this.TotalDistance;
	}

	public unsafe virtual int TotalDistance
	{
		[global::Android.Runtime.Register ("getTotalDistance", "()I", "GetGetTotalDistanceHandler")]
		get {
			return _members.InstanceMethods.InvokeVirtualInt32Method ("getTotalDistance.()I", this, null);
		}
	}

	static Delegate? cb_getTotalTime;

	static Delegate GetGetTotalTimeHandler ()
	{
		if (cb_getTotalTime == null)
			cb_getTotalTime = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetTotalTime));
		return cb_getTotalTime;
	}

	static int n_GetTotalTime (nint jnienv, nint native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return __this.TotalTime;
	}

	public unsafe virtual int TotalTime
	{
		[global::Android.Runtime.Register ("getTotalTime", "()I", "GetGetTotalTimeHandler")]
		get {
			return _members.InstanceMethods.InvokeVirtualInt32Method ("getTotalTime.()I", this, null);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RouteInfo']/method[@name='RouteInfo' and count(parameter)=0]"
	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe RouteInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A nonzero handle means a subclass or the runtime has already bound a Java object, so
		// creating a second one would orphan it.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		// Starts creating the Java object for the runtime type of `this`, so a managed subclass
		// gets its matching Java class.
		var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
		// Binds this wrapper to the new object and takes over the local reference before the
		// constructor body runs.
		SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
		// Runs the Java no-argument constructor on the object that is now bound.
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RouteInfo']/method[@name='RouteInfo' and count(parameter)=12 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='int'] and parameter[8][@type='int'] and parameter[9][@type='int'] and parameter[10][@type='int'] and parameter[11][@type='int[]'] and parameter[12][@type='int[]']]"
	[global::Android.Runtime.Register (".ctor", "(IIIIIIIIII[I[I)V", "")]
	public unsafe RouteInfo (int bottom, int left, int right, int top, int estimatedTimeArrival, int remainingDistance, int remainingTime, int status, int totalDistance, int totalTime, int[] timeToWp, int[] distToWp) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Same guard as the no-argument constructor: nothing is created if a handle is already
		// set.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		// Copies each managed array into a new Java `int[]`; the finally block checks both arrays
		// for null before touching them.
		nint native_timeToWp = JNIEnv.NewArray (timeToWp);
		nint native_distToWp = JNIEnv.NewArray (distToWp);
		try {
			// Twelve slots in the exact order of the JNI signature, ten `int` values and then two
			// array references; swapping any two compiles but changes which Java parameter gets
			// which value.
			JniArgumentValue* __args = stackalloc JniArgumentValue [12];
			// Slots 0 to 3 carry the four edge values bottom, left, right, top; with 0, 10, 20, 30
			// the Java constructor receives them in that order.
			__args [0] = new JniArgumentValue (bottom);
			__args [1] = new JniArgumentValue (left);
			__args [2] = new JniArgumentValue (right);
			__args [3] = new JniArgumentValue (top);
			__args [4] = new JniArgumentValue (estimatedTimeArrival);
			__args [5] = new JniArgumentValue (remainingDistance);
			__args [6] = new JniArgumentValue (remainingTime);
			__args [7] = new JniArgumentValue (status);
			__args [8] = new JniArgumentValue (totalDistance);
			__args [9] = new JniArgumentValue (totalTime);
			__args [10] = new JniArgumentValue (native_timeToWp);
			__args [11] = new JniArgumentValue (native_distToWp);
			// The signature string must match the `Register` attribute above, or the Java
			// constructor lookup fails.
			var __o = _members.InstanceMethods.StartCreateInstance ("(IIIIIIIIII[I[I)V", ((object) this).GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(IIIIIIIIII[I[I)V", this, __args);
		} finally {
			// After the call, the Java array contents are copied back into the caller's array, so
			// any change the Java constructor made to it becomes visible; then the local reference
			// is freed. Both steps are in `finally`, so they also run if creation throws.
			if (timeToWp != null) {
				JNIEnv.CopyArray (native_timeToWp, timeToWp);
				JNIEnv.DeleteLocalRef (native_timeToWp);
			}
			if (distToWp != null) {
				JNIEnv.CopyArray (native_distToWp, distToWp);
				JNIEnv.DeleteLocalRef (native_distToWp);
			}
			// Keeps both managed arrays reachable until the native work and copy-back are done.
			global::System.GC.KeepAlive (timeToWp);
			global::System.GC.KeepAlive (distToWp);
		}
	}

	static Delegate? cb_getDistanceToWp;

	static Delegate GetGetDistanceToWpHandler ()
	{
		if (cb_getDistanceToWp == null)
			cb_getDistanceToWp = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetDistanceToWp));
		return cb_getDistanceToWp;
	}

	/// <summary>
	/// Callback for Java calling `getDistanceToWp` on a managed override; the result is copied into
	/// a new Java array, so later changes to the managed array do not reach Java.
	/// </summary>
	static nint n_GetDistanceToWp (nint jnienv, nint native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The returned local reference goes to the JNI caller, which then owns it.
		return JNIEnv.NewArray (__this.GetDistanceToWp ());
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RouteInfo']/method[@name='getDistanceToWp' and count(parameter)=0]"
	[global::Android.Runtime.Register ("getDistanceToWp", "()[I", "GetGetDistanceToWpHandler")]
	public unsafe virtual int[] GetDistanceToWp ()
	{
		// A Java `int[]` comes back as a plain object reference and is converted in the next step.
		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getDistanceToWp.()[I", this, null);
		// Copies the Java elements into a new managed `int[]` and releases the local reference;
		// for a null Java array the cast yields null although the return type is non-nullable.
		return (int[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (int));
	}

	static Delegate? cb_getTimeToWp;

	static Delegate GetGetTimeToWpHandler ()
	{
		if (cb_getTimeToWp == null)
			cb_getTimeToWp = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetTimeToWp));
		return cb_getTimeToWp;
	}

	static nint n_GetTimeToWp (nint jnienv, nint native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.NewArray (__this.GetTimeToWp ());
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RouteInfo']/method[@name='getTimeToWp' and count(parameter)=0]"
	[global::Android.Runtime.Register ("getTimeToWp", "()[I", "GetGetTimeToWpHandler")]
	public unsafe virtual int[] GetTimeToWp ()
	{
		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getTimeToWp.()[I", this, null);
		return (int[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (int));
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RouteInfo']/method[@name='readBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
	[global::Android.Runtime.Register ("readBundle", "(Landroid/os/Bundle;)Lcom/cyradex/sdk/remoteapi/model/RouteInfo;", "")]
	public unsafe static global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo? ReadBundle (global::Android.OS.Bundle? b)
	{
		// Static call, so there is no instance dispatch; the bundle is the only argument.
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null bundle is passed to Java as a zero reference; what Java then does is decided
			// on the Java side.
			__args [0] = new JniArgumentValue (b is null ? IntPtr.Zero : ((global::Java.Lang.Object) b).Handle);
			// Calls the static Java `readBundle`, which returns a new `RouteInfo` object
			// reference.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("readBundle.(Landroid/os/Bundle;)Lcom/cyradex/sdk/remoteapi/model/RouteInfo;", __args);
			return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps the bundle's wrapper alive until the call returns, since only its raw handle
			// was passed.
			global::System.GC.KeepAlive (b);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RouteInfo']/method[@name='writeBundle' and count(parameter)=1 and parameter[1][@type='com.cyradex.sdk.remoteapi.model.RouteInfo']]"
	[global::Android.Runtime.Register ("writeBundle", "(Lcom/cyradex/sdk/remoteapi/model/RouteInfo;)Landroid/os/Bundle;", "")]
	public unsafe static global::Android.OS.Bundle? WriteBundle (global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo? info)
	{
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null `info` reaches Java as a zero reference.
			__args [0] = new JniArgumentValue (info is null ? IntPtr.Zero : ((global::Java.Lang.Object) info).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("writeBundle.(Lcom/cyradex/sdk/remoteapi/model/RouteInfo;)Landroid/os/Bundle;", __args);
			// Wraps the returned bundle and takes over its local reference; null stays null.
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps `info` alive while Java uses the handle taken from it.
			global::System.GC.KeepAlive (info);
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RouteInfo']/class[@name='RouteInfo.RouteInfoTime']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/RouteInfo$RouteInfoTime", DoNotGenerateAcw=true)]
	public class RouteInfoTime : global::Java.Lang.Object
	{
		/// <summary>
		/// Separate member table for the nested Java class, named with the `$` form the JVM uses
		/// for inner classes.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/RouteInfo$RouteInfoTime", typeof (RouteInfoTime));

		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java time object; `transfer` decides who releases the reference.
		/// </summary>
		protected RouteInfoTime (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The six date and time getters follow the outer class pattern: a cached delegate, an `n_`
		/// callback that reads the managed property, and a property that calls the Java getter.
		/// </summary>
		static Delegate? cb_getDay;

		static Delegate GetGetDayHandler ()
		{
			if (cb_getDay == null)
				cb_getDay = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetDay));
			return cb_getDay;
		}

		static int n_GetDay (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo.RouteInfoTime> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Day;
		}

		/// <summary>
		/// Values are returned exactly as Java gives them; nothing here checks their range.
		/// </summary>
		public unsafe virtual int Day
		{
			[global::Android.Runtime.Register ("getDay", "()I", "GetGetDayHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getDay.()I", this, null);
			}
		}

		static Delegate? cb_getHour;

		static Delegate GetGetHourHandler ()
		{
			if (cb_getHour == null)
				cb_getHour = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetHour));
			return cb_getHour;
		}

		static int n_GetHour (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo.RouteInfoTime> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Hour;
		}

		public unsafe virtual int Hour
		{
			[global::Android.Runtime.Register ("getHour", "()I", "GetGetHourHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getHour.()I", this, null);
			}
		}

		static Delegate? cb_getMinute;

		static Delegate GetGetMinuteHandler ()
		{
			if (cb_getMinute == null)
				cb_getMinute = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetMinute));
			return cb_getMinute;
		}

		static int n_GetMinute (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo.RouteInfoTime> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Minute;
		}

		public unsafe virtual int Minute
		{
			[global::Android.Runtime.Register ("getMinute", "()I", "GetGetMinuteHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getMinute.()I", this, null);
			}
		}

		static Delegate? cb_getMonth;

		static Delegate GetGetMonthHandler ()
		{
			if (cb_getMonth == null)
				cb_getMonth = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetMonth));
			return cb_getMonth;
		}

		static int n_GetMonth (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo.RouteInfoTime> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Month;
		}

		public unsafe virtual int Month
		{
			[global::Android.Runtime.Register ("getMonth", "()I", "GetGetMonthHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getMonth.()I", this, null);
			}
		}

		static Delegate? cb_getSecond;

		static Delegate GetGetSecondHandler ()
		{
			if (cb_getSecond == null)
				cb_getSecond = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetSecond));
			return cb_getSecond;
		}

		static int n_GetSecond (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo.RouteInfoTime> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Second;
		}

		public unsafe virtual int Second
		{
			[global::Android.Runtime.Register ("getSecond", "()I", "GetGetSecondHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getSecond.()I", this, null);
			}
		}

		static Delegate? cb_getYear;

		static Delegate GetGetYearHandler ()
		{
			if (cb_getYear == null)
				cb_getYear = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetYear));
			return cb_getYear;
		}

		static int n_GetYear (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RouteInfo.RouteInfoTime> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Year;
		}

		public unsafe virtual int Year
		{
			[global::Android.Runtime.Register ("getYear", "()I", "GetGetYearHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getYear.()I", this, null);
			}
		}
	}
}

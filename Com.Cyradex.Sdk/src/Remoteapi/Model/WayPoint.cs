/*
 * Wraps a Java model object with a Position location and two address strings, and lets it be
 * copied to and from an Android Bundle. Property getters and SetLocation call the Java methods
 * through the shared _members table. For each overridable member, a lazily cached delegate and an
 * n_ callback let Java calls reach a managed override. CustomAddress can be read and written,
 * while Location and StrAddress can only be read. The static ReadBundle and WriteBundle convert
 * between a Bundle and a WayPoint. The four-argument constructor also sets the custom address,
 * which the three-argument one leaves to the Java default.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='WayPoint']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/WayPoint", DoNotGenerateAcw=true)]
	public class WayPoint : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI class handle for com/cyradex/sdk/remoteapi/model/WayPoint; it hides the base
		/// class's class_ref so lookups on this type resolve against this Java class rather than
		/// java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this lets the runtime tell a plain WayPoint from a managed
		/// subclass and choose virtual or non-virtual Java dispatch to match.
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
		/// The runtime calls this to wrap a Java WayPoint it already holds, such as the result of
		/// ReadBundle.
		/// </summary>
		protected WayPoint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the Java class and every constructor and method ID this type uses; the signature
		/// strings below are its keys.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/WayPoint", typeof (WayPoint));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='WayPoint']/constructor[@name='WayPoint' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe WayPoint () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when a handle is already attached, for example when
			// construction started from the Java side.
			if (Handle != IntPtr.Zero)
				return;

			// The no-argument constructor passes a null argument pointer; the object comes from
			// GetType(), so a managed subclass gets its own Java class.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);

		}


		static Delegate? cb_getCustomAddress;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is created on the first call and reused after that; the runtime reaches
		/// this handler through the Register attribute on the CustomAddress getter.
		/// </summary>
		static Delegate GetGetCustomAddressHandler ()
		{
			if (cb_getCustomAddress == null)
				cb_getCustomAddress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCustomAddress);
			return cb_getCustomAddress;
		}

		/// <summary>
		/// The managed string is turned into a new Java string reference that is returned to the
		/// Java caller; a null CustomAddress yields a null reference.
		/// </summary>
		static IntPtr n_GetCustomAddress (IntPtr jnienv, IntPtr native__this)
		{
			WayPoint __this = global::Java.Lang.Object.GetObject<WayPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.CustomAddress);
		}
#pragma warning restore 0169

		static Delegate? cb_setCustomAddress_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetCustomAddress_Ljava_lang_String_Handler ()
		{
			if (cb_setCustomAddress_Ljava_lang_String_ == null)
				cb_setCustomAddress_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCustomAddress_Ljava_lang_String_);
			return cb_setCustomAddress_Ljava_lang_String_;
		}

		/// <summary>
		/// Java owns the incoming string reference, so it is read with DoNotTransfer and not
		/// deleted here.
		/// </summary>
		static void n_SetCustomAddress_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_customAddress)
		{
			WayPoint __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.WayPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? customAddress = JNIEnv.GetString (native_customAddress, JniHandleOwnership.DoNotTransfer);
			__this.CustomAddress = customAddress;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='WayPoint']/method[@name='getCustomAddress' and count(parameter)=0]"
		public virtual unsafe string? CustomAddress {
			[Register ("getCustomAddress", "()Ljava/lang/String;", "GetGetCustomAddressHandler")]
			get {
				const string __id = "getCustomAddress.()Ljava/lang/String;";
				try {

					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString converts the Java string and releases the returned local
					// reference; a null Java string comes back as null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setCustomAddress", "(Ljava/lang/String;)V", "GetSetCustomAddress_Ljava_lang_String_Handler")]
			set {
				const string __id = "setCustomAddress.(Ljava/lang/String;)V";
				// A null value becomes a null Java reference; the local reference is deleted in
				// the finally even if the Java setter throws.
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate? cb_getLocation;
#pragma warning disable 0169
		static Delegate GetGetLocationHandler ()
		{
			if (cb_getLocation == null)
				cb_getLocation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLocation);
			return cb_getLocation;
		}

		static IntPtr n_GetLocation (IntPtr jnienv, IntPtr native__this)
		{
			WayPoint __this = global::Java.Lang.Object.GetObject<WayPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Hands Java a local reference to the Position's Java object, or a null reference when
			// Location is null.
			return JNIEnv.ToLocalJniHandle (__this.Location);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='WayPoint']/method[@name='getLocation' and count(parameter)=0]"
		public virtual unsafe global::Com.Cyradex.Sdk.Remoteapi.Model.Position? Location {
			[Register ("getLocation", "()Lcom/cyradex/sdk/remoteapi/model/Position;", "GetGetLocationHandler")]
			get {
				const string __id = "getLocation.()Lcom/cyradex/sdk/remoteapi/model/Position;";
				try {

					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetObject reuses an existing managed peer for the returned handle if there
					// is one, otherwise wraps it; it yields null for a null handle.
					return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.Position> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate? cb_getStrAddress;
#pragma warning disable 0169
		static Delegate GetGetStrAddressHandler ()
		{
			if (cb_getStrAddress == null)
				cb_getStrAddress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStrAddress);
			return cb_getStrAddress;
		}

		static IntPtr n_GetStrAddress (IntPtr jnienv, IntPtr native__this)
		{
			WayPoint __this = global::Java.Lang.Object.GetObject<WayPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// As with CustomAddress, the string comes from the virtual property, so a managed
			// override supplies what Java receives.
			return JNIEnv.NewString (__this.StrAddress);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='WayPoint']/method[@name='getStrAddress' and count(parameter)=0]"
		public virtual unsafe string? StrAddress {
			[Register ("getStrAddress", "()Ljava/lang/String;", "GetGetStrAddressHandler")]
			get {
				const string __id = "getStrAddress.()Ljava/lang/String;";
				try {

					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The returned Java string is converted and its local reference released in
					// one step.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate? cb_SetLocation_II;
#pragma warning disable 0169
		static Delegate GetSetLocation_IIHandler ()
		{
			if (cb_SetLocation_II == null)
				cb_SetLocation_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_SetLocation_II);
			return cb_SetLocation_II;
		}

		/// <summary>
		/// Java's two int arguments are forwarded unchanged to the virtual SetLocation, so a
		/// managed override handles calls made from Java.
		/// </summary>
		static void n_SetLocation_II (IntPtr jnienv, IntPtr native__this, int x, int y)
		{
			WayPoint __this = global::Java.Lang.Object.GetObject<WayPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetLocation (x, y);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='WayPoint']/method[@name='SetLocation' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("SetLocation", "(II)V", "GetSetLocation_IIHandler")]
		public virtual unsafe void SetLocation (int x, int y)
		{
			// Only x and y are sent, in that order; no range checks are made on the managed side.
			const string __id = "SetLocation.(II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='WayPoint']/method[@name='readBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']"
		[Register ("readBundle", "(Landroid/os/Bundle;)Lcom/cyradex/sdk/remoteapi/model/WayPoint;", "")]
		public static unsafe global::Com.Cyradex.Sdk.Remoteapi.Model.WayPoint? ReadBundle (global::Android.OS.Bundle? b)
		{
			// A static Java call, so no instance is involved; a null b is sent as a null
			// reference, and a null result becomes a null WayPoint.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (b == null ? IntPtr.Zero : ((global::Java.Lang.Object) b).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("readBundle.(Landroid/os/Bundle;)Lcom/cyradex/sdk/remoteapi/model/WayPoint;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.WayPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (b);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='WayPoint']/method[@name='writeBundle' and count(parameter)=1 and parameter[1][@type='com.cyradex.sdk.remoteapi.model.WayPoint']"
		[Register ("writeBundle", "(Lcom/cyradex/sdk/remoteapi/model/WayPoint;)Landroid/os/Bundle;", "")]
		public static unsafe global::Android.OS.Bundle? WriteBundle (global::Com.Cyradex.Sdk.Remoteapi.Model.WayPoint? wp)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (wp == null ? IntPtr.Zero : ((global::Java.Lang.Object) wp).Handle);
				// The returned Bundle is wrapped with TransferLocalRef, so the managed Bundle owns
				// that reference; GC.KeepAlive holds wp until the call returns.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("writeBundle.(Lcom/cyradex/sdk/remoteapi/model/WayPoint;)Landroid/os/Bundle;", __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (wp);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='WayPoint']/constructor[@name='WayPoint' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Ljava/lang/String;II)V", "")]
		public unsafe WayPoint (string? str, int x, int y) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// str is converted before the try, and the finally always deletes its local reference;
			// x and y follow it as plain ints.
			IntPtr native_str = JNIEnv.NewString (str);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_str);
				__args [1] = new JniArgumentValue (x);
				__args [2] = new JniArgumentValue (y);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;II)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;II)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_str);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='WayPoint']/constructor[@name='WayPoint' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;IILjava/lang/String;)V", "")]
		public unsafe WayPoint (string? str, int x, int y, string? customAddress) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Both strings are converted before the try so the finally can delete both references,
			// including when either one is null.
			IntPtr native_str = JNIEnv.NewString (str);
			IntPtr native_customAddress = JNIEnv.NewString (customAddress);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_str);
				__args [1] = new JniArgumentValue (x);
				__args [2] = new JniArgumentValue (y);
				__args [3] = new JniArgumentValue (native_customAddress);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;IILjava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;IILjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_str);
				JNIEnv.DeleteLocalRef (native_customAddress);
			}
		}

	}
}

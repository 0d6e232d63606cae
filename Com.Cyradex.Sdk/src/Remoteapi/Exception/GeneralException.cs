/*
 * Lets .NET code create, throw and catch a Java exception class as a managed Java.Lang.Exception,
 * with all state kept in the Java instance. Each public constructor creates the Java object
 * through the shared _members table and binds its handle to this wrapper. The protected handle
 * constructor instead adopts a Java object that already exists. Code reads an int from the Java
 * side, and n_GetCode routes Java calls to getCode back into a managed override. GpsException and
 * InvalidLocationException extend this class and inherit Code.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi.Exception {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.exception']/class[@name='GeneralException']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/exception/GeneralException", DoNotGenerateAcw=true)]
	public class GeneralException : global::Java.Lang.Exception {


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
		/// The runtime compares ThresholdClass and ThresholdType with the instance's real type to
		/// choose between virtual and non-virtual Java calls, so both must describe this class and
		/// not its base.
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
		/// The runtime uses this to wrap a Java object that already exists, such as one thrown from
		/// a Java call; transfer says whether the wrapper takes over the reference.
		/// </summary>
		protected GeneralException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/exception/GeneralException", typeof (GeneralException));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.exception']/class[@name='GeneralException']/constructor[@name='GeneralException' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']"
		[Register (".ctor", "(Landroid/os/Bundle;)V", "")]
		public unsafe GeneralException (global::Android.OS.Bundle? b) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already attached when the Java object was created elsewhere, for example
			// by a subclass; calling the Java constructor again would make a second object.
			if (Handle != IntPtr.Zero)
				return;


			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (b == null ? IntPtr.Zero : ((global::Java.Lang.Object) b).Handle);
				// Passing GetType() lets a managed subclass get an instance of its own Java class;
				// SetHandle must run before FinishCreateInstance, which acts on this peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Bundle;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Bundle;)V", this, __args);
			} finally {
				// Keeps b reachable until the Java call has finished with its raw handle.
				GC.KeepAlive (b);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.exception']/class[@name='GeneralException']/constructor[@name='GeneralException' and count(parameter)=1 and parameter[1][@type='android.os.RemoteException']"
		[Register (".ctor", "(Landroid/os/RemoteException;)V", "")]
		public unsafe GeneralException (global::Android.OS.RemoteException? e) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;


			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (e == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) e).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/RemoteException;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/RemoteException;)V", this, __args);
			} finally {
				GC.KeepAlive (e);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.exception']/class[@name='GeneralException']/constructor[@name='GeneralException' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']"
		[Register (".ctor", "(ILjava/lang/String;)V", "")]
		public unsafe GeneralException (int ret, string? desc) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The string's local reference is made before the try so the finally deletes it
			// whether construction succeeds or throws.
			IntPtr native_desc = JNIEnv.NewString (desc);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (ret);
				__args [1] = new JniArgumentValue (native_desc);
				var __r = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_desc);
			}
		}

		static Delegate? cb_getCode;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Code; the runtime asks for it when a managed subclass
		/// overrides Code, and the delegate is built once and cached in cb_getCode.
		/// </summary>
		static Delegate GetGetCodeHandler ()
		{
			if (cb_getCode == null)
				cb_getCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCode);
			return cb_getCode;
		}

		/// <summary>
		/// Looks up the managed peer for the Java this without taking ownership of the reference,
		/// then reads the virtual Code, so a subclass override answers.
		/// </summary>
		static int n_GetCode (IntPtr jnienv, IntPtr native__this)
		{
			GeneralException __this = global::Java.Lang.Object.GetObject<GeneralException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Code;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.exception']/class[@name='GeneralException']/method[@name='getCode' and count(parameter)=0]"
		public virtual unsafe int Code {
			[Register ("getCode", "()I", "GetGetCodeHandler")]
			get {
				const string __id = "getCode.()I";
				try {

					// The id keys the method ID cached in _members; the Java int is returned
					// unchanged.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

	}
}

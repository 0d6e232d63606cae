/*
 * Binds a Java exception subclass of GeneralException so it can be constructed and caught from
 * .NET. It adds no members of its own: Code comes from GeneralException, and each constructor
 * follows the same order as the base class. That order is create the Java object for the current
 * managed type, attach its handle with SetHandle, then finish construction. Its own _members table
 * makes these calls target this Java class rather than the parent's.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi.Exception {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.exception']/class[@name='GpsException']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/exception/GpsException", DoNotGenerateAcw=true)]
	public class GpsException : global::Com.Cyradex.Sdk.Remoteapi.Exception.GeneralException {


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
		/// Adopts an existing Java object, for example when a thrown exception of this Java class
		/// surfaces in managed code.
		/// </summary>
		protected GpsException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Holds this class's Java type and cached constructor IDs; ThresholdClass, ThresholdType
		/// and class_ref all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/exception/GpsException", typeof (GpsException));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.exception']/class[@name='GpsException']/constructor[@name='GpsException' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']"
		[Register (".ctor", "(Landroid/os/Bundle;)V", "")]
		public unsafe GpsException (global::Android.OS.Bundle? b) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Chaining to the base with IntPtr.Zero leaves the handle empty, so the Java
			// constructor below runs only when no other path has already attached one.
			if (Handle != IntPtr.Zero)
				return;


			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Bundle is passed on as a null JNI reference.
				__args [0] = new JniArgumentValue (b == null ? IntPtr.Zero : ((global::Java.Lang.Object) b).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Bundle;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Bundle;)V", this, __args);
			} finally {
				// Holds b alive until Java has finished using its handle.
				GC.KeepAlive (b);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.exception']/class[@name='GpsException']/constructor[@name='GpsException' and count(parameter)=1 and parameter[1][@type='android.os.RemoteException']"
		[Register (".ctor", "(Landroid/os/RemoteException;)V", "")]
		public unsafe GpsException (global::Android.OS.RemoteException? e) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;


			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The RemoteException is passed by its Throwable handle, or as a null reference
				// when e is null.
				__args [0] = new JniArgumentValue (e == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) e).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/RemoteException;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/RemoteException;)V", this, __args);
			} finally {
				GC.KeepAlive (e);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.exception']/class[@name='GpsException']/constructor[@name='GpsException' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']"
		[Register (".ctor", "(ILjava/lang/String;)V", "")]
		public unsafe GpsException (int ret, string? desc) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The local string reference is released in the finally, so it is not leaked if the
			// Java constructor throws.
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

	}
}

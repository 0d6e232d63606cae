/*
 * Binds another Java exception subclass of GeneralException, which adds no members beyond its
 * constructors and inherits Code. Each public constructor marshals its arguments, asks _members to
 * create the Java object for GetType(), and then attaches the resulting handle. The protected
 * constructor is the path the runtime takes to wrap an instance raised on the Java side. Because
 * _members names this Java class, constructor lookups resolve here and not in GeneralException.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi.Exception {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.exception']/class[@name='InvalidLocationException']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/exception/InvalidLocationException", DoNotGenerateAcw=true)]
	public class InvalidLocationException : global::Com.Cyradex.Sdk.Remoteapi.Exception.GeneralException {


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
		/// Used to wrap a Java object that already exists; transfer decides whether the wrapper
		/// takes ownership of javaReference.
		/// </summary>
		protected InvalidLocationException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static table of this Java class and its constructor IDs, looked up by the signature
		/// strings passed below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/exception/InvalidLocationException", typeof (InvalidLocationException));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.exception']/class[@name='InvalidLocationException']/constructor[@name='InvalidLocationException' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']"
		[Register (".ctor", "(Landroid/os/Bundle;)V", "")]
		public unsafe InvalidLocationException (global::Android.OS.Bundle? b) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means another path has already created and bound the Java object,
			// so creating one here would make a duplicate.
			if (Handle != IntPtr.Zero)
				return;


			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (b == null ? IntPtr.Zero : ((global::Java.Lang.Object) b).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Bundle;)V", GetType (), __args);
				// SetHandle takes over the local reference from StartCreateInstance before
				// FinishCreateInstance runs against this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Bundle;)V", this, __args);
			} finally {
				// Stops b from being collected while Java still holds its raw handle.
				GC.KeepAlive (b);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.exception']/class[@name='InvalidLocationException']/constructor[@name='InvalidLocationException' and count(parameter)=1 and parameter[1][@type='android.os.RemoteException']"
		[Register (".ctor", "(Landroid/os/RemoteException;)V", "")]
		public unsafe InvalidLocationException (global::Android.OS.RemoteException? e) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;


			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null e becomes a null JNI reference; otherwise its Throwable handle is passed.
				__args [0] = new JniArgumentValue (e == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) e).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/RemoteException;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/RemoteException;)V", this, __args);
			} finally {
				GC.KeepAlive (e);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.exception']/class[@name='InvalidLocationException']/constructor[@name='InvalidLocationException' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']"
		[Register (".ctor", "(ILjava/lang/String;)V", "")]
		public unsafe InvalidLocationException (int ret, string? desc) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// desc is converted to a Java string whose local reference is deleted in the finally;
			// ret goes across as a plain int.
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

/*
 * Calls four static methods of a Java class from C# through JNI. Each wrapper packs its arguments
 * into a stack array of JNI argument values and invokes the Java method by name and signature
 * through the shared _members table. Object results become managed peers and string results become
 * managed strings, each taking over the local reference Java returned. Arguments passed to Java
 * stay valid until the call returns: the Options peer is kept reachable, and the temporary Java
 * string is deleted afterwards.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiOptions']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/ApiOptions", DoNotGenerateAcw=true)]
	public class ApiOptions : global::Java.Lang.Object {


		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiOptions']/method[@name='changeApplicationOptions' and count(parameter)=2 and parameter[1][@type='com.cyradex.sdk.remoteapi.model.Options'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("changeApplicationOptions", "(Lcom/cyradex/sdk/remoteapi/model/Options;I)Lcom/cyradex/sdk/remoteapi/model/Options;", "")]
		public static unsafe global::Com.Cyradex.Sdk.Remoteapi.Model.Options? ChangeApplicationOptions (global::Com.Cyradex.Sdk.Remoteapi.Model.Options? changeOption, int maxTime)
		{
			// The id is the Java method name and its JNI signature joined by a dot, and it must
			// match the Java method exactly for the lookup to find it.
			const string __id = "changeApplicationOptions.(Lcom/cyradex/sdk/remoteapi/model/Options;I)Lcom/cyradex/sdk/remoteapi/model/Options;";
			try {
				var __args = stackalloc JniArgumentValue [2];
				// A null Options is sent as a zero handle, which Java sees as null. Otherwise the
				// peer's underlying Java reference is passed.
				__args [0] = new JniArgumentValue ((changeOption == null) ? IntPtr.Zero : ((global::Java.Lang.Object) changeOption).Handle);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef gives the returned local reference to the wrapper, so it is
				// released through the wrapper. A null Java result yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.Options> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed peer reachable until the Java call has finished, so its handle
				// is not released while Java may still be using it.
				global::System.GC.KeepAlive (changeOption);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiOptions']/method[@name='getApplicationOptions' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getApplicationOptions", "(I)Ljava/lang/String;", "")]
		public static unsafe string GetApplicationOptions (int maxTime)
		{
			const string __id = "getApplicationOptions.(I)Ljava/lang/String;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// Converts the returned java.lang.String to a managed string and releases its local
			// reference.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiOptions']/method[@name='setApplicationOptions' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("setApplicationOptions", "(Ljava/lang/String;I)V", "")]
		public static unsafe void SetApplicationOptions (string json, int maxTime)
		{
			const string __id = "setApplicationOptions.(Ljava/lang/String;I)V";
			// Creates a Java string local reference from json. It is deleted in the finally block,
			// so it is freed even if the call throws.
			var native_json = JNIEnv.NewString (json);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_json);
				__args [1] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_json);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiOptions']/method[@name='setDefaultValues' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setDefaultValues", "(I)V", "")]
		public static unsafe void SetDefaultValues (int maxTime)
		{
			const string __id = "setDefaultValues.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the same peer type that ThresholdClass
		/// uses.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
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
		/// Binds the JNI class name to this managed type. Every call above finds its Java method
		/// through this table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/cyradex/sdk/remoteapi/ApiOptions", typeof (ApiOptions));

		/// <summary>
		/// Used when wrapping an existing Java reference. transfer tells the base class whether the
		/// wrapper takes ownership of that reference.
		/// </summary>
		protected ApiOptions (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}

/*
 * Exposes the Java class registered on Api to C#. Every property and method builds an id of the
 * Java method name, a dot and its JNI signature, then calls through the shared static _members
 * table, either on the class for static members or on this object for virtual ones. Strings are
 * copied into JNI local references before a call and deleted in finally blocks, and returned
 * references are wrapped with TransferLocalRef so the wrapper takes them over. Each virtual member
 * also has a lazily cached delegate and an n_ callback, so calls from Java reach C# overrides. The
 * Sound and Tts events collect C# handlers in an implementor object that is installed as the Java
 * listener.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/Api", DoNotGenerateAcw=true)]
	public class Api : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/field[@name='CLASS_AURA']"
		[Register ("CLASS_AURA")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("NameConventions", "CA1707:Identifiers should not contain underscores", Justification = "This name is for compatibility with Java API")]
		public const string ClassAura = "com.cyradex.aura.CyradexService";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/field[@name='CLASS_DRIVE']"
		[Register ("CLASS_DRIVE")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("NameConventions", "CA1707:Identifiers should not contain underscores", Justification = "This name is for compatibility with Java API")]
		public const string ClassDrive = "com.cyradex.drive.CyradexService";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/field[@name='CLASS_FLEET']"
		[Register ("CLASS_FLEET")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("NameConventions", "CA1707:Identifiers should not contain underscores", Justification = "This name is for compatibility with Java API")]
		public const string ClassFleet = "com.cyradex.fleet.CyradexService";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/field[@name='CLASS_TRUCK']"
		[Register ("CLASS_TRUCK")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("NameConventions", "CA1707:Identifiers should not contain underscores", Justification = "This name is for compatibility with Java API")]
		public const string ClassTruck = "com.cyradex.truck.CyradexService";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/field[@name='INTENT_ACTION_MINIMIZE_REMOTE']"
		[Register ("INTENT_ACTION_MINIMIZE_REMOTE")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("NameConventions", "CA1707:Identifiers should not contain underscores", Justification = "This name is for compatibility with Java API")]
		public const string IntentActionMinimizeRemote = "com.cyradex.intent.action.minimize_remote";

		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared table; new hides the inherited
		/// member of the same name, so code using Api gets this class's handle and not the base
		/// class's.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Every instance returns the same static table, so instance calls made through it
			// resolve against this Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reads the same table as class_ref, so the Java class reported here and the managed
			// type below always stay in step.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// No public constructor exists; instances come from Init or Instance, which wrap a handle
		/// returned by Java. transfer tells the wrapper whether it takes over that reference.
		/// </summary>
		protected Api (nint javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// One table for the class, keyed by the JNI class name and tied to typeof(Api). Every id
		/// in this class is looked up through it, and because it is static the lookups are shared
		/// by all instances.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/Api", typeof (Api));
		public static unsafe new global::Com.Cyradex.Sdk.Remoteapi.Api Instance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='getInstance' and count(parameter)=0]"
			[Register ("getInstance", "()Lcom/cyradex/sdk/remoteapi/Api;", "")]
			get {
				// Reading the id: getInstance is the Java name, () means no parameters, and the
				// L...; part names an object return of the Api class.
				const string __id = "getInstance.()Lcom/cyradex/sdk/remoteapi/Api;";
				// Static calls pass null for the argument pointer when the Java method takes no
				// parameters.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// TransferLocalRef hands the returned local reference to the wrapper, so no
				// separate DeleteLocalRef is needed here; a null Java result comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Api> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for Java-to-C# calls of isAppRunning; it stays null until the handler
		/// getter first runs and is then reused.
		/// </summary>
		static Delegate? cb_isAppRunning;
		#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on IsAppRunning, so it is found by
		/// that name rather than called from C#.
		/// </summary>
		static Delegate GetIsAppRunningHandler ()
		{
			// The cast picks the delegate type matching n_IsAppRunning's shape: two IntPtr in,
			// bool out.
			if (cb_isAppRunning == null)
				cb_isAppRunning = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAppRunning);
			return cb_isAppRunning;
		}

		/// <summary>
		/// Entry point reached from Java. DoNotTransfer wraps the native this pointer without
		/// taking over the reference, since Java still owns it, and the call then goes through the
		/// virtual property so an override runs.
		/// </summary>
		static bool n_IsAppRunning (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Api __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Api> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsAppRunning;
		}
		#pragma warning restore 0169

		public virtual unsafe bool IsAppRunning {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='isAppRunning' and count(parameter)=0]"
			[Register ("isAppRunning", "()Z", "GetIsAppRunningHandler")]
			get {
				const string __id = "isAppRunning.()Z";
				// Calls Java isAppRunning on this object and returns its boolean; the id ()Z means
				// no parameters and a boolean result.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Static property: each read calls Java getLibVersion and converts the returned Java
		/// string to a C# string.
		/// </summary>
		public static unsafe string LibVersion {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='getLibVersion' and count(parameter)=0]"
			[Register ("getLibVersion", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getLibVersion.()Ljava/lang/String;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetString copies the text and, with TransferLocalRef, frees the local reference
				// the call returned.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Marked obsolete, so any use draws a compiler warning; the getter still calls
		/// getSdkVersion and wraps the ApiVersion it returns.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		public static unsafe global::Com.Cyradex.Sdk.Remoteapi.Model.ApiVersion SdkVersion {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='getSdkVersion' and count(parameter)=0]"
			[Register ("getSdkVersion", "()Lcom/cyradex/sdk/remoteapi/model/ApiVersion;", "")]
			get {
				const string __id = "getSdkVersion.()Lcom/cyradex/sdk/remoteapi/model/ApiVersion;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.ApiVersion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same lazy delegate pattern as for isAppRunning, here with a void-returning shape.
		/// </summary>
		static Delegate? cb_bringApplicationToBackground;
		#pragma warning disable 0169
		static Delegate GetBringApplicationToBackgroundHandler ()
		{
			if (cb_bringApplicationToBackground == null)
				cb_bringApplicationToBackground = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_BringApplicationToBackground);
			return cb_bringApplicationToBackground;
		}

		/// <summary>
		/// Reached from Java; dispatches to the virtual method so a C# override runs instead of the
		/// binding.
		/// </summary>
		static void n_BringApplicationToBackground (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Api __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Api> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.BringApplicationToBackground ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='bringApplicationToBackground' and count(parameter)=0]"
		[Register ("bringApplicationToBackground", "()V", "GetBringApplicationToBackgroundHandler")]
		public virtual unsafe void BringApplicationToBackground ()
		{
			const string __id = "bringApplicationToBackground.()V";
			// The id must match the Register signature exactly, since the table finds the Java
			// method by this string when the call is made.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Delegate cache for connect, filled on first use of GetConnectHandler.
		/// </summary>
		static Delegate? cb_connect;
		#pragma warning disable 0169
		static Delegate GetConnectHandler ()
		{
			if (cb_connect == null)
				cb_connect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Connect);
			return cb_connect;
		}

		/// <summary>
		/// Java-side entry for connect; it wraps this without taking ownership and calls the
		/// virtual Connect.
		/// </summary>
		static void n_Connect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Api __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Api> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Connect ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='connect' and count(parameter)=0]"
		[Register ("connect", "()V", "GetConnectHandler")]
		public virtual unsafe void Connect ()
		{
			const string __id = "connect.()V";
			// Void instance call with no arguments, so null is passed for the argument pointer.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Delegate cache for disconnect, built the same way as the one for connect.
		/// </summary>
		static Delegate? cb_disconnect;
		#pragma warning disable 0169
		static Delegate GetDisconnectHandler ()
		{
			if (cb_disconnect == null)
				cb_disconnect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Disconnect);
			return cb_disconnect;
		}

		/// <summary>
		/// Java-side entry that forwards to the virtual Disconnect.
		/// </summary>
		static void n_Disconnect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Api __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Api> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Disconnect ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='disconnect' and count(parameter)=0]"
		[Register ("disconnect", "()V", "GetDisconnectHandler")]
		public virtual unsafe void Disconnect ()
		{
			const string __id = "disconnect.()V";
			// Calls Java disconnect on this object; like Connect it returns nothing and reports no
			// result.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='endApplication' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("endApplication", "(I)V", "")]
		public static unsafe void EndApplication (int maxTime)
		{
			// Static call; maxTime goes through unchanged as a Java int, and the code sets no
			// range or unit for it.
			const string __id = "endApplication.(I)V";
			// stackalloc puts the one-slot argument buffer on the stack, valid only during this
			// call, which is why these members are declared unsafe.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='getApplicationVersion' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getApplicationVersion", "(I)Lcom/cyradex/sdk/remoteapi/model/NaviVersion;", "")]
		public static unsafe global::Com.Cyradex.Sdk.Remoteapi.Model.NaviVersion GetApplicationVersion (int maxTime)
		{
			const string __id = "getApplicationVersion.(I)Lcom/cyradex/sdk/remoteapi/model/NaviVersion;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			// InvokeObjectMethod because the signature ends in an object type; the result is
			// wrapped as NaviVersion, or null if Java returns null.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.NaviVersion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='getMapVersion' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("getMapVersion", "(Ljava/lang/String;I)Ljava/lang/String;", "")]
		public static unsafe string GetMapVersion (string iso, int maxTime)
		{
			const string __id = "getMapVersion.(Ljava/lang/String;I)Ljava/lang/String;";
			// The Java string is created before the try, so the finally deletes exactly the
			// reference that was made.
			IntPtr native_iso = JNIEnv.NewString (iso);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_iso);
				// Slot order follows the signature (String, int): iso first, maxTime second.
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Deleting in finally frees the argument reference even when the Java call throws;
				// the result text was already copied by GetString.
				JNIEnv.DeleteLocalRef (native_iso);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='getUniqueDeviceId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getUniqueDeviceId", "(I)Ljava/lang/String;", "")]
		public static unsafe string GetUniqueDeviceId (int maxTime)
		{
			const string __id = "getUniqueDeviceId.(I)Ljava/lang/String;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// Converts and frees the returned Java string in one step, as in LibVersion.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='importFile' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean']]"
		[Register ("importFile", "(Ljava/lang/String;Ljava/lang/String;Z)Ljava/lang/String;", "")]
		public static unsafe string ImportFile (string base64Content, string fileName, bool append)
		{
			const string __id = "importFile.(Ljava/lang/String;Ljava/lang/String;Z)Ljava/lang/String;";
			IntPtr native_base64Content = JNIEnv.NewString (base64Content);
			// Both argument strings are converted before the try and both deleted in its finally.
			IntPtr native_fileName = JNIEnv.NewString (fileName);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_base64Content);
				__args [1] = new JniArgumentValue (native_fileName);
				// append fills the third slot as a Java boolean; the order must match the (String,
				// String, boolean) signature in the id.
				__args [2] = new JniArgumentValue (append);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				JNIEnv.DeleteLocalRef (native_base64Content);
				JNIEnv.DeleteLocalRef (native_fileName);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='init' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.cyradex.sdk.remoteapi.ApiCallback']]"
		[Register ("init", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/cyradex/sdk/remoteapi/ApiCallback;)Lcom/cyradex/sdk/remoteapi/Api;", "")]
		public static unsafe global::Com.Cyradex.Sdk.Remoteapi.Api? Init (global::Android.Content.Context? context, string pckgName, string className, global::Com.Cyradex.Sdk.Remoteapi.IApiCallback? callback)
		{
			// The id has four parameter types in the same order as the C# parameters; a mismatch
			// would make the method lookup fail.
			const string __id = "init.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/cyradex/sdk/remoteapi/ApiCallback;)Lcom/cyradex/sdk/remoteapi/Api;";
			IntPtr native_pckgName = JNIEnv.NewString (pckgName);
			IntPtr native_className = JNIEnv.NewString (className);
			try {
				var __args = stackalloc JniArgumentValue [4];
				// A null context is sent as a zero handle, which is JNI's null object reference.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
				__args [1] = new JniArgumentValue (native_pckgName);
				__args [2] = new JniArgumentValue (native_className);
				// callback must derive from Java.Lang.Object: the cast throws InvalidCastException
				// for a plain C# class that only implements IApiCallback.
				__args [3] = new JniArgumentValue (callback == null ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Returns null when Java returns null, otherwise a wrapper owning the returned
				// reference.
				return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Api> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_pckgName);
				JNIEnv.DeleteLocalRef (native_className);
				// KeepAlive holds context and callback until after the call, so the GC cannot
				// collect the managed wrappers and release their handles while Java still uses
				// them.
				GC.KeepAlive (context);
				GC.KeepAlive (callback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='isApplicationInForeground' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isApplicationInForeground", "(I)Z", "")]
		public static unsafe bool IsApplicationInForeground (int maxTime)
		{
			const string __id = "isApplicationInForeground.(I)Z";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			// Static call that returns the Java boolean as is, with maxTime in the single int
			// slot.
			return _members.StaticMethods.InvokeBooleanMethod (__id, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='isApplicationRunning' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isApplicationRunning", "(I)Z", "")]
		public static unsafe bool IsApplicationRunning (int maxTime)
		{
			const string __id = "isApplicationRunning.(I)Z";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			// Same shape as IsApplicationInForeground, targeting Java isApplicationRunning.
			return _members.StaticMethods.InvokeBooleanMethod (__id, __args);
		}

		static Delegate? cb_registerCallback;
		#pragma warning disable 0169
		/// <summary>
		/// Obsolete on the handler members keeps them from drawing warnings when they touch the
		/// obsolete RegisterCallback.
		/// </summary>
		[Obsolete]
		static Delegate GetRegisterCallbackHandler ()
		{
			if (cb_registerCallback == null)
				cb_registerCallback = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RegisterCallback);
			return cb_registerCallback;
		}

		[Obsolete]
		static void n_RegisterCallback (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Api __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Api> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RegisterCallback ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='registerCallback' and count(parameter)=0]"
		[Obsolete ("deprecated")]
		[Register ("registerCallback", "()V", "GetRegisterCallbackHandler")]
		public virtual unsafe void RegisterCallback ()
		{
			const string __id = "registerCallback.()V";
			// Still forwards to Java registerCallback even though the C# member is marked
			// obsolete.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Delegate cache for selfTest; the suffix in its name repeats the parameter types so
		/// overloads would get separate fields.
		/// </summary>
		static Delegate? cb_selfTest_Ljava_lang_String_I;
		#pragma warning disable 0169
		static Delegate GetSelfTest_Ljava_lang_String_IHandler ()
		{
			if (cb_selfTest_Ljava_lang_String_I == null)
				cb_selfTest_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_SelfTest_Ljava_lang_String_I);
			return cb_selfTest_Ljava_lang_String_I;
		}

		/// <summary>
		/// Called from Java: copies json into a C# string without freeing Java's reference, runs
		/// the possibly overridden SelfTest, and returns a new Java string built from the result
		/// for Java to receive.
		/// </summary>
		static IntPtr n_SelfTest_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_json, int maxTime)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Api __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Api> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? json = JNIEnv.GetString (native_json, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SelfTest (json, maxTime));
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='selfTest' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("selfTest", "(Ljava/lang/String;I)Ljava/lang/String;", "GetSelfTest_Ljava_lang_String_IHandler")]
		public virtual unsafe string SelfTest (string json, int maxTime)
		{
			const string __id = "selfTest.(Ljava/lang/String;I)Ljava/lang/String;";
			IntPtr native_json = JNIEnv.NewString (json);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_json);
				__args [1] = new JniArgumentValue (maxTime);
				// InvokeVirtualObjectMethod because selfTest is an instance method returning an
				// object (a String).
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Frees only the argument string; the result reference was handed to GetString
				// with TransferLocalRef.
				JNIEnv.DeleteLocalRef (native_json);
			}
		}

		/// <summary>
		/// Delegate cache for setOnSoundListener, filled on first request.
		/// </summary>
		static Delegate? cb_setOnSoundListener_Lcom_cyradex_sdk_remoteapi_OnSoundListener_;
		#pragma warning disable 0169
		static Delegate GetSetOnSoundListener_Lcom_cyradex_sdk_remoteapi_OnSoundListener_Handler ()
		{
			if (cb_setOnSoundListener_Lcom_cyradex_sdk_remoteapi_OnSoundListener_ == null)
				cb_setOnSoundListener_Lcom_cyradex_sdk_remoteapi_OnSoundListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnSoundListener_Lcom_cyradex_sdk_remoteapi_OnSoundListener_);
			return cb_setOnSoundListener_Lcom_cyradex_sdk_remoteapi_OnSoundListener_;
		}

		static void n_SetOnSoundListener_Lcom_cyradex_sdk_remoteapi_OnSoundListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Api __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Api> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the listener handle as IOnSoundListener without taking over Java's reference.
			global::Com.Cyradex.Sdk.Remoteapi.IOnSoundListener? listener = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.IOnSoundListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOnSoundListener (listener);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='setOnSoundListener' and count(parameter)=1 and parameter[1][@type='com.cyradex.sdk.remoteapi.OnSoundListener']]"
		[Register ("setOnSoundListener", "(Lcom/cyradex/sdk/remoteapi/OnSoundListener;)V", "GetSetOnSoundListener_Lcom_cyradex_sdk_remoteapi_OnSoundListener_Handler")]
		public virtual unsafe void SetOnSoundListener (global::Com.Cyradex.Sdk.Remoteapi.IOnSoundListener? listener)
		{
			const string __id = "setOnSoundListener.(Lcom/cyradex/sdk/remoteapi/OnSoundListener;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// As in Init, a non-null listener must derive from Java.Lang.Object, and null goes
				// over as a zero handle.
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed listener alive until the Java call has returned.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Delegate cache for setOnTtsListener, same pattern as the sound listener.
		/// </summary>
		static Delegate? cb_setOnTtsListener_Lcom_cyradex_sdk_remoteapi_OnTtsListener_;
		#pragma warning disable 0169
		static Delegate GetSetOnTtsListener_Lcom_cyradex_sdk_remoteapi_OnTtsListener_Handler ()
		{
			if (cb_setOnTtsListener_Lcom_cyradex_sdk_remoteapi_OnTtsListener_ == null)
				cb_setOnTtsListener_Lcom_cyradex_sdk_remoteapi_OnTtsListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnTtsListener_Lcom_cyradex_sdk_remoteapi_OnTtsListener_);
			return cb_setOnTtsListener_Lcom_cyradex_sdk_remoteapi_OnTtsListener_;
		}

		static void n_SetOnTtsListener_Lcom_cyradex_sdk_remoteapi_OnTtsListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Api __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Api> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the listener handle as IOnTtsListener without taking ownership before calling
			// the virtual setter.
			global::Com.Cyradex.Sdk.Remoteapi.IOnTtsListener? listener = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.IOnTtsListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOnTtsListener (listener);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='setOnTtsListener' and count(parameter)=1 and parameter[1][@type='com.cyradex.sdk.remoteapi.OnTtsListener']]"
		[Register ("setOnTtsListener", "(Lcom/cyradex/sdk/remoteapi/OnTtsListener;)V", "GetSetOnTtsListener_Lcom_cyradex_sdk_remoteapi_OnTtsListener_Handler")]
		public virtual unsafe void SetOnTtsListener (global::Com.Cyradex.Sdk.Remoteapi.IOnTtsListener? listener)
		{
			const string __id = "setOnTtsListener.(Lcom/cyradex/sdk/remoteapi/OnTtsListener;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// Same rules as SetOnSoundListener: a Java.Lang.Object-derived listener or null.
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Delegate cache for setSoundMutex; its delegate type takes a bool after the two pointers.
		/// </summary>
		static Delegate? cb_setSoundMutex_Z;
		#pragma warning disable 0169
		static Delegate GetSetSoundMutex_ZHandler ()
		{
			if (cb_setSoundMutex_Z == null)
				cb_setSoundMutex_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSoundMutex_Z);
			return cb_setSoundMutex_Z;
		}

		/// <summary>
		/// The boolean arrives already as a C# bool, so only this needs wrapping.
		/// </summary>
		static void n_SetSoundMutex_Z (IntPtr jnienv, IntPtr native__this, bool mutex)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Api __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Api> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetSoundMutex (mutex);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='setSoundMutex' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setSoundMutex", "(Z)V", "GetSetSoundMutex_ZHandler")]
		public virtual unsafe void SetSoundMutex (bool mutex)
		{
			const string __id = "setSoundMutex.(Z)V";
			var __args = stackalloc JniArgumentValue [1];
			// mutex fills the single slot as a Java boolean.
			__args [0] = new JniArgumentValue (mutex);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for show, with the same bool-taking shape as setSoundMutex.
		/// </summary>
		static Delegate? cb_show_Z;
		#pragma warning disable 0169
		static Delegate GetShow_ZHandler ()
		{
			if (cb_show_Z == null)
				cb_show_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Show_Z);
			return cb_show_Z;
		}

		static void n_Show_Z (IntPtr jnienv, IntPtr native__this, bool background)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Api __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Api> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards the flag unchanged to the virtual Show.
			__this.Show (background);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='show' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("show", "(Z)V", "GetShow_ZHandler")]
		public virtual unsafe void Show (bool background)
		{
			const string __id = "show.(Z)V";
			var __args = stackalloc JniArgumentValue [1];
			// background goes over as a Java boolean in the only slot.
			__args [0] = new JniArgumentValue (background);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for the service-stop method, void with no arguments.
		/// </summary>
		static Delegate? cb_stopCyradexService;
		#pragma warning disable 0169
		static Delegate GetStopCyradexServiceHandler ()
		{
			if (cb_stopCyradexService == null)
				cb_stopCyradexService = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopCyradexService);
			return cb_stopCyradexService;
		}

		static void n_StopCyradexService (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Api __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Api> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StopCyradexService ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='stopCyradexService' and count(parameter)=0]"
		[Register ("stopCyradexService", "()V", "GetStopCyradexServiceHandler")]
		public virtual unsafe void StopCyradexService ()
		{
			const string __id = "stopCyradexService.()V";
			// No arguments and no result: null is passed for the argument pointer.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate? cb_unregisterCallback;
		#pragma warning disable 0169
		/// <summary>
		/// Obsolete here too, for the same reason as the RegisterCallback handler.
		/// </summary>
		[Obsolete]
		static Delegate GetUnregisterCallbackHandler ()
		{
			if (cb_unregisterCallback == null)
				cb_unregisterCallback = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UnregisterCallback);
			return cb_unregisterCallback;
		}

		[Obsolete]
		static void n_UnregisterCallback (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Api __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Api> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.UnregisterCallback ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='Api']/method[@name='unregisterCallback' and count(parameter)=0]"
		[Obsolete ("deprecated")]
		[Register ("unregisterCallback", "()V", "GetUnregisterCallbackHandler")]
		public virtual unsafe void UnregisterCallback ()
		{
			const string __id = "unregisterCallback.()V";
			// Forwards to Java unregisterCallback; callers get a compiler warning for using it.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		public event EventHandler<global::Com.Cyradex.Sdk.Remoteapi.SoundEventArgs> Sound {
			add {
				// EventHelper gets the weak slot, a factory for a new implementor, the setter that
				// installs it as the Java listener, and the step that appends this handler to the
				// implementor.
				Java.Interop.EventHelper.AddEventHandler<global::Com.Cyradex.Sdk.Remoteapi.IOnSoundListener, global::Com.Cyradex.Sdk.Remoteapi.IOnSoundListenerImplementor> (
						ref weak_implementor_SetOnSoundListener,
						__CreateIOnSoundListenerImplementor,
						SetOnSoundListener,
						__h => __h.Handler += value);
			}
			remove {
				// __IsEmpty tests whether any handler is left; when none is, the given step calls
				// SetOnSoundListener(null) to clear the Java listener.
				Java.Interop.EventHelper.RemoveEventHandler<global::Com.Cyradex.Sdk.Remoteapi.IOnSoundListener, global::Com.Cyradex.Sdk.Remoteapi.IOnSoundListenerImplementor> (
						ref weak_implementor_SetOnSoundListener,
						global::Com.Cyradex.Sdk.Remoteapi.IOnSoundListenerImplementor.__IsEmpty,
						__v => { SetOnSoundListener ((global::Com.Cyradex.Sdk.Remoteapi.IOnSoundListener?) null); },
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Held weakly, so this Api does not keep the implementor alive from the managed side.
		/// </summary>
		global::System.WeakReference? weak_implementor_SetOnSoundListener;

		global::Com.Cyradex.Sdk.Remoteapi.IOnSoundListenerImplementor __CreateIOnSoundListenerImplementor ()
		{
			// Passes this to the implementor as its owner.
			return new global::Com.Cyradex.Sdk.Remoteapi.IOnSoundListenerImplementor (this);
		}

		public event EventHandler<global::Com.Cyradex.Sdk.Remoteapi.TtsEventArgs> Tts {
			add {
				// Same wiring as Sound, using the Tts listener types, slot and setter.
				Java.Interop.EventHelper.AddEventHandler<global::Com.Cyradex.Sdk.Remoteapi.IOnTtsListener, global::Com.Cyradex.Sdk.Remoteapi.IOnTtsListenerImplementor> (
						ref weak_implementor_SetOnTtsListener,
						__CreateIOnTtsListenerImplementor,
						SetOnTtsListener,
						__h => __h.Handler += value);
			}
			remove {
				// When the last Tts handler is removed, the listener is cleared through
				// SetOnTtsListener(null).
				Java.Interop.EventHelper.RemoveEventHandler<global::Com.Cyradex.Sdk.Remoteapi.IOnTtsListener, global::Com.Cyradex.Sdk.Remoteapi.IOnTtsListenerImplementor> (
						ref weak_implementor_SetOnTtsListener,
						global::Com.Cyradex.Sdk.Remoteapi.IOnTtsListenerImplementor.__IsEmpty,
						__v => { SetOnTtsListener ((global::Com.Cyradex.Sdk.Remoteapi.IOnTtsListener?) null); },
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Weak slot for the Tts implementor, separate from the sound one so each event keeps its
		/// own listener.
		/// </summary>
		global::System.WeakReference? weak_implementor_SetOnTtsListener;

		global::Com.Cyradex.Sdk.Remoteapi.IOnTtsListenerImplementor __CreateIOnTtsListenerImplementor ()
		{
			// Factory for the Tts implementor, which also receives this as its owner.
			return new global::Com.Cyradex.Sdk.Remoteapi.IOnTtsListenerImplementor (this);
		}

	}
}

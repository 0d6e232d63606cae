/*
 * Wraps a Java stop-off point object so .NET code can create it, read and change its fields, and
 * move it to and from an Android Bundle, with every call crossing JNI. Each property getter or
 * setter sends its call to the matching Java method through the shared _members table, converting
 * strings and Position objects at the boundary and releasing any temporary local references it
 * creates. For a managed subclass that overrides a member, the paired Get...Handler builds a
 * delegate around an n_ callback, and Java calls then reach the managed override through it.
 * Constructors attach a new Java instance only when no peer handle is already present.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi.Model
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='StopOffPoint']"
	[global::Android.Runtime.Register("com/cyradex/sdk/remoteapi/model/StopOffPoint", DoNotGenerateAcw=true)]
	public partial class StopOffPoint : global::Java.Lang.Object {
		/// <summary>
		/// Each cb_ field caches one JNI-callable delegate. Its Get...Handler fills it on first
		/// request, so a single delegate serves every instance. The field stays null until that
		/// handler runs.
		/// </summary>
		static Delegate? cb_getAddress;
		static Delegate? cb_setAddress_Ljava_lang_String_;
		static Delegate? cb_getCaption;
		static Delegate? cb_setCaption_Ljava_lang_String_;
		static Delegate? cb_getId;
		static Delegate? cb_setId_I;
		static Delegate? cb_getIso;
		static Delegate? cb_setIso_Ljava_lang_String_;
		static Delegate? cb_getLocation;
		static Delegate? cb_setLocation_Lcom_cyradex_sdk_remoteapi_model_Position_;
		static Delegate? cb_getOffset;
		static Delegate? cb_setOffset_I;
		static Delegate? cb_isSearchAddress;
		static Delegate? cb_setSearchAddress_Z;
		static Delegate? cb_isVisited;
		static Delegate? cb_setVisited_Z;
		static Delegate? cb_getPointType;
		static Delegate? cb_setPointType_I;
		/// <summary>
		/// Shared by every member of this class. It resolves Java method IDs from the
		/// "name.signature" strings passed to InstanceMethods and StaticMethods, so each string
		/// must exactly match a method on the Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/StopOffPoint", typeof (StopOffPoint));

		/// <summary>
		/// JNI handle of the Java class itself, not of an instance. `new` hides the member of the
		/// same name on Java.Lang.Object so code in this type gets this class.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object machinery this type's member table, so lookups and
		/// dispatch use this class rather than the base class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "Members are preserved by [Register] attribute")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "Members are preserved by [Register] attribute")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the runtime which Java class and managed type this
		/// wrapper is bound to. The runtime compares them with an instance's actual type when it
		/// picks how to dispatch a call.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "Members are preserved by [Register] attribute")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		 		                Justification = "Members are preserved by [Register] attribute")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, taken from the same member table so the two
		/// always describe the same pair.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
        		 		                Justification = "Members are preserved by [Register] attribute")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
        		 		                Justification = "Members are preserved by [Register] attribute")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. `transfer` says whether
		/// this wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected StopOffPoint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='StopOffPoint']/constructor[@name='StopOffPoint' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "The native constructor is marked by the [Register] attribute")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "The native constructor is marked by the [Register] attribute")]
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe StopOffPoint () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			// A non-zero Handle means a Java peer is already attached to this object, so creating
			// another Java instance here would orphan one of the two.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() lets a managed subclass get an instance of its own Java type. The
			// handle is set before FinishCreateInstance runs the Java constructor, so callbacks
			// made during construction can already find this managed object.
			JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='StopOffPoint']/constructor[@name='StopOffPoint' and count(parameter)=10 and parameter[1][@type='boolean'] and parameter[2][@type='boolean'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='int'] and parameter[8][@type='java.lang.String'] and parameter[9][@type='java.lang.String'] and parameter[10][@type='java.lang.String']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "The native constructor is marked by the [Register] attribute")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "The native constructor is marked by the [Register] attribute")]
		[global::Android.Runtime.Register (".ctor", "(ZZIIIIILjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe StopOffPoint (bool searchAddress, bool visited, int pointType, int x, int y, int offset, int id, string? iso, string? caption, string? address) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			// Same rule as the parameterless constructor: if a peer is already attached, none of
			// the arguments are sent to Java.
			if (Handle != IntPtr.Zero)
				return;

			// The three strings become Java local references before the try block. They must stay
			// alive until FinishCreateInstance returns, because both creation calls read the
			// argument array.
			IntPtr native_iso = global::Android.Runtime.JNIEnv.NewString (iso);
			IntPtr native_caption = global::Android.Runtime.JNIEnv.NewString (caption);
			IntPtr native_address = global::Android.Runtime.JNIEnv.NewString (address);
			try {
				// Slot order must follow the JNI signature (Z Z I I I I I String String String).
				// For example, swapping x and y here would compile and run, but would store the
				// values in the wrong Java fields. Only the constructor takes x and y; no property
				// in this class reads them back.
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue (searchAddress);
				__args [1] = new JniArgumentValue (visited);
				__args [2] = new JniArgumentValue (pointType);
				__args [3] = new JniArgumentValue (x);
				__args [4] = new JniArgumentValue (y);
				__args [5] = new JniArgumentValue (offset);
				__args [6] = new JniArgumentValue (id);
				__args [7] = new JniArgumentValue (native_iso);
				__args [8] = new JniArgumentValue (native_caption);
				__args [9] = new JniArgumentValue (native_address);
				// The signature string is repeated in both calls and must be identical in each, or
				// the start and finish steps would target different Java constructors.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(ZZIIIIILjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ZZIIIIILjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Freeing the three local references in finally keeps the JNI local-reference
				// table from growing, even when creating the instance throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_iso);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_caption);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_address);
			}
		}

		/// <summary>
		/// The getter's Register attribute names this method. It is asked for the delegate when a
		/// managed subclass is registered with Java, and it creates the delegate only on the first
		/// call.
		/// </summary>
		static Delegate GetGetAddressHandler ()
		{
			if (cb_getAddress == null)
				cb_getAddress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAddress);
			return cb_getAddress;
		}

		/// <summary>
		/// Java-side entry for getAddress. It finds the managed peer without taking ownership of
		/// the caller's reference, reads Address (which may be a managed override), and returns a
		/// new Java string reference for JNI to hand back.
		/// </summary>
		static IntPtr n_GetAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Address);
		}

		static Delegate GetSetAddress_Ljava_lang_String_Handler ()
		{
			if (cb_setAddress_Ljava_lang_String_ == null)
				cb_setAddress_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAddress_Ljava_lang_String_);
			return cb_setAddress_Ljava_lang_String_;
		}

		/// <summary>
		/// The incoming string reference belongs to the Java caller, so it is read with
		/// DoNotTransfer and never released here.
		/// </summary>
		static void n_SetAddress_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_address)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? address = JNIEnv.GetString (native_address, JniHandleOwnership.DoNotTransfer);
			__this.Address = address;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"getAddress\", ...)]")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"getAddress\", ...), Register(\"setAddress\", ...)]")]
		public virtual unsafe string? Address {
			[Register ("getAddress", "()Ljava/lang/String;", "GetGetAddressHandler")]
			get {
				// Calls Java getAddress. TransferLocalRef lets the conversion release the returned
				// local reference once the managed string is built.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getAddress.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setAddress", "(Ljava/lang/String;)V", "GetSetAddress_Ljava_lang_String_Handler")]
			set {
				// The temporary Java string exists only for this call. The finally block deletes
				// it whether or not the Java setter throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setAddress.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// Lazily builds and caches the callback delegate for a getCaption override, following the
		/// same pattern as the Address handlers.
		/// </summary>
		static Delegate GetGetCaptionHandler ()
		{
			if (cb_getCaption == null)
				cb_getCaption = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCaption);
			return cb_getCaption;
		}

		/// <summary>
		/// Lets Java reach a managed Caption override, returning the value as a new Java string
		/// reference.
		/// </summary>
		static IntPtr n_GetCaption (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Caption);
		}

		static Delegate GetSetCaption_Ljava_lang_String_Handler ()
		{
			if (cb_setCaption_Ljava_lang_String_ == null)
				cb_setCaption_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCaption_Ljava_lang_String_);
			return cb_setCaption_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java caller's string without taking ownership, then assigns it through the
		/// managed Caption setter.
		/// </summary>
		static void n_SetCaption_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_caption)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? caption = JNIEnv.GetString (native_caption, JniHandleOwnership.DoNotTransfer);
			__this.Caption = caption;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"getCaption\", ...)]")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"getCaption\", ...), Register(\"setCaption\", ...)]")]
		public virtual unsafe string? Caption {
			[Register ("getCaption", "()Ljava/lang/String;", "GetGetCaptionHandler")]
			get {
				// Reads caption from Java, releasing the returned local reference after the
				// managed string is built.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getCaption.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setCaption", "(Ljava/lang/String;)V", "GetSetCaption_Ljava_lang_String_Handler")]
			set {
				// Same create, call, delete sequence as the Address setter, scoped by try/finally.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setCaption.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// Caches the callback delegate for an overridden getId. Int signatures use the
		/// _JniMarshal_PP_I shape.
		/// </summary>
		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetId);
			return cb_getId;
		}

		/// <summary>
		/// Ints cross JNI by value, so the result needs no reference handling.
		/// </summary>
		static int n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Id;
		}

		static Delegate GetSetId_IHandler ()
		{
			if (cb_setId_I == null)
				cb_setId_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetId_I);
			return cb_setId_I;
		}

		/// <summary>
		/// Forwards the Java int straight to the managed Id setter. Nothing needs converting or
		/// freeing.
		/// </summary>
		static void n_SetId_I (IntPtr jnienv, IntPtr native__this, int dwId)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Id = dwId;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"getId\", ...)]")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"getId\", ...), Register(\"setId\", ...)]")]
		public virtual unsafe int Id {
			[Register ("getId", "()I", "GetGetIdHandler")]
			get {
				// Primitive int call; unlike the string getters, there is no reference to release.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getId.()I", this, null);
			}

			[Register ("setId", "(I)V", "GetSetId_IHandler")]
			set {
				// A single int slot. The value needs no cleanup, so there is no try/finally.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setId.(I)V", this, __args);
			}
		}
		/// <summary>
		/// Caches the callback delegate for an overridden getIso, in the same shape as the other
		/// string getters.
		/// </summary>
		static Delegate GetGetIsoHandler ()
		{
			if (cb_getIso == null)
				cb_getIso = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetIso);
			return cb_getIso;
		}

		/// <summary>
		/// Returns the managed Iso value to Java as a fresh string reference.
		/// </summary>
		static IntPtr n_GetIso (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.Iso);
		}

		static Delegate GetSetIso_Ljava_lang_String_Handler ()
		{
			if (cb_setIso_Ljava_lang_String_ == null)
				cb_setIso_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetIso_Ljava_lang_String_);
			return cb_setIso_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the Java string without taking ownership, then assigns it to the managed Iso
		/// property.
		/// </summary>
		static void n_SetIso_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_iso)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? iso = JNIEnv.GetString (native_iso, JniHandleOwnership.DoNotTransfer);
			__this.Iso = iso;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"getIso\", ...)]")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"getIso\", ...), Register(\"setIso\", ...)]")]
		public virtual unsafe string? Iso {
			[Register ("getIso", "()Ljava/lang/String;", "GetGetIsoHandler")]
			get {
				// Calls Java getIso; the local reference is consumed by the conversion.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getIso.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setIso", "(Ljava/lang/String;)V", "GetSetIso_Ljava_lang_String_Handler")]
			set {
				// The temporary Java string is deleted in finally after setIso returns or throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setIso.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// Caches the callback delegate for an overridden getLocation. The object return uses the
		/// _JniMarshal_PP_L shape.
		/// </summary>
		static Delegate GetGetLocationHandler ()
		{
			if (cb_getLocation == null)
				cb_getLocation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLocation);
			return cb_getLocation;
		}

		/// <summary>
		/// Hands back a local reference to the Java peer of the managed Position, which JNI then
		/// returns to the caller.
		/// </summary>
		static IntPtr n_GetLocation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Location);
		}

		static Delegate GetSetLocation_Lcom_cyradex_sdk_remoteapi_model_Position_Handler ()
		{
			if (cb_setLocation_Lcom_cyradex_sdk_remoteapi_model_Position_ == null)
				cb_setLocation_Lcom_cyradex_sdk_remoteapi_model_Position_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLocation_Lcom_cyradex_sdk_remoteapi_model_Position_);
			return cb_setLocation_Lcom_cyradex_sdk_remoteapi_model_Position_;
		}

		/// <summary>
		/// Entry point for a Java setLocation call on a managed subclass.
		/// </summary>
		static void n_SetLocation_Lcom_cyradex_sdk_remoteapi_model_Position_ (IntPtr jnienv, IntPtr native__this, IntPtr native_location)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetObject gives the managed wrapper for the incoming Position. DoNotTransfer leaves
			// the reference with the Java caller.
			global::Com.Cyradex.Sdk.Remoteapi.Model.Position? location = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.Position> (native_location, JniHandleOwnership.DoNotTransfer);
			__this.Location = location;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"getLocation\", ...)]")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"getLocation\", ...), Register(\"setLocation\", ...)]")]
		public virtual unsafe global::Com.Cyradex.Sdk.Remoteapi.Model.Position? Location {
			[Register ("getLocation", "()Lcom/cyradex/sdk/remoteapi/model/Position;", "GetGetLocationHandler")]
			get {
				// Wraps the returned Java Position as a managed Position, taking over the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.Position> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getLocation.()Lcom/cyradex/sdk/remoteapi/model/Position;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setLocation", "(Lcom/cyradex/sdk/remoteapi/model/Position;)V", "GetSetLocation_Lcom_cyradex_sdk_remoteapi_model_Position_Handler")]
			set {
				// No new reference is created for the argument, so the finally block has nothing
				// to delete.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is sent as a zero handle, which Java sees as null. Otherwise
					// the existing peer handle of the Position is passed.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setLocation.(Lcom/cyradex/sdk/remoteapi/model/Position;)V", this, __args);
				} finally {
					// Keeps the Position wrapper reachable until the Java call returns, so its
					// handle is not released while it is still in use.
					GC.KeepAlive (value);
				}
			}
		}
		/// <summary>
		/// Caches the callback delegate for an overridden getOffset.
		/// </summary>
		static Delegate GetGetOffsetHandler ()
		{
			if (cb_getOffset == null)
				cb_getOffset = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetOffset);
			return cb_getOffset;
		}

		/// <summary>
		/// Returns the managed Offset value to a Java caller as a plain int.
		/// </summary>
		static int n_GetOffset (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Offset;
		}

		static Delegate GetSetOffset_IHandler ()
		{
			if (cb_setOffset_I == null)
				cb_setOffset_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetOffset_I);
			return cb_setOffset_I;
		}

		/// <summary>
		/// Passes the Java int to the managed Offset setter unchanged.
		/// </summary>
		static void n_SetOffset_I (IntPtr jnienv, IntPtr native__this, int offset)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Offset = offset;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"getOffset\", ...)]")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"getOffset\", ...), Register(\"setOffset\", ...)]")]
		public virtual unsafe int Offset {
			[Register ("getOffset", "()I", "GetGetOffsetHandler")]
			get {
				// Primitive getter that returns the Java int directly.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getOffset.()I", this, null);
			}

			[Register ("setOffset", "(I)V", "GetSetOffset_IHandler")]
			set {
				// One int argument with no reference to free.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setOffset.(I)V", this, __args);
			}
		}
		/// <summary>
		/// Java's boolean getter is named isSearchAddress, so this handler and its callback use the
		/// "is" name while the managed property is SearchAddress.
		/// </summary>
		static Delegate GetIsSearchAddressHandler ()
		{
			if (cb_isSearchAddress == null)
				cb_isSearchAddress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSearchAddress);
			return cb_isSearchAddress;
		}

		/// <summary>
		/// Returns the managed SearchAddress value as the boolean JNI result.
		/// </summary>
		static bool n_IsSearchAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SearchAddress;
		}

		static Delegate GetSetSearchAddress_ZHandler ()
		{
			if (cb_setSearchAddress_Z == null)
				cb_setSearchAddress_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSearchAddress_Z);
			return cb_setSearchAddress_Z;
		}

		/// <summary>
		/// Forwards the Java boolean to the managed SearchAddress setter.
		/// </summary>
		static void n_SetSearchAddress_Z (IntPtr jnienv, IntPtr native__this, bool searchAddress)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SearchAddress = searchAddress;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"isSearchAddress\", ...)]")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"isSearchAddress\", ...), Register(\"setSearchAddress\", ...)]")]
		public virtual unsafe bool SearchAddress {
			[Register ("isSearchAddress", "()Z", "GetIsSearchAddressHandler")]
			get {
				// Boolean call to isSearchAddress, signature ()Z.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isSearchAddress.()Z", this, null);
			}

			[Register ("setSearchAddress", "(Z)V", "GetSetSearchAddress_ZHandler")]
			set {
				// The bool is packed into a single argument slot for setSearchAddress(Z).
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setSearchAddress.(Z)V", this, __args);
			}
		}
		/// <summary>
		/// Caches the callback delegate for an overridden isVisited.
		/// </summary>
		static Delegate GetIsVisitedHandler ()
		{
			if (cb_isVisited == null)
				cb_isVisited = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsVisited);
			return cb_isVisited;
		}

		/// <summary>
		/// Returns the managed Visited value to Java.
		/// </summary>
		static bool n_IsVisited (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Visited;
		}

		static Delegate GetSetVisited_ZHandler ()
		{
			if (cb_setVisited_Z == null)
				cb_setVisited_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetVisited_Z);
			return cb_setVisited_Z;
		}

		/// <summary>
		/// Applies a Java-side setVisited call to the managed property.
		/// </summary>
		static void n_SetVisited_Z (IntPtr jnienv, IntPtr native__this, bool visited)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Visited = visited;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"isVisited\", ...)]")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"isVisited\", ...), Register(\"setVisited\", ...)]")]
		public virtual unsafe bool Visited {
			[Register ("isVisited", "()Z", "GetIsVisitedHandler")]
			get {
				// Calls Java isVisited; the boolean comes back by value.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isVisited.()Z", this, null);
			}

			[Register ("setVisited", "(Z)V", "GetSetVisited_ZHandler")]
			set {
				// One boolean slot for setVisited(Z), with no cleanup needed.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setVisited.(Z)V", this, __args);
			}
		}
		/// <summary>
		/// Point type is exposed as the pair GetPointType/SetPointType rather than as a property,
		/// so the callbacks target those methods.
		/// </summary>
		static Delegate GetGetPointTypeHandler ()
		{
			if (cb_getPointType == null)
				cb_getPointType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPointType);
			return cb_getPointType;
		}

		/// <summary>
		/// Routes a Java getPointType call to the managed GetPointType, including any subclass
		/// override.
		/// </summary>
		static int n_GetPointType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetPointType ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='StopOffPoint']/method[@name='getPointType' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"getPointType\", ...)]")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"getPointType\", ...)]")]
		[Register ("getPointType", "()I", "GetGetPointTypeHandler")]
		public virtual unsafe int GetPointType ()
		{
			// Returns the raw int from Java; this method does not check it against any set of
			// allowed values.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("getPointType.()I", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='StopOffPoint']/method[@name='readBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "The native method is marked by the [Register] attribute")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "The native method is marked by the [Register] attribute")]
		[Register ("readBundle", "(Landroid/os/Bundle;)Lcom/cyradex/sdk/remoteapi/model/StopOffPoint;", "")]
		public static unsafe global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint? ReadBundle (global::Android.OS.Bundle? b)
		{
			// Static call: it goes through StaticMethods, and no instance handle is involved.
			const string __id = "readBundle.(Landroid/os/Bundle;)Lcom/cyradex/sdk/remoteapi/model/StopOffPoint;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast lets the Bundle's Handle be read through Java.Lang.Object. A null
				// Bundle is sent as a zero handle, which Java sees as null.
				__args [0] = new JniArgumentValue ((b == null) ? IntPtr.Zero : ((global::Java.Lang.Object) b).Handle);
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned reference as a StopOffPoint and takes over the local
				// reference. A zero handle from Java gives back null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Bundle wrapper alive until the static call has finished using its
				// handle.
				GC.KeepAlive (b);
			}
		}
		/// <summary>
		/// Caches the callback delegate for an overridden setPointType.
		/// </summary>
		static Delegate GetSetPointType_IHandler ()
		{
			if (cb_setPointType_I == null)
				cb_setPointType_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetPointType_I);
			return cb_setPointType_I;
		}

		/// <summary>
		/// Routes a Java setPointType call to the managed SetPointType.
		/// </summary>
		static void n_SetPointType_I (IntPtr jnienv, IntPtr native__this, int pointType)
		{
			global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetPointType (pointType);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='StopOffPoint']/method[@name='setPointType' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"setPointType\", ...)]")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "Methods are registered with Register Attribute [Register(\"setPointType\", ...)]")]
		[Register ("setPointType", "(I)V", "GetSetPointType_IHandler")]
		public virtual unsafe void SetPointType (int pointType)
		{
			// Sends the int to Java unchanged, with no range check on this side.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (pointType);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setPointType.(I)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='StopOffPoint']/method[@name='writeBundle' and count(parameter)=1 and parameter[1][@type='com.cyradex.sdk.remoteapi.model.StopOffPoint']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
		                 		Justification = "The native method is marked by the [Register] attribute")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
		                 		Justification = "The native method is marked by the [Register] attribute")]
		[Register ("writeBundle", "(Lcom/cyradex/sdk/remoteapi/model/StopOffPoint;)Landroid/os/Bundle;", "")]
		public static unsafe global::Android.OS.Bundle? WriteBundle (global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint? sop)
		{
			// Static counterpart of ReadBundle that turns a StopOffPoint into a Bundle through the
			// Java class.
			const string __id = "writeBundle.(Lcom/cyradex/sdk/remoteapi/model/StopOffPoint;)Landroid/os/Bundle;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null sop is sent as a zero handle, so the Java method receives null.
				__args [0] = new JniArgumentValue ((sop == null) ? IntPtr.Zero : sop.Handle);
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned Bundle reference is taken over by its managed wrapper. A zero
				// handle gives null.
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Holds sop reachable until writeBundle returns, so its Java peer stays valid
				// during the call.
				GC.KeepAlive (sop);
			}
		}

	}
}

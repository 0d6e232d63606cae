/*
 * Exposes the Java classes Rectangle and RoadInfo to C# as wrapper objects, along with RoadInfo's
 * nested RoadClass, which holds int constants. Each wrapper member forwards its call across JNI. A
 * call builds a "name.signature" key, packs any arguments into a stack buffer and dispatches
 * through the class's static _members table, which resolves the Java method and invokes it on the
 * wrapped handle. Calls in the other direction enter through the static n_ methods. When a C#
 * subclass overrides a member, Java reaches that override through a delegate that the handler
 * getter named in the Register attribute creates on first use. Constructors create the Java
 * object, attach its handle to the wrapper and then run the Java constructor. Static helpers
 * convert a RoadInfo to and from an Android Bundle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi.Model {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='Rectangle']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/Rectangle", DoNotGenerateAcw=true)]
	public class Rectangle : global::Java.Lang.Object {
		/// <summary>
		/// Caches the Java-to-C# delegate for getBottom. It stays null until GetGetBottomHandler
		/// first runs, and that same delegate is returned on later requests.
		/// </summary>
		static Delegate? cb_getBottom;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method by the name given in the Register attribute on Bottom. It
		/// is consulted when a C# subclass that overrides Bottom is registered with Java, and it
		/// wraps n_GetBottom in a delegate suitable for the JNI boundary.
		/// </summary>
		static Delegate? GetGetBottomHandler ()
		{
			if (cb_getBottom == null)
				cb_getBottom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBottom);
			return cb_getBottom;
		}

		/// <summary>
		/// Entry point when Java calls getBottom on an object whose managed class overrides Bottom.
		/// JNI supplies jnienv and native__this, and the returned int goes straight back to the
		/// Java caller.
		/// </summary>
		static int n_GetBottom (IntPtr jnienv, IntPtr native__this)
		{
			// Uses DoNotTransfer because native__this belongs to the JNI call frame. The lookup
			// finds the existing managed peer and does not take over or later delete that
			// reference.
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.Rectangle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Bottom;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the bottom edge from the Java object. A C# override of this property is also what
		/// Java reaches through n_GetBottom.
		/// </summary>
		public unsafe virtual int Bottom {
			[Register ("getBottom", "()I", "GetGetBottomHandler")]
			get {
				// The key is the Java method name plus its JNI signature, here no arguments and an
				// int result. It must match the Java declaration exactly, or the method lookup
				// fails at run time.
				const string __id = "getBottom.()I";
		
				// Invokes the method virtually, so an override of getBottom in a Java subclass is
				// honoured. The null argument pointer means the method takes no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Same lazy cache as cb_getBottom, but for getLeft.
		/// </summary>
		static Delegate? cb_getLeft;
#pragma warning disable 0169
		/// <summary>
		/// Builds the getLeft delegate once, on first request, and returns the cached one
		/// afterwards.
		/// </summary>
		static Delegate? GetGetLeftHandler ()
		{
			if (cb_getLeft == null)
				cb_getLeft = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLeft);
			return cb_getLeft;
		}

		/// <summary>
		/// Java-side entry that forwards getLeft to the managed Left, so a C# override is used.
		/// </summary>
		static int n_GetLeft (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.Rectangle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Left;
		}
#pragma warning restore 0169

		/// <summary>
		/// Left edge of the Java rectangle. It is read fresh from Java on every access, and nothing
		/// is cached on the managed side.
		/// </summary>
		public unsafe virtual int Left {
			[Register ("getLeft", "()I", "GetGetLeftHandler")]
			get {
				const string __id = "getLeft.()I";
		
				// Int-returning virtual call with no arguments, keyed by "getLeft.()I".
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate? cb_getRight;
#pragma warning disable 0169
		/// <summary>
		/// Builds the getRight delegate once, on first request.
		/// </summary>
		static Delegate? GetGetRightHandler ()
		{
			if (cb_getRight == null)
				cb_getRight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRight);
			return cb_getRight;
		}

		/// <summary>
		/// Forwards a Java getRight call to the managed Right property.
		/// </summary>
		static int n_GetRight (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.Rectangle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Right;
		}
#pragma warning restore 0169

		/// <summary>
		/// Right edge, fetched from the Java object through getRight on each read.
		/// </summary>
		public unsafe virtual int Right {
			[Register ("getRight", "()I", "GetGetRightHandler")]
			get {
				const string __id = "getRight.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate? cb_getTop;
#pragma warning disable 0169
		/// <summary>
		/// Builds the getTop delegate once, on first request.
		/// </summary>
		static Delegate? GetGetTopHandler ()
		{
			if (cb_getTop == null)
				cb_getTop = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTop);
			return cb_getTop;
		}

		/// <summary>
		/// Forwards a Java getTop call to the managed Top property.
		/// </summary>
		static int n_GetTop (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.Rectangle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Top;
		}
#pragma warning restore 0169

		/// <summary>
		/// Top edge, fetched through getTop on each read. Reading all four edges costs four
		/// separate JNI calls, whereas ToArray returns an int array in one call.
		/// </summary>
		public unsafe virtual int Top {
			[Register ("getTop", "()I", "GetGetTopHandler")]
			get {
				const string __id = "getTop.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Per-class table that binds the Java class path to this managed type. Every instance and
		/// static call in Rectangle resolves its Java method through this table, so the path must
		/// name the same class as the Register attribute on the type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/Rectangle", typeof (Rectangle));

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base class this type's member table, so inherited Java.Lang.Object
			// operations resolve against Rectangle's Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// JNI handle of the Java Rectangle class, taken from _members.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type bound in _members, which is Rectangle itself and not any subclass.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Java class handle for other code in this assembly that needs the raw class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Called by the runtime to wrap a Java Rectangle that already exists. The transfer value
		/// says how the wrapper treats the incoming reference.
		/// </summary>
		protected Rectangle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegate for Java calls to setRectangle that must reach a C# override.
		/// </summary>
		static Delegate? cb_setRectangle_IIII;
#pragma warning disable 0169
		/// <summary>
		/// Builds the setRectangle delegate once, with a signature of two handles plus four ints
		/// and no result.
		/// </summary>
		static Delegate? GetSetRectangle_IIIIHandler ()
		{
			if (cb_setRectangle_IIII == null)
				cb_setRectangle_IIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int, int>) n_SetRectangle_IIII);
			return cb_setRectangle_IIII;
		}

		/// <summary>
		/// The four ints arrive in Java parameter order (left, top, right, bottom) and are passed
		/// on unchanged to the managed SetRectangle.
		/// </summary>
		static void n_SetRectangle_IIII (IntPtr jnienv, IntPtr native__this, int left, int top, int right, int bottom)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.Rectangle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetRectangle (left, top, right, bottom);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for Java calls to toArray that must reach a C# override.
		/// </summary>
		static Delegate? cb_toArray;
#pragma warning disable 0169
		static Delegate? GetToArrayHandler ()
		{
			if (cb_toArray == null)
				cb_toArray = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToArray);
			return cb_toArray;
		}

		/// <summary>
		/// Returns an IntPtr, not int[], because Java expects a handle to a Java array.
		/// </summary>
		static IntPtr n_ToArray (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.Rectangle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the managed int[] returned by ToArray into a new Java int array, and returns
			// that array's local reference to the Java caller.
			return JNIEnv.NewArray (__this.ToArray ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='Rectangle']/constructor[@name='Rectangle' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Rectangle () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when Java created the object itself and is now building its
			// managed peer. Returning here avoids creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object from this.GetType(), so a C# subclass gets an instance
				// of its own Java class rather than a plain Rectangle.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// Binds the new object to this wrapper before the Java constructor runs, so a call
				// back into managed code during construction can find its peer. TransferLocalRef
				// gives up the local reference in exchange for the wrapper's own.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor on the object that is now bound to this
				// wrapper.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='Rectangle']/constructor[@name='Rectangle' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register (".ctor", "(IIII)V", "")]
		public unsafe Rectangle (int left, int top, int right, int bottom) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when Java already made the object and is only attaching this managed
			// peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Fills the arguments in the order of the (IIII)V signature, in a buffer that
				// lives on the stack only for this call. For example, new Rectangle(10, 20, 110,
				// 220) puts left 10, top 20, right 110 and bottom 220 into slots 0 to 3.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (left);
				__args [1] = new JniArgumentValue (top);
				__args [2] = new JniArgumentValue (right);
				__args [3] = new JniArgumentValue (bottom);
				// Passes the same argument buffer to start and finish creation, so the Java
				// constructor receives the four edges.
				var __r = _members.InstanceMethods.StartCreateInstance ("(IIII)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(IIII)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='Rectangle']/method[@name='setRectangle' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("setRectangle", "(IIII)V", "GetSetRectangle_IIIIHandler")]
		public unsafe virtual void SetRectangle (int left, int top, int right, int bottom)
		{
			// Key for the Java setter that takes four ints and returns nothing.
			const string __id = "setRectangle.(IIII)V";
			// Argument order must follow the Java parameter order. Swapping two slots would
			// silently exchange the edges, because all four are ints.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (left);
			__args [1] = new JniArgumentValue (top);
			__args [2] = new JniArgumentValue (right);
			__args [3] = new JniArgumentValue (bottom);
			// Virtual call, so an override of setRectangle in a Java subclass runs. There is no
			// result to convert.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='Rectangle']/method[@name='toArray' and count(parameter)=0]"
		[Register ("toArray", "()[I", "GetToArrayHandler")]
		public unsafe virtual int[] ToArray ()
		{
			// Key for a Java method that takes nothing and returns an int array.
			const string __id = "toArray.()[I";
		
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// GetArray copies the Java int[] into a new managed int[], and TransferLocalRef then
			// frees the local reference returned by the call.
			return (int[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (int))!;
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/RoadInfo", DoNotGenerateAcw=true)]
	public class RoadInfo : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/class[@name='RoadInfo$RoadClass']"
		[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/RoadInfo$RoadClass", DoNotGenerateAcw=true)]
		public class RoadClass : global::Java.Lang.Object {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/class[@name='RoadInfo$RoadClass']/field[@name='RC0']"
			[Register ("RC0")]
			public const int Rc0 = (int) 0;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/class[@name='RoadInfo$RoadClass']/field[@name='RC1']"
			[Register ("RC1")]
			public const int Rc1 = (int) 1;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/class[@name='RoadInfo$RoadClass']/field[@name='RC2']"
			[Register ("RC2")]
			public const int Rc2 = (int) 2;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/class[@name='RoadInfo$RoadClass']/field[@name='RC3']"
			[Register ("RC3")]
			public const int Rc3 = (int) 3;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/class[@name='RoadInfo$RoadClass']/field[@name='RC4']"
			[Register ("RC4")]
			public const int Rc4 = (int) 4;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/class[@name='RoadInfo$RoadClass']/field[@name='RC5']"
			[Register ("RC5")]
			public const int Rc5 = (int) 5;

			/// <summary>
			/// Member table for the nested Java class RoadInfo$RoadClass. The dollar sign is how
			/// JNI names a nested class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/RoadInfo$RoadClass", typeof (RoadInfo.RoadClass));

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Lets the base class resolve inherited calls against the nested class's member
				// table.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// JNI handle of the nested Java class.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// Managed type bound in this nested class's member table.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Raw handle of the nested Java class, for use within this assembly.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Wraps an existing Java RoadClass handle. Its constants are C# consts, so callers use
			/// their values without needing an instance.
			/// </summary>
			protected RoadClass (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/class[@name='RoadInfo$RoadClass']/constructor[@name='RoadInfo.RoadClass' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe RoadClass () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Avoids a second Java object when Java created this instance first.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Creates the Java object from this.GetType(), so a C# subclass gets its own
					// Java class. Constants declared as const are compiled into callers, so
					// changing one requires rebuilding every caller.
					var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				} finally {
				}
			}
			
		}

		/// <summary>
		/// Cached delegate for Java calls to isCongestionCharge that must reach a C# override.
		/// </summary>
		static Delegate? cb_isCongestionCharge;
#pragma warning disable 0169
		static Delegate? GetIsCongestionChargeHandler ()
		{
			if (cb_isCongestionCharge == null)
				cb_isCongestionCharge = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCongestionCharge);
			return cb_isCongestionCharge;
		}

		/// <summary>
		/// Returns the managed override's bool directly, and JNI hands it to the Java caller as a
		/// boolean.
		/// </summary>
		static bool n_IsCongestionCharge (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsCongestionCharge;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='isCongestionCharge' and count(parameter)=0]"
		public unsafe virtual bool IsCongestionCharge {
			[Register ("isCongestionCharge", "()Z", "GetIsCongestionChargeHandler")]
			get {
				const string __id = "isCongestionCharge.()Z";
		
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached delegate for isFerry, created on first request.
		/// </summary>
		static Delegate? cb_isFerry;
#pragma warning disable 0169
		static Delegate? GetIsFerryHandler ()
		{
			if (cb_isFerry == null)
				cb_isFerry = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFerry);
			return cb_isFerry;
		}

		/// <summary>
		/// Forwards a Java isFerry call to the managed IsFerry property.
		/// </summary>
		static bool n_IsFerry (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsFerry;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='isFerry' and count(parameter)=0]"
		public unsafe virtual bool IsFerry {
			[Register ("isFerry", "()Z", "GetIsFerryHandler")]
			get {
				const string __id = "isFerry.()Z";
		
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached delegate for isPaved, created on first request.
		/// </summary>
		static Delegate? cb_isPaved;
#pragma warning disable 0169
		static Delegate? GetIsPavedHandler ()
		{
			if (cb_isPaved == null)
				cb_isPaved = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPaved);
			return cb_isPaved;
		}

		/// <summary>
		/// Forwards a Java isPaved call to the managed IsPaved property.
		/// </summary>
		static bool n_IsPaved (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsPaved;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='isPaved' and count(parameter)=0]"
		public unsafe virtual bool IsPaved {
			[Register ("isPaved", "()Z", "GetIsPavedHandler")]
			get {
				const string __id = "isPaved.()Z";
		
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached delegate for isProhibited, created on first request.
		/// </summary>
		static Delegate? cb_isProhibited;
#pragma warning disable 0169
		static Delegate? GetIsProhibitedHandler ()
		{
			if (cb_isProhibited == null)
				cb_isProhibited = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsProhibited);
			return cb_isProhibited;
		}

		/// <summary>
		/// Forwards a Java isProhibited call to the managed IsProhibited property.
		/// </summary>
		static bool n_IsProhibited (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsProhibited;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='isProhibited' and count(parameter)=0]"
		public unsafe virtual bool IsProhibited {
			[Register ("isProhibited", "()Z", "GetIsProhibitedHandler")]
			get {
				const string __id = "isProhibited.()Z";
		
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached delegate for isTollRoad, created on first request.
		/// </summary>
		static Delegate? cb_isTollRoad;
#pragma warning disable 0169
		static Delegate? GetIsTollRoadHandler ()
		{
			if (cb_isTollRoad == null)
				cb_isTollRoad = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTollRoad);
			return cb_isTollRoad;
		}

		/// <summary>
		/// Forwards a Java isTollRoad call to the managed IsTollRoad property.
		/// </summary>
		static bool n_IsTollRoad (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsTollRoad;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='isTollRoad' and count(parameter)=0]"
		public unsafe virtual bool IsTollRoad {
			[Register ("isTollRoad", "()Z", "GetIsTollRoadHandler")]
			get {
				const string __id = "isTollRoad.()Z";
		
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached delegate for isTunnel, created on first request.
		/// </summary>
		static Delegate? cb_isTunnel;
#pragma warning disable 0169
		static Delegate? GetIsTunnelHandler ()
		{
			if (cb_isTunnel == null)
				cb_isTunnel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTunnel);
			return cb_isTunnel;
		}

		/// <summary>
		/// Forwards a Java isTunnel call to the managed IsTunnel property.
		/// </summary>
		static bool n_IsTunnel (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsTunnel;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='isTunnel' and count(parameter)=0]"
		public unsafe virtual bool IsTunnel {
			[Register ("isTunnel", "()Z", "GetIsTunnelHandler")]
			get {
				const string __id = "isTunnel.()Z";
		
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached delegate for isUrban, created on first request.
		/// </summary>
		static Delegate? cb_isUrban;
#pragma warning disable 0169
		static Delegate? GetIsUrbanHandler ()
		{
			if (cb_isUrban == null)
				cb_isUrban = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUrban);
			return cb_isUrban;
		}

		/// <summary>
		/// Forwards a Java isUrban call to the managed IsUrban property.
		/// </summary>
		static bool n_IsUrban (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsUrban;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='isUrban' and count(parameter)=0]"
		public unsafe virtual bool IsUrban {
			[Register ("isUrban", "()Z", "GetIsUrbanHandler")]
			get {
				const string __id = "isUrban.()Z";
		
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached delegate for getIsoCode, created on first request.
		/// </summary>
		static Delegate? cb_getIsoCode;
#pragma warning disable 0169
		static Delegate? GetGetIsoCodeHandler ()
		{
			if (cb_getIsoCode == null)
				cb_getIsoCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIsoCode);
			return cb_getIsoCode;
		}

		static IntPtr n_GetIsoCode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString makes a Java string from the override's result, and its local reference is
			// returned to the Java caller.
			return JNIEnv.NewString (__this.IsoCode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='getIsoCode' and count(parameter)=0]"
		public unsafe virtual string? IsoCode {
			[Register ("getIsoCode", "()Ljava/lang/String;", "GetGetIsoCodeHandler")]
			get {
				const string __id = "getIsoCode.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString converts the returned Java string to a managed one and frees the local
				// reference. A null Java result becomes null, which is why the property is
				// string?.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getOpenLRString, created on first request.
		/// </summary>
		static Delegate? cb_getOpenLRString;
#pragma warning disable 0169
		static Delegate? GetGetOpenLRStringHandler ()
		{
			if (cb_getOpenLRString == null)
				cb_getOpenLRString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOpenLRString);
			return cb_getOpenLRString;
		}

		static IntPtr n_GetOpenLRString (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed override's string into a Java string for the Java caller.
			return JNIEnv.NewString (__this.OpenLRString);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='getOpenLRString' and count(parameter)=0]"
		public unsafe virtual string? OpenLRString {
			[Register ("getOpenLRString", "()Ljava/lang/String;", "GetGetOpenLRStringHandler")]
			get {
				const string __id = "getOpenLRString.()Ljava/lang/String;";
		
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the Java result and releases its local reference in one step.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getRoadOffset, created on first request.
		/// </summary>
		static Delegate? cb_getRoadOffset;
#pragma warning disable 0169
		static Delegate? GetGetRoadOffsetHandler ()
		{
			if (cb_getRoadOffset == null)
				cb_getRoadOffset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRoadOffset);
			return cb_getRoadOffset;
		}

		static int n_GetRoadOffset (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed override's int straight to Java.
			return __this.RoadOffset;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='getRoadOffset' and count(parameter)=0]"
		public unsafe virtual int RoadOffset {
			[Register ("getRoadOffset", "()I", "GetGetRoadOffsetHandler")]
			get {
				const string __id = "getRoadOffset.()I";
		
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='readBundle' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("readBundle", "(Landroid/os/Bundle;)Lcom/cyradex/sdk/remoteapi/model/RoadInfo;", "")]
		public static unsafe global::Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo? ReadBundle (global::Android.OS.Bundle? b)
		{
			// Static call, so no instance is needed. A null bundle is passed to Java as a null
			// handle.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (b == null ? IntPtr.Zero : ((global::Java.Lang.Object) b).Handle);
				// Invokes the static Java readBundle method on the RoadInfo class through the
				// class's member table.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("readBundle.(Landroid/os/Bundle;)Lcom/cyradex/sdk/remoteapi/model/RoadInfo;", __args);
				// Wraps the returned Java object as a RoadInfo and frees the local reference. A
				// null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the bundle wrapper reachable until the Java call has returned, so its
				// handle stays valid for the whole call.
				GC.KeepAlive (b);
			}
		}

		/// <summary>
		/// Cached delegate for roadClass, created on first request.
		/// </summary>
		static Delegate? cb_roadClass;
#pragma warning disable 0169
		static Delegate? GetInvokeRoadClassHandler ()
		{
			if (cb_roadClass == null)
				cb_roadClass = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_InvokeRoadClass);
			return cb_roadClass;
		}

		/// <summary>
		/// Routes a Java roadClass call to InvokeRoadClass, which is a method here rather than a
		/// property.
		/// </summary>
		static int n_InvokeRoadClass (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.InvokeRoadClass ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='roadClass' and count(parameter)=0]"
		[Register ("roadClass", "()I", "GetInvokeRoadClassHandler")]
		public unsafe virtual int InvokeRoadClass ()
		{
			const string __id = "roadClass.()I";
	
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		static Delegate? cb_speedCategory;
#pragma warning disable 0169
		static Delegate? GetSpeedCategoryHandler ()
		{
			if (cb_speedCategory == null)
				cb_speedCategory = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, sbyte>) n_SpeedCategory);
			return cb_speedCategory;
		}

		/// <summary>
		/// Java byte is signed, so the value crosses as sbyte.
		/// </summary>
		static sbyte n_SpeedCategory (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SpeedCategory ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='speedCategory' and count(parameter)=0]"
		[Register ("speedCategory", "()B", "GetSpeedCategoryHandler")]
		public unsafe virtual sbyte SpeedCategory ()
		{
			const string __id = "speedCategory.()B";
	
			var __rm = _members.InstanceMethods.InvokeVirtualSByteMethod (__id, this, null);
			return __rm;
		}

		static Delegate? cb_speedRestriction;
#pragma warning disable 0169
		static Delegate? GetSpeedRestrictionHandler ()
		{
			if (cb_speedRestriction == null)
				cb_speedRestriction = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_SpeedRestriction);
			return cb_speedRestriction;
		}

		/// <summary>
		/// Forwards a Java speedRestriction call to the managed SpeedRestriction method.
		/// </summary>
		static int n_SpeedRestriction (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SpeedRestriction ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='speedRestriction' and count(parameter)=0]"
		[Register ("speedRestriction", "()I", "GetSpeedRestrictionHandler")]
		public unsafe virtual int SpeedRestriction ()
		{
			const string __id = "speedRestriction.()I";
	
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/method[@name='writeBundle' and count(parameter)=1 and parameter[1][@type='com.cyradex.sdk.remoteapi.model.RoadInfo']]"
		[Register ("writeBundle", "(Lcom/cyradex/sdk/remoteapi/model/RoadInfo;)Landroid/os/Bundle;", "")]
		public static unsafe global::Android.OS.Bundle? WriteBundle (global::Com.Cyradex.Sdk.Remoteapi.Model.RoadInfo? info)
		{
			// Static call, so info may be null, in which case a null handle is passed to Java.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (info == null ? IntPtr.Zero : ((global::Java.Lang.Object) info).Handle);
				// Invokes the static Java writeBundle method and gets back a Bundle reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("writeBundle.(Lcom/cyradex/sdk/remoteapi/model/RoadInfo;)Landroid/os/Bundle;", __args);
				// Wraps the returned Java Bundle and frees the local reference. A null Java result
				// gives null.
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps info reachable until Java has finished reading it.
				GC.KeepAlive (info);
			}
		}
		
		/// <summary>
		/// Member table binding the Java class path for RoadInfo to this managed type. It is used
		/// for every instance call, and also for the static readBundle and writeBundle calls.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/RoadInfo", typeof (RoadInfo));

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base class RoadInfo's member table.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// JNI handle of the Java RoadInfo class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type bound in RoadInfo's member table.
			get { return _members.ManagedPeerType; }
		}

		internal static IntPtr class_ref {
			get {
				// Raw handle of the Java RoadInfo class, for use within this assembly.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Called by the runtime to wrap an existing Java RoadInfo. ReadBundle obtains its results
		/// through GetObject.
		/// </summary>
		protected RoadInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/constructor[@name='RoadInfo' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe RoadInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when Java created the object first and is only attaching this peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object from this.GetType(), binds its handle to this wrapper,
				// and then runs the no-argument Java constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/constructor[@name='RoadInfo' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register (".ctor", "(IILjava/lang/String;)V", "")]
		public unsafe RoadInfo (int roadOffset, int roadFlags, string? isoCode) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The Java string is created before the try, so the finally block deletes it whether
			// construction completes or throws.
			IntPtr native_isoCode = JNIEnv.NewString (isoCode);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Arguments follow the (IILjava/lang/String;)V order: roadOffset, roadFlags, then
				// the Java string handle.
				__args [0] = new JniArgumentValue (roadOffset);
				__args [1] = new JniArgumentValue (roadFlags);
				__args [2] = new JniArgumentValue (native_isoCode);
				var __r = _members.InstanceMethods.StartCreateInstance ("(IILjava/lang/String;)V", this.GetType (), __args);
				// Binds the handle before the Java constructor runs, so a managed callback during
				// construction finds this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(IILjava/lang/String;)V", this, __args);
			} finally {
				// Frees this constructor's local reference to the string. The Java object holds
				// its own reference if it keeps the string.
				JNIEnv.DeleteLocalRef (native_isoCode);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='RoadInfo']/constructor[@name='RoadInfo' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register (".ctor", "(IILjava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe RoadInfo (int roadOffset, int roadFlags, string? isoCode, string? openLRString) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Creates both Java strings before the try, so the finally block frees both.
			IntPtr native_isoCode = JNIEnv.NewString (isoCode);
			IntPtr native_openLRString = JNIEnv.NewString (openLRString);
			try {
				// Four slots in signature order: two ints, then the isoCode and openLRString
				// handles.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (roadOffset);
				__args [1] = new JniArgumentValue (roadFlags);
				__args [2] = new JniArgumentValue (native_isoCode);
				__args [3] = new JniArgumentValue (native_openLRString);
				// Uses this.GetType(), so a subclass gets its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(IILjava/lang/String;Ljava/lang/String;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(IILjava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Deletes each local string reference after construction, whether it succeeded or
				// failed.
				JNIEnv.DeleteLocalRef (native_isoCode);
				JNIEnv.DeleteLocalRef (native_openLRString);
			}
		}
	}
}

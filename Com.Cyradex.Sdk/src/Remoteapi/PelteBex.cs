/*
 * Exposes static Java methods of the Java classes ApiDialog and ApiItinerary to managed code
 * through JNI, plus a nested DialogId type with three int constants. Each wrapper converts its
 * managed arguments to JNI values, turning strings and lists into temporary local references, and
 * packs them into a stack array. It then calls the Java method through the class's static _members
 * table, using a key made of the method name and its JNI descriptor. Local references are released
 * in finally blocks, and results come back as .NET strings, lists, ints or bools. Each class's
 * handle and type properties read from that same _members instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using Java.Interop;

using JniPeerMembers = Java.Interop.JniPeerMembers;
using JniNativeMethodRegistrationArguments = Java.Interop.JniNativeMethodRegistrationArguments;
using LogCategories = Android.Runtime.LogCategories;

namespace Com.Cyradex.Sdk.Remoteapi
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiDialog']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/ApiDialog", DoNotGenerateAcw=true)]
	public class ApiDialog : global::Java.Lang.Object {

		/// <summary>
		/// Hides the base class_ref with the JNI class handle of
		/// com/cyradex/sdk/remoteapi/ApiDialog, which is read from _members rather than stored
		/// separately.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's own _members makes members looked up through the base
		/// Java.Lang.Object resolve against ApiDialog's Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType both come from _members, so the Java class handle and
		/// the managed type they report always describe the same registered pair.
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
		/// Binds a peer to an existing Java object, and transfer decides whether the peer takes
		/// over the given reference. No public constructor is declared, so managed code cannot
		/// create an ApiDialog itself.
		/// </summary>
		protected ApiDialog (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiDialog']/method[@name='closeDialogs' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("closeDialogs", "(I)V", "")]
		public unsafe static void CloseDialogs (int maxTime)
		{
			// The key pairs the Java method name with its JNI descriptor. (I)V means one int
			// argument and a void return, and it must match the Java method exactly or the lookup
			// in _members fails at call time.
			const string __id = "closeDialogs.(I)V";
			// The argument array lives on the stack, so each call makes no heap allocation. Its
			// length must equal the number of parameters in the descriptor.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			// This is a static call, so no Java instance is needed, only the class bound in
			// _members.
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiDialog']/method[@name='flashMessage' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("flashMessage", "(Ljava/lang/String;I)V", "")]
		public unsafe static void FlashMessage (string message, int maxTime)
		{
			const string __id = "flashMessage.(Ljava/lang/String;I)V";
			// The managed string becomes a new JNI local reference that the Java method reads. It
			// is created before the try, so the finally block only deletes a reference that
			// exists.
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_message);
				__args [1] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Deleting the local reference in finally frees its slot in the thread's limited
				// local reference table even when the Java call throws. This matters when the
				// method is called many times from a thread that never returns to Java.
				JNIEnv.DeleteLocalRef (native_message);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiDialog']/method[@name='showDialog' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("showDialog", "(II)V", "")]
		public unsafe static void ShowDialog (int dialogId, int maxTime)
		{
			const string __id = "showDialog.(II)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (dialogId);
			__args [1] = new JniArgumentValue (maxTime);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiDialog']/method[@name='showMessage' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='boolean'] and parameter[4][@type='int']]"
		[Register ("showMessage", "(Ljava/lang/String;IZI)I", "")]
		public unsafe static int ShowMessage (string message, int buttons, bool waitForFeedback, int maxTime)
		{
			const string __id = "showMessage.(Ljava/lang/String;IZI)I";
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_message);
				__args [1] = new JniArgumentValue (buttons);
				__args [2] = new JniArgumentValue (waitForFeedback);
				__args [3] = new JniArgumentValue (maxTime);
				// The int comes straight from the Java method. Returning inside the try still runs
				// the finally that frees the message reference.
				return _members.StaticMethods.InvokeInt32Method (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_message);
			}
		}

		/// <summary>
		/// One shared binding to the Java class, read by every class_ref, threshold property and
		/// static call above. Its class name must match the Register attribute on ApiDialog.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/ApiDialog", typeof (ApiDialog));

		/// <summary>
		/// Bound to the Java inner class ApiDialog$DialogId. Its constants 100, 200 and 300 are C#
		/// consts, so reading them makes no JNI call.
		/// </summary>
		[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/ApiDialog$DialogId", DoNotGenerateAcw=true)]
		public class DialogId : global::Java.Lang.Object {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiDialog']/class[@name='DialogId']/field[@name='DLG_NAVIGATE_TO']"
			[Register ("DLG_NAVIGATE_TO")]
			public const int DlgNavigateTo = (int) 100;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiDialog']/class[@name='DialogId']/field[@name='DLG_ROUTE']"
			[Register ("DLG_ROUTE")]
			public const int DlgRoute = (int) 200;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiDialog']/class[@name='DialogId']/field[@name='DLG_SEARCH']"
			[Register ("DLG_SEARCH")]
			public const int DlgSearch = (int) 300;

			/// <summary>
			/// Same lookup as the outer class_ref, but through DialogId's own _members, so it
			/// yields the inner class's handle.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points base-class member lookups at DialogId's Java class rather than the outer
			/// class.
			/// </summary>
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
			/// Binds a managed peer to an existing DialogId Java object without creating a new one.
			/// </summary>
			protected DialogId (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiDialog']/class[@name='DialogId']/constructor[@name='ApiDialog.DialogId' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe DialogId () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle already set at this point means a Java object is bound to this peer, so
				// a second one is not created.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// ()V selects the Java constructor that takes no arguments.
				const string __id = "()V";
				// GetType() is passed so the new Java object is created for this peer's actual
				// runtime type, which may be a subclass.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				// SetHandle ties the peer to the returned reference and takes over the local
				// reference, so nothing here deletes it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);

				// FinishCreateInstance completes the construction begun by StartCreateInstance. It
				// runs after SetHandle so that it works on the bound peer.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			/// <summary>
			/// DialogId has its own _members, keyed by the $-qualified Java name of the inner
			/// class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/ApiDialog$DialogId", typeof (DialogId));
		}
	}
}

namespace Com.Cyradex.Sdk.Remoteapi
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiItinerary']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/ApiItinerary", DoNotGenerateAcw=true)]
	public class ApiItinerary : global::Java.Lang.Object {

		/// <summary>
		/// Returns the JNI class handle of ApiItinerary, resolved through this class's _members.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Directs base-class member lookups to ApiItinerary's Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle and managed type both come from _members, so they stay paired.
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
		/// Binds to an existing Java object. No public constructor exists, so all use goes through
		/// the static methods below.
		/// </summary>
		protected ApiItinerary (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiItinerary']/method[@name='addEntryToItinerary' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.cyradex.sdk.remoteapi.model.StopOffPoint'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("addEntryToItinerary", "(Ljava/lang/String;Lcom/cyradex/sdk/remoteapi/model/StopOffPoint;II)V", "")]
		public unsafe static void AddEntryToItinerary (string itineraryName, global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint stopOffPoint, int index, int maxTime)
		{
			// The descriptor takes a string, a StopOffPoint object and two ints, and returns void.
			const string __id = "addEntryToItinerary.(Ljava/lang/String;Lcom/cyradex/sdk/remoteapi/model/StopOffPoint;II)V";
			IntPtr native_itineraryName = JNIEnv.NewString (itineraryName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_itineraryName);
				// A null stopOffPoint is passed to Java as IntPtr.Zero. Otherwise the peer's
				// existing handle is passed without creating a new reference, which is why only
				// the string is deleted below.
				__args [1] = new JniArgumentValue ((global::System.Object) stopOffPoint == null ? IntPtr.Zero : ((global::Java.Lang.Object) stopOffPoint).Handle);
				__args [2] = new JniArgumentValue (index);
				__args [3] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_itineraryName);
				// Keeps the stopOffPoint peer reachable until the Java call returns, so a
				// collection during the call cannot finalize it and release the handle Java is
				// reading.
				GC.KeepAlive (stopOffPoint);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiItinerary']/method[@name='addItinerary' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register ("addItinerary", "(Ljava/lang/String;Ljava/lang/String;I)V", "")]
		public unsafe static void AddItinerary (string itineraryJson, string itineraryName, int maxTime)
		{
			// This overload takes the itinerary as a JSON string. Its descriptor differs from the
			// list overload below only in the first parameter, and that difference is what binds
			// each overload to its matching Java method.
			const string __id = "addItinerary.(Ljava/lang/String;Ljava/lang/String;I)V";
			IntPtr native_itineraryJson = JNIEnv.NewString (itineraryJson);
			IntPtr native_itineraryName = JNIEnv.NewString (itineraryName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_itineraryJson);
				__args [1] = new JniArgumentValue (native_itineraryName);
				__args [2] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Both strings were created as local references, so both are released whether or
				// not the call succeeded.
				JNIEnv.DeleteLocalRef (native_itineraryJson);
				JNIEnv.DeleteLocalRef (native_itineraryName);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiItinerary']/method[@name='addItinerary' and count(parameter)=3 and parameter[1][@type='java.util.ArrayList'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register ("addItinerary", "(Ljava/util/ArrayList;Ljava/lang/String;I)V", "")]
		public unsafe static void AddItinerary (global::System.Collections.Generic.IList<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> pointArr, string itineraryName, int maxTime)
		{
			const string __id = "addItinerary.(Ljava/util/ArrayList;Ljava/lang/String;I)V";
			// The managed list becomes a local JNI reference to a Java list of the points,
			// matching the java.util.ArrayList parameter. For example, a list of two points
			// reaches Java as one list argument, not as two separate arguments.
			IntPtr native_pointArr = global::Android.Runtime.JavaList<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint>.ToLocalJniHandle (pointArr);
			IntPtr native_itineraryName = JNIEnv.NewString (itineraryName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_pointArr);
				__args [1] = new JniArgumentValue (native_itineraryName);
				__args [2] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// The list reference is deleted in the same way as the string reference.
				JNIEnv.DeleteLocalRef (native_pointArr);
				JNIEnv.DeleteLocalRef (native_itineraryName);
				// Keeps pointArr reachable until the Java call has finished reading the list built
				// from it.
				GC.KeepAlive (pointArr);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiItinerary']/method[@name='calculateRoute' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("calculateRoute", "(Ljava/lang/String;I)Ljava/lang/String;", "")]
		public unsafe static string CalculateRoute (string route, int maxTime)
		{
			// The descriptor ends in Ljava/lang/String;, so the result is read as an object
			// reference and not as a primitive.
			const string __id = "calculateRoute.(Ljava/lang/String;I)Ljava/lang/String;";
			IntPtr native_route = JNIEnv.NewString (route);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_route);
				__args [1] = new JniArgumentValue (maxTime);
				// InvokeObjectMethod returns a local reference to the Java string result.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetString copies the Java string into a .NET string and, because of
				// TransferLocalRef, deletes that local reference. This leaves only the route
				// argument for the finally block to free.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_route);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiItinerary']/method[@name='deleteEntryInItinerary' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("deleteEntryInItinerary", "(Ljava/lang/String;II)V", "")]
		public unsafe static void DeleteEntryInItinerary (string itineraryName, int index, int maxTime)
		{
			// index and maxTime go to Java as plain ints. Only the itinerary name needs a
			// reference that must be freed.
			const string __id = "deleteEntryInItinerary.(Ljava/lang/String;II)V";
			IntPtr native_itineraryName = JNIEnv.NewString (itineraryName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_itineraryName);
				__args [1] = new JniArgumentValue (index);
				__args [2] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_itineraryName);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiItinerary']/method[@name='deleteItinerary' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("deleteItinerary", "(Ljava/lang/String;I)V", "")]
		public unsafe static void DeleteItinerary (string itineraryName, int maxTime)
		{
			const string __id = "deleteItinerary.(Ljava/lang/String;I)V";
			IntPtr native_itineraryName = JNIEnv.NewString (itineraryName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_itineraryName);
				__args [1] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_itineraryName);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiItinerary']/method[@name='getItineraryList' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("getItineraryList", "(Ljava/lang/String;I)Ljava/util/ArrayList;", "")]
		public unsafe static global::System.Collections.Generic.IList<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint> GetItineraryList (string itineraryName, int maxTime)
		{
			// The result is declared as java.util.ArrayList, which is read back as a list of
			// StopOffPoint.
			const string __id = "getItineraryList.(Ljava/lang/String;I)Ljava/util/ArrayList;";
			IntPtr native_itineraryName = JNIEnv.NewString (itineraryName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_itineraryName);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// FromJniHandle wraps the returned Java list as a managed IList of StopOffPoint
				// and takes ownership of the local reference it was given.
				return global::Android.Runtime.JavaList<global::Com.Cyradex.Sdk.Remoteapi.Model.StopOffPoint>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_itineraryName);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiItinerary']/method[@name='optimizeRoute' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("optimizeRoute", "(I)Z", "")]
		public unsafe static bool OptimizeRoute (int maxTime)
		{
			// Takes only an int, so no references are created or freed.
			const string __id = "optimizeRoute.(I)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			// The Java boolean result is returned directly as a bool.
			return _members.StaticMethods.InvokeBooleanMethod (__id, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiItinerary']/method[@name='setRoute' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("setRoute", "(Ljava/lang/String;II)V", "")]
		public unsafe static void SetRoute (string itineraryName, int flags, int maxTime)
		{
			const string __id = "setRoute.(Ljava/lang/String;II)V";
			IntPtr native_itineraryName = JNIEnv.NewString (itineraryName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_itineraryName);
				// flags is passed through unchanged as a JNI int; nothing in this code gives its
				// bits any meaning.
				__args [1] = new JniArgumentValue (flags);
				__args [2] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_itineraryName);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiItinerary']/method[@name='skipNextWaypoint' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("skipNextWaypoint", "(I)V", "")]
		public unsafe static void SkipNextWaypoint (int maxTime)
		{
			// Same shape as CloseDialogs: one int argument, a void return, and no references to
			// release.
			const string __id = "skipNextWaypoint.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

		/// <summary>
		/// The shared binding for ApiItinerary. It is used by every static call and property in the
		/// class, and its name must match the class's Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/ApiItinerary", typeof (ApiItinerary));
	}
}

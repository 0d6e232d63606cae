/*
 * Forwards map commands from C# to static Java methods through JNI, and none of these methods
 * return a value. Each wrapper packs its arguments into a stack array and calls the method by its
 * name-and-signature key through the shared _members table. It then releases what it created:
 * string arguments become JNI local references deleted in finally, and object arguments are kept
 * alive until the call returns. Every method takes a trailing int maxTime, which is passed to Java
 * unchanged.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi {
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/ApiMaps", DoNotGenerateAcw=true)]
	public class ApiMaps : global::Java.Lang.Object {
		/// <summary>
		/// Resolves the Java class and its static methods; the class path must match the Java class
		/// exactly, or no wrapper can find its target.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/ApiMaps", typeof (ApiMaps));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {return _members;}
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
		/// The runtime uses this to wrap an existing Java instance of this class; transfer sets how
		/// that reference is owned.
		/// </summary>
		protected ApiMaps (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("loadGeoFile", "(Ljava/lang/String;Ljava/lang/String;I)V", "")]
		public static unsafe void LoadGeoFile (string? name, string? json, int maxTime)
		{
			// Each string becomes its own local reference, and the finally block deletes both
			// whether or not Java throws.
			IntPtr native_name = JNIEnv.NewString (name);
			IntPtr native_json = JNIEnv.NewString (json);
			const string __id = "loadGeoFile.(Ljava/lang/String;Ljava/lang/String;I)V";
			try {
				// The array length must equal the number of parameters in the signature above,
				// which is three here.
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_name);
				__args [1] = new JniArgumentValue (native_json);
				__args [2] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
				JNIEnv.DeleteLocalRef (native_json);
			}
		}

		[global::Android.Runtime.Register ("showCoordinatesOnMap", "(Lcom/cyradex/sdk/remoteapi/model/Position;II)V", "")]
		public static unsafe void ShowCoordinatesOnMap (global::Com.Cyradex.Sdk.Remoteapi.Model.Position? location, int zoom, int maxTime)
		{
			const string __id = "showCoordinatesOnMap.(Lcom/cyradex/sdk/remoteapi/model/Position;II)V";
			try {
				var __args = stackalloc JniArgumentValue [3];
				// A null location is sent as Java null, while zoom and maxTime go through
				// unchanged as Java ints.
				__args [0] = new JniArgumentValue ((location == null) ? IntPtr.Zero : ((global::Java.Lang.Object) location).Handle);
				__args [1] = new JniArgumentValue (zoom);
				__args [2] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Keeps location from being collected until the Java call returns, since only its
				// raw handle is passed.
				GC.KeepAlive (location);
			}
		}

		[global::Android.Runtime.Register ("showRectangleOnMap", "(Lcom/cyradex/sdk/remoteapi/model/Rectangle;I)V", "")]
		public static unsafe void ShowRectangleOnMap (global::Com.Cyradex.Sdk.Remoteapi.Model.Rectangle? rect, int maxTime)
		{
			const string __id = "showRectangleOnMap.(Lcom/cyradex/sdk/remoteapi/model/Rectangle;I)V";
			try {
				var __args = stackalloc JniArgumentValue [2];
				// Same null handling as location: a null rect reaches Java as null.
				__args [0] = new JniArgumentValue ((rect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rect).Handle);
				__args [1] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				GC.KeepAlive (rect);
			}
		}

		[global::Android.Runtime.Register ("switchMap", "(Ljava/lang/String;I)V", "")]
		public static unsafe void SwitchMap (string? loadPath, int maxTime)
		{
			// A null loadPath yields IntPtr.Zero, so Java receives null.
			IntPtr native_loadPath = JNIEnv.NewString (loadPath);
			const string __id = "switchMap.(Ljava/lang/String;I)V";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_loadPath);
				__args [1] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_loadPath);
			}
		}

		[global::Android.Runtime.Register ("unloadGeoFile", "(Ljava/lang/String;I)V", "")]
		public static unsafe void UnloadGeoFile (string? name, int maxTime)
		{
			IntPtr native_name = JNIEnv.NewString (name);
			const string __id = "unloadGeoFile.(Ljava/lang/String;I)V";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_name);
				__args [1] = new JniArgumentValue (maxTime);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[global::Android.Runtime.Register ("unloadGeoFiles", "(I)V", "")]
		public static unsafe void UnloadGeoFiles (int maxTime)
		{
			const string __id = "unloadGeoFiles.(I)V";
			// There is no try/finally here because the only argument is an int, leaving no
			// reference to delete or object to keep alive.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

	}
}

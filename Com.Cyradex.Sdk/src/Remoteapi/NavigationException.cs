/*
 * Managed peer of the Java NavigationException. Because it derives from the GeneralException peer,
 * a catch for GeneralException also catches it, so a catch for NavigationException must come
 * before that one.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='NavigationException']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/NavigationException", DoNotGenerateAcw=true)]
	public class NavigationException : global::Com.Cyradex.Sdk.Remoteapi.Exception.GeneralException {

		/// <summary>
		/// Its own table replaces the base class's, so JNI lookups go to the NavigationException
		/// class rather than to GeneralException.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/NavigationException", typeof (NavigationException));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns this class's handle, not the base exception's.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a navigation failure thrown from Java; Code (from GeneralException) tells why.
		/// </summary>
		protected NavigationException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

/*
 * Managed peer of the Java abstract class OnSearchListener. A static member table keyed by its JNI
 * class name backs the JniPeerMembers, ThresholdClass and ThresholdType overrides, and the handle
 * constructor lets the runtime wrap Java instances that already exist.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi.Callback {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.callback']/class[@name='OnSearchListener']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/callback/OnSearchListener", DoNotGenerateAcw=true)]
	public abstract class OnSearchListener : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/callback/OnSearchListener", typeof (OnSearchListener));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// transfer tells the wrapper whether it takes ownership of the JNI reference it is given.
		/// </summary>
		protected OnSearchListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

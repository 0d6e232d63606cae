/*
 * Managed peer of the Java Position class that exposes its two integer coordinates. GetX and GetY
 * each make a virtual JNI call named by the method name plus its signature, where "()I" means no
 * arguments and an int result. Every call therefore goes into Java, and no value is cached. By the
 * units noted on the getters, GetX returning 1234567 stands for 12.34567 degrees of longitude.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='Position']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/Position", DoNotGenerateAcw=true)]
	public class Position : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/Position", typeof (Position));

		/// <summary>
		/// Hidden from the debugger and from editor completion, because it serves the JNI plumbing
		/// rather than callers.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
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
		/// The runtime uses it to wrap a Position that Java returns.
		/// </summary>
		protected Position (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='Position']/method[@name='getX' and count(parameter)=0]"
		[Register ("getX", "()I", "")]
		public unsafe int GetX ()
		{
			// Longitude in 1/100000 degree.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("getX.()I", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='Position']/method[@name='getY' and count(parameter)=0]"
		[Register ("getY", "()I", "")]
		public unsafe int GetY ()
		{
			// Latitude in 1/100000 degree.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("getY.()I", this, null);
		}
	}
}

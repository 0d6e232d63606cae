/*
 * Nests a managed wrapper for the Java PointType class inside StopOffPoint and exposes its four
 * int fields as C# constants. Because they are const, their values are built into calling code and
 * reading them never crosses JNI. The rest of the class repeats the outer wrapper's peer setup, so
 * instances can be wrapped or created through the same JNI member table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi.Model
{
	public partial class StopOffPoint
	{
		// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='StopOffPoint.PointType']"
		[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/StopOffPoint$PointType", DoNotGenerateAcw=true)]
		public sealed class PointType : global::Java.Lang.Object {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='StopOffPoint.PointType']/field[@name='FINISH']"
			[Register ("FINISH")]
			public const int Finish = (int) 2;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='StopOffPoint.PointType']/field[@name='INVISIBLE']"
			[Register ("INVISIBLE")]
			public const int Invisible = (int) 4;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='StopOffPoint.PointType']/field[@name='START']"
			[Register ("START")]
			public const int Start = (int) 3;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='StopOffPoint.PointType']/field[@name='VIAPOINT']"
			[Register ("VIAPOINT")]
			public const int Viapoint = (int) 1;

			/// <summary>
			/// Member table for the nested Java class. The '$' in the name is how JNI names a
			/// nested class, and the string must match it exactly for lookups to succeed.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/StopOffPoint$PointType", typeof (PointType));

			/// <summary>
			/// Handle of the nested Java class. `new` hides the base member so code in this type
			/// gets this class rather than the base one.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			                 		Justification = "Members are preserved by [Register] attribute")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
			                 		Justification = "Members are preserved by [Register] attribute")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			                 		Justification = "Members are preserved by [Register] attribute")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
			                 		Justification = "Members are preserved by [Register] attribute")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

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
			/// Internal, so only this assembly can wrap an existing Java PointType reference.
			/// `transfer` decides who owns that reference.
			/// </summary>
			internal PointType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='StopOffPoint.PointType']/constructor[@name='StopOffPoint.PointType' and count(parameter)=0]"
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			                 		Justification = "The native constructor is marked by the [Register] attribute")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode",
			                 		Justification = "The native constructor is marked by the [Register] attribute")]
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PointType () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
				// An existing handle means a peer is already attached, so no second Java instance
				// is made.
				if (Handle != IntPtr.Zero)
					return;

				// The handle is set between the start and finish steps, so the managed object is
				// known to the runtime before the Java constructor body runs.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

		}
	}
}

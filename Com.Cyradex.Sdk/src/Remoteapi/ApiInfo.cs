/*
 * Exposes the Java static method getCurrentSpeedLimit of com/cyradex/sdk/remoteapi/ApiInfo to
 * .NET. The maxTime argument is placed in a one-slot stack-allocated JNI array. The call is looked
 * up through the shared _members by name and signature "(I)I", and the Java int result is returned
 * unchanged.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi
{
    // Metadata.xml XPath class reference: path="modules/module/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiInfo']"
    [Register("com/cyradex/sdk/remoteapi/ApiInfo", DoNotGenerateAcw=true)]
    public class ApiInfo : global::Java.Lang.Object
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiInfo']/method[@name='getCurrentSpeedLimit' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("getCurrentSpeedLimit", "(I)I", "")]
        public static unsafe int GetCurrentSpeedLimit(int maxTime)
        {
            // One slot matches the single int parameter in "(I)I". The array is freed when the
            // method returns.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (maxTime);
            return _members.StaticMethods.InvokeInt32Method("getCurrentSpeedLimit.(I)I", __args);
        }

        /// <summary>
        /// Binds the invocation to the Java class by this JNI name. The name must match the Java
        /// class for the lookup to find getCurrentSpeedLimit.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/cyradex/sdk/remoteapi/ApiInfo", typeof (ApiInfo));

        internal static nint class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override nint ThresholdClass { 
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType { 
            get { return _members.ManagedPeerType; }
        }

        protected ApiInfo(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    }
}

/*
 * Lets .NET code call static methods of the Java class com/cyradex/sdk/remoteapi/ApiGps. Each
 * public method copies its arguments into a stack-allocated JNI argument array. It then invokes
 * the Java method through the shared _members lookup, naming it by method name plus JNI signature.
 * Three of the methods return nothing. SendGpsData returns the Java int, and it must first turn
 * its managed string into a Java string reference, which it frees afterwards. No state is kept
 * besides _members, so the calls need no particular order.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi
{
    // Metadata.xml XPath class reference: path="modules/module/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiGps']"
    [Register("com/cyradex/sdk/remoteapi/ApiGps", DoNotGenerateAcw=true)]
    public class ApiGps : global::Java.Lang.Object
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiGps']/method[@name='disableExternalGpsInput' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("disableExternalGpsInput", "(I)V", "")]
        public static unsafe void DisableExternalGpsInput(int maxTime)
        {
            // The stack array lasts only for this call and needs no freeing. Its length must equal
            // the parameter count in the signature "(I)V".
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (maxTime);
            _members.StaticMethods.InvokeVoidMethod("disableExternalGpsInput.(I)V", __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiGps']/method[@name='enableExternalGpsInput' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("enableExternalGpsInput", "(I)V", "")]
        public static unsafe void EnableExternalGpsInput(int maxTime)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (maxTime);
            _members.StaticMethods.InvokeVoidMethod("enableExternalGpsInput.(I)V", __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiGps']/method[@name='gpsSwitchOn' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
        [Register("gpsSwitchOn", "(ZI)V", "")]
        public static unsafe void GpsSwitchOn(bool switchOn, int maxTime)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            // Slot order follows "(ZI)V": the bool goes in slot 0 as a Java boolean and maxTime
            // goes in slot 1 as the int. Swapping them would not match the signature.
            __args [0] = new JniArgumentValue (switchOn);
            __args [1] = new JniArgumentValue (maxTime);
            _members.StaticMethods.InvokeVoidMethod("gpsSwitchOn.(ZI)V", __args);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiGps']/method[@name='sendGpsData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("sendGpsData", "(Ljava/lang/String;)I", "")]
        public static unsafe int SendGpsData(string? data)
        {
            // The Java method takes a java.lang.String, so the managed string is first converted
            // into a new JNI local reference.
            IntPtr native_data = JNIEnv.NewString(data);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_data);
                return _members.StaticMethods.InvokeInt32Method ("sendGpsData.(Ljava/lang/String;)I", __args);
            }
            finally
            {
                // Deleting the local reference in finally releases it whether the Java call
                // returns or throws.
                JNIEnv.DeleteLocalRef (native_data);
            }
        }

        /// <summary>
        /// Resolves the Java class by this JNI name. Every invocation string above is looked up
        /// against it, so the name must match the Java class.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/cyradex/sdk/remoteapi/ApiGps", typeof (ApiGps));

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

        protected ApiGps(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    }
}

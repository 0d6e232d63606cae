/*
 * Calls the Java static method getHistoryList on com/cyradex/sdk/remoteapi/ApiHistory and hands
 * its result back as a managed list of HistoryRecord. The two arguments go through a
 * stack-allocated JNI argument array. The returned java.util.ArrayList reference is wrapped by
 * JavaList. Method lookup runs through the single shared _members instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi
{
    // Metadata.xml XPath class reference: path="modules/module/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiHistory']"
    [Register("com/cyradex/sdk/remoteapi/ApiHistory", DoNotGenerateAcw=true)]
    public class ApiHistory : global::Java.Lang.Object
    {

        // Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/class[@name='ApiHistory']/method[@name='getHistoryList' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
        [Register("getHistoryList", "(ZI)Ljava/util/ArrayList;", "")]
        public static unsafe global::System.Collections.Generic.IList<global::Com.Cyradex.Sdk.Remoteapi.Model.HistoryRecord>? GetHistoryList(bool searchAddress, int maxTime)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            // Slot order must follow "(ZI)": searchAddress is the boolean in slot 0, then maxTime
            // is the int in slot 1.
            __args [0] = new JniArgumentValue (searchAddress);
            __args [1] = new JniArgumentValue (maxTime);
            // TransferLocalRef passes ownership of the local reference returned by
            // InvokeObjectMethod to the JavaList wrapper. This method therefore does not delete
            // that reference itself.
            return global::Android.Runtime.JavaList<global::Com.Cyradex.Sdk.Remoteapi.Model.HistoryRecord>.FromJniHandle (_members.StaticMethods.InvokeObjectMethod ("getHistoryList.(ZI)Ljava/util/ArrayList;", __args).Handle, JniHandleOwnership.TransferLocalRef);
        }

        private static readonly JniPeerMembers _members = new XAPeerMembers("com/cyradex/sdk/remoteapi/ApiHistory", typeof (ApiHistory));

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

        /// <summary>
        /// Wraps an existing Java reference. The transfer argument tells the base type how to treat
        /// ownership of that handle.
        /// </summary>
        protected ApiHistory(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    }
}

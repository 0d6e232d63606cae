using System;
using Android.Runtime;

namespace Com.Cyradex.Sdk.Aidl {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteServiceCallback']"
	// The callback a client hands to IRemoteCyradexService.RegisterCallback/UnregisterCallback.
	[Register ("com/cyradex/sdk/aidl/IRemoteServiceCallback", DoNotGenerateAcw=true)]
	public partial interface IRemoteServiceCallback : global::Android.OS.IInterface {
	}
}

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Remoteapi {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/interface[@name='ApiCallback']"
	[Register ("com/cyradex/sdk/remoteapi/ApiCallback", DoNotGenerateAcw=true)]
	public partial interface IApiCallback : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/interface[@name='ApiCallback']/method[@name='onEvent' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("onEvent", "(ILjava/lang/String;)V", "")]
		void OnEvent (int p0, string? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/interface[@name='ApiCallback']/method[@name='onServiceConnected' and count(parameter)=0]"
		[Register ("onServiceConnected", "()V", "")]
		void OnServiceConnected ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/interface[@name='ApiCallback']/method[@name='onServiceDisconnected' and count(parameter)=0]"
		[Register ("onServiceDisconnected", "()V", "")]
		void OnServiceDisconnected ();
	}
}

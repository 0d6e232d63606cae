/*
 * Five managed peers for Java model classes, all built the same way. Each has a static
 * JniPeerMembers keyed by the JNI class path, three overrides that hand out that table, its class
 * handle and its managed type, and a protected handle constructor. With no public constructor,
 * instances come into being when the runtime wraps a Java object that crosses into managed code.
 * DoNotGenerateAcw=true means no Java wrapper class is produced for them, because the Java classes
 * already exist.
 */
using System;
using Android.Runtime;
using Java.Interop;

// Models that Api, ApiOptions, ApiNavigation and ApiHistory return; the app reads none of their members.
namespace Com.Cyradex.Sdk.Remoteapi.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='ApiVersion']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/ApiVersion", DoNotGenerateAcw=true)]
	public class ApiVersion : global::Java.Lang.Object {
		/// <summary>
		/// The path must name the Java class exactly, with slashes between the package parts, and
		/// typeof ties the table to this managed type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/ApiVersion", typeof (ApiVersion));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers { get { return _members; } }
		/// <summary>
		/// ThresholdClass and ThresholdType both read _members, so the JNI class and the managed
		/// type the base class compares against always name the same pair.
		/// </summary>
		protected override IntPtr ThresholdClass { get { return _members.JniPeerType.PeerReference.Handle; } }
		protected override global::System.Type ThresholdType { get { return _members.ManagedPeerType; } }
		/// <summary>
		/// Being protected, it can't be used with new from outside the type hierarchy; the runtime
		/// calls it through this exact signature when it wraps a returned object.
		/// </summary>
		protected ApiVersion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='NaviVersion']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/NaviVersion", DoNotGenerateAcw=true)]
	public class NaviVersion : global::Java.Lang.Object {
		/// <summary>
		/// Each class keeps its own table; pointing one class at another's table would send its
		/// member lookups to the wrong Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/NaviVersion", typeof (NaviVersion));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers { get { return _members; } }
		protected override IntPtr ThresholdClass { get { return _members.JniPeerType.PeerReference.Handle; } }
		protected override global::System.Type ThresholdType { get { return _members.ManagedPeerType; } }
		protected NaviVersion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='Options']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/Options", DoNotGenerateAcw=true)]
	public class Options : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/Options", typeof (Options));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers { get { return _members; } }
		protected override IntPtr ThresholdClass { get { return _members.JniPeerType.PeerReference.Handle; } }
		protected override global::System.Type ThresholdType { get { return _members.ManagedPeerType; } }
		protected Options (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='GpsPosition']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/GpsPosition", DoNotGenerateAcw=true)]
	public class GpsPosition : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/GpsPosition", typeof (GpsPosition));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers { get { return _members; } }
		protected override IntPtr ThresholdClass { get { return _members.JniPeerType.PeerReference.Handle; } }
		protected override global::System.Type ThresholdType { get { return _members.ManagedPeerType; } }
		protected GpsPosition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='HistoryRecord']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/HistoryRecord", DoNotGenerateAcw=true)]
	public class HistoryRecord : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/HistoryRecord", typeof (HistoryRecord));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers { get { return _members; } }
		protected override IntPtr ThresholdClass { get { return _members.JniPeerType.PeerReference.Handle; } }
		protected override global::System.Type ThresholdType { get { return _members.ManagedPeerType; } }
		/// <summary>
		/// As with the other models, a wrapper is a peer of the Java object, so disposing it
		/// releases the reference and not the Java object's data.
		/// </summary>
		protected HistoryRecord (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

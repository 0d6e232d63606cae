/*
 * Three managed peers for Java POI model classes. Each holds a static member table keyed by its
 * JNI class path, overrides that return that table's class handle and managed type, and a
 * protected constructor through which the runtime wraps Java instances passed into managed code.
 */
using System;
using Android.Runtime;
using Java.Interop;

// POI models returned by and handed to ApiPoi; the app passes them through unread.
namespace Com.Cyradex.Sdk.Remoteapi.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='Poi']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/Poi", DoNotGenerateAcw=true)]
	public class Poi : global::Java.Lang.Object {
		/// <summary>
		/// The JNI path and the typeof argument must name the same class pair, since every JNI
		/// lookup on a Poi goes through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/Poi", typeof (Poi));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers { get { return _members; } }
		protected override IntPtr ThresholdClass { get { return _members.JniPeerType.PeerReference.Handle; } }
		protected override global::System.Type ThresholdType { get { return _members.ManagedPeerType; } }
		/// <summary>
		/// It can't be called with new from outside the type hierarchy, so a Poi normally exists as
		/// a wrapper around a Java object handed over by reference.
		/// </summary>
		protected Poi (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='PoiCategory']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/PoiCategory", DoNotGenerateAcw=true)]
	public class PoiCategory : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/PoiCategory", typeof (PoiCategory));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers { get { return _members; } }
		protected override IntPtr ThresholdClass { get { return _members.JniPeerType.PeerReference.Handle; } }
		protected override global::System.Type ThresholdType { get { return _members.ManagedPeerType; } }
		protected PoiCategory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.cyradex.sdk.remoteapi.model']/class[@name='PoiOnRoute']"
	[global::Android.Runtime.Register ("com/cyradex/sdk/remoteapi/model/PoiOnRoute", DoNotGenerateAcw=true)]
	public class PoiOnRoute : global::Java.Lang.Object {
		/// <summary>
		/// PoiOnRoute derives from Java.Lang.Object and not from Poi, so a PoiOnRoute can't be
		/// passed where a Poi is expected.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/remoteapi/model/PoiOnRoute", typeof (PoiOnRoute));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers { get { return _members; } }
		protected override IntPtr ThresholdClass { get { return _members.JniPeerType.PeerReference.Handle; } }
		protected override global::System.Type ThresholdType { get { return _members.ManagedPeerType; } }
		protected PoiOnRoute (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

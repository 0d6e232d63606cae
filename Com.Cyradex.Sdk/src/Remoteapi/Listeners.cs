using System;
using Android.Runtime;
using Java.Interop;

// Listeners behind the Api.Sound and Api.Tts events.
namespace Com.Cyradex.Sdk.Remoteapi {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/interface[@name='OnSoundListener']"
	[Register ("com/cyradex/sdk/remoteapi/OnSoundListener", DoNotGenerateAcw=true)]
	public partial interface IOnSoundListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/interface[@name='OnSoundListener']/method[@name='onSound' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onSound", "(Ljava/lang/String;)V", "")]
		void OnSound (string? p0);
	}

	// Raised by Api.Sound with the argument of OnSound.
	public partial class SoundEventArgs : global::System.EventArgs {

		public SoundEventArgs (string? p0)
		{
			this.p0 = p0;
		}

		string? p0;
		public string? P0 {
			get { return p0; }
		}
	}

	// Java side of the Api.Sound event: each OnSound call raises Handler on the sender.
	[global::Android.Runtime.Register ("mono/com/cyradex/sdk/remoteapi/OnSoundListenerImplementor")]
	internal sealed partial class IOnSoundListenerImplementor : global::Java.Lang.Object, IOnSoundListener {

		object sender;

		public IOnSoundListenerImplementor (object sender) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.sender = sender;
		}

#pragma warning disable 0649
		public EventHandler<SoundEventArgs>? Handler;
#pragma warning restore 0649

		public void OnSound (string? p0)
		{
			var __h = Handler;
			if (__h != null)
				__h (sender, new SoundEventArgs (p0));
		}

		internal static bool __IsEmpty (IOnSoundListenerImplementor value)
		{
			return value.Handler == null;
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/interface[@name='OnTtsListener']"
	[Register ("com/cyradex/sdk/remoteapi/OnTtsListener", DoNotGenerateAcw=true)]
	public partial interface IOnTtsListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.remoteapi']/interface[@name='OnTtsListener']/method[@name='onTts' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onTts", "(Ljava/lang/String;)V", "")]
		void OnTts (string? p0);
	}

	// Raised by Api.Tts with the argument of OnTts.
	public partial class TtsEventArgs : global::System.EventArgs {

		public TtsEventArgs (string? p0)
		{
			this.p0 = p0;
		}

		string? p0;
		public string? P0 {
			get { return p0; }
		}
	}

	// Java side of the Api.Tts event: each OnTts call raises Handler on the sender.
	[global::Android.Runtime.Register ("mono/com/cyradex/sdk/remoteapi/OnTtsListenerImplementor")]
	internal sealed partial class IOnTtsListenerImplementor : global::Java.Lang.Object, IOnTtsListener {

		object sender;

		public IOnTtsListenerImplementor (object sender) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.sender = sender;
		}

#pragma warning disable 0649
		public EventHandler<TtsEventArgs>? Handler;
#pragma warning restore 0649

		public void OnTts (string? p0)
		{
			var __h = Handler;
			if (__h != null)
				__h (sender, new TtsEventArgs (p0));
		}

		internal static bool __IsEmpty (IOnTtsListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}

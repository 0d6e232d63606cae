/*
 * Binds a set of Java methods on the service interface's Default class, so managed code can call
 * them and Java can reach managed overrides of them. Each public virtual wrapper turns its managed
 * arguments into JNI values. It then calls the Java method by name and signature through _members
 * and wraps the returned reference as a Bundle. In the other direction, a static Get…Handler
 * builds and caches a delegate to an n_ callback. That callback finds the managed peer of the Java
 * object, converts the JNI arguments to managed ones and calls the virtual method, so a managed
 * subclass's override runs. String and non-null array arguments become Java local references that
 * the wrapper releases in a finally block, and int arrays are copied back after the call so
 * changes made on the far side reach the caller.
 */
using System;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Aidl {
	public partial interface IRemoteCyradexService : IInterface, IJavaObject, IDisposable, IJavaPeerable {
		public partial class Default : Java.Lang.Object, IRemoteCyradexService {
			/// <summary>
			/// Register ties this virtual method to the Java method with the given JNI signature,
			/// and its third argument names the static getter the runtime uses to obtain the
			/// callback delegate when a subclass overrides the method.
			/// </summary>
			[Register ("setPoiWarning", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetSetPoiWarning_Landroid_os_Bundle_IHandler")]
			public virtual unsafe Bundle SetPoiWarning (Bundle poiCategory, int maxTime) {
				// The try/finally exists only for GC.KeepAlive below; nothing here creates a local
				// reference that needs deleting.
				try {
					// Slots are filled in JNI signature order: index 0 is the Bundle and index 1
					// the int; a different order would pass values in the wrong positions.
					JniArgumentValue* args = stackalloc JniArgumentValue [2];
					// A null Bundle is sent as a null JNI reference instead of reading Handle from
					// a null object.
					args [0] = new JniArgumentValue (poiCategory == null ? IntPtr.Zero : poiCategory.Handle);
					args [1] = new JniArgumentValue (maxTime);
					// The member key is the Java method name, a dot, and its JNI signature;
					// _members resolves the method from it and makes a virtual call, so a
					// Java-side override is the one that runs.
					JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("setPoiWarning.(Landroid/os/Bundle;I)Landroid/os/Bundle;", this, args);
					// TransferLocalRef gives the returned local reference to the new Bundle
					// wrapper, which then owns it, so no separate DeleteLocalRef is needed for the
					// result.
					return Java.Lang.Object.GetObject<Bundle> (result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Without this, the poiCategory wrapper could be collected right after its
					// Handle was read, while Java was still using that reference.
					GC.KeepAlive (poiCategory);
				}
			}

			/// <summary>
			/// Builds the callback delegate on first request and caches it in a static field, so
			/// later requests get the same instance and the delegate handed to native code stays
			/// reachable.
			/// </summary>
			static Delegate GetSetRoute_Ljava_lang_String_IIHandler () {
				if (cb_setRoute_Ljava_lang_String_II == null)
					cb_setRoute_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLII_L (n_SetRoute_Ljava_lang_String_II));
				return cb_setRoute_Ljava_lang_String_II;
			}

			/// <summary>
			/// Runs when Java calls setRoute on an object whose managed peer overrides SetRoute;
			/// DoNotTransfer is used because the incoming references belong to the caller's JNI
			/// frame, not to this method.
			/// </summary>
			static IntPtr n_SetRoute_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_name, int flags, int maxTime) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Java string is copied into a managed string; the reference itself is left
				// for the JNI frame to release.
				string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
				// ToLocalJniHandle hands Java a new local reference to the override's Bundle as
				// the return value.
				return JNIEnv.ToLocalJniHandle (self.SetRoute (name, flags, maxTime));
			}

			[Register ("setRoute", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetSetRoute_Ljava_lang_String_IIHandler")]
			public virtual unsafe Bundle SetRoute (string name, int flags, int maxTime) {
				// NewString creates a Java string local reference owned by this method; the
				// finally deletes it whether the call returns or throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// Three slots match "(Ljava/lang/String;II)": the string, then flags, then
					// maxTime.
					JniArgumentValue* args = stackalloc JniArgumentValue [3];
					args [0] = new JniArgumentValue (native_name);
					args [1] = new JniArgumentValue (flags);
					args [2] = new JniArgumentValue (maxTime);
					JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("setRoute.(Ljava/lang/String;II)Landroid/os/Bundle;", this, args);
					return Java.Lang.Object.GetObject<Bundle> (result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releasing the reference here stops repeated calls from filling the JNI local
					// reference table.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Same lazy create-and-cache step as the other getters, using a delegate type that
			/// fits n_ShowBitmap_IZI's int, bool and int parameters.
			/// </summary>
			static Delegate GetShowBitmap_IZIHandler () {
				if (cb_showBitmap_IZI == null)
					cb_showBitmap_IZI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIZI_L (n_ShowBitmap_IZI));
				return cb_showBitmap_IZI;
			}

			/// <summary>
			/// Only value-type arguments arrive, so the peer lookup is the only conversion needed.
			/// </summary>
			static IntPtr n_ShowBitmap_IZI (IntPtr jnienv, IntPtr native__this, int bitmapId, bool bShow, int maxTime) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (self.ShowBitmap (bitmapId, bShow, maxTime));
			}

			[Register ("showBitmap", "(IZI)Landroid/os/Bundle;", "GetShowBitmap_IZIHandler")]
			public virtual unsafe Bundle ShowBitmap (int bitmapId, bool bShow, int maxTime) {
				// No try/finally is needed here: every argument is a primitive, so there is no
				// local reference to delete and no wrapper to keep alive.
				JniArgumentValue* args = stackalloc JniArgumentValue [3];
				args [0] = new JniArgumentValue (bitmapId);
				// The bool is passed as a JNI boolean, matching Z in the signature.
				args [1] = new JniArgumentValue (bShow);
				args [2] = new JniArgumentValue (maxTime);
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("showBitmap.(IZI)Landroid/os/Bundle;", this, args);
				return Java.Lang.Object.GetObject<Bundle> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate GetShowCoordinatesOnMap_arrayIIIHandler () {
				// Uses the same delegate type as the setRoute callback, since a Java int array
				// arrives as a reference just as a string does, followed here too by two ints.
				if (cb_showCoordinatesOnMap_arrayIII == null)
					cb_showCoordinatesOnMap_arrayIII = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLII_L (n_ShowCoordinatesOnMap_arrayIII));
				return cb_showCoordinatesOnMap_arrayIII;
			}

			static IntPtr n_ShowCoordinatesOnMap_arrayIII (IntPtr jnienv, IntPtr native__this, IntPtr native_location, int zoom, int maxTime) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Java array is copied into a new managed array, so the override works on a
				// copy and not on the Java array itself.
				int[] location = (int[]) JNIEnv.GetArray (native_location, JniHandleOwnership.DoNotTransfer, typeof (int));
				IntPtr result = JNIEnv.ToLocalJniHandle (self.ShowCoordinatesOnMap (location, zoom, maxTime));
				// The copy back makes the override's writes visible to the Java caller. If Java
				// passes {10, 20} and the override sets location[1] = 25, Java then sees {10, 25};
				// a null array is skipped.
				if (location != null)
					JNIEnv.CopyArray (location, native_location);
				return result;
			}

			[Register ("showCoordinatesOnMap", "([III)Landroid/os/Bundle;", "GetShowCoordinatesOnMap_arrayIIIHandler")]
			public virtual unsafe Bundle ShowCoordinatesOnMap (int[] location, int zoom, int maxTime) {
				// NewArray copies the managed ints into a new Java int array held as a local
				// reference, and that array is what the Java method receives.
				IntPtr native_location = JNIEnv.NewArray (location);
				try {
					JniArgumentValue* args = stackalloc JniArgumentValue [3];
					args [0] = new JniArgumentValue (native_location);
					args [1] = new JniArgumentValue (zoom);
					args [2] = new JniArgumentValue (maxTime);
					JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("showCoordinatesOnMap.([III)Landroid/os/Bundle;", this, args);
					return Java.Lang.Object.GetObject<Bundle> (result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Copies the Java array back into location so the Java method's writes are
					// seen here; a {10, 20} array changed to {15, 20} on the Java side reads {15,
					// 20} afterwards. Because this is in finally, it also runs when the call
					// throws, and the reference is deleted only in the non-null case.
					if (location != null) {
						JNIEnv.CopyArray (native_location, location);
						JNIEnv.DeleteLocalRef (native_location);
					}
					// Keeps the managed array reachable until the copy back is done.
					GC.KeepAlive (location);
				}
			}

			/// <summary>
			/// Getter for the showDialog callback; it creates the delegate once and returns the
			/// cached one after that.
			/// </summary>
			static Delegate GetShowDialog_IIHandler () {
				if (cb_showDialog_II == null)
					cb_showDialog_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPII_L (n_ShowDialog_II));
				return cb_showDialog_II;
			}

			/// <summary>
			/// id and maxTime are ints passed by value, so only the peer needs resolving before
			/// forwarding.
			/// </summary>
			static IntPtr n_ShowDialog_II (IntPtr jnienv, IntPtr native__this, int id, int maxTime) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (self.ShowDialog (id, maxTime));
			}

			[Register ("showDialog", "(II)Landroid/os/Bundle;", "GetShowDialog_IIHandler")]
			public virtual unsafe Bundle ShowDialog (int id, int maxTime) {
				// Two int slots in the order id, maxTime, as "(II)" requires.
				JniArgumentValue* args = stackalloc JniArgumentValue [2];
				args [0] = new JniArgumentValue (id);
				args [1] = new JniArgumentValue (maxTime);
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("showDialog.(II)Landroid/os/Bundle;", this, args);
				return Java.Lang.Object.GetObject<Bundle> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Lazily creates the delegate for the five-argument callback: three string references,
			/// a bool and an int.
			/// </summary>
			static Delegate GetShowHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZIHandler () {
				if (cb_showHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZI == null)
					cb_showHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLLZI_L (n_ShowHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZI));
				return cb_showHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZI;
			}

			/// <summary>
			/// The three string references belong to the Java caller, so each is read with
			/// DoNotTransfer and none is deleted here.
			/// </summary>
			static IntPtr n_ShowHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZI (IntPtr jnienv, IntPtr native__this, IntPtr native_iso, IntPtr native_city, IntPtr native_street, bool postal, int maxTime) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string iso = JNIEnv.GetString (native_iso, JniHandleOwnership.DoNotTransfer);
				string city = JNIEnv.GetString (native_city, JniHandleOwnership.DoNotTransfer);
				string street = JNIEnv.GetString (native_street, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (self.ShowHierarchyDialog (iso, city, street, postal, maxTime));
			}

			[Register ("showHierarchyDialog", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZI)Landroid/os/Bundle;", "GetShowHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZIHandler")]
			public virtual unsafe Bundle ShowHierarchyDialog (string iso, string city, string street, bool postal, int maxTime) {
				// All three local references are created before the try, and the finally deletes
				// each of them; adding a string argument means adding both a NewString here and a
				// matching DeleteLocalRef below.
				IntPtr native_iso = JNIEnv.NewString (iso);
				IntPtr native_city = JNIEnv.NewString (city);
				IntPtr native_street = JNIEnv.NewString (street);
				try {
					// Slot order iso, city, street, postal, maxTime must follow the signature's
					// three strings, then Z, then I.
					JniArgumentValue* args = stackalloc JniArgumentValue [5];
					args [0] = new JniArgumentValue (native_iso);
					args [1] = new JniArgumentValue (native_city);
					args [2] = new JniArgumentValue (native_street);
					args [3] = new JniArgumentValue (postal);
					args [4] = new JniArgumentValue (maxTime);
					JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("showHierarchyDialog.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZI)Landroid/os/Bundle;", this, args);
					return Java.Lang.Object.GetObject<Bundle> (result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Each string is a separate local reference and is released on its own.
					JNIEnv.DeleteLocalRef (native_iso);
					JNIEnv.DeleteLocalRef (native_city);
					JNIEnv.DeleteLocalRef (native_street);
				}
			}

			/// <summary>
			/// Getter for the showMessage callback; its delegate type fits a reference followed by
			/// an int, a bool and an int.
			/// </summary>
			static Delegate GetShowMessage_Ljava_lang_String_IZIHandler () {
				if (cb_showMessage_Ljava_lang_String_IZI == null)
					cb_showMessage_Ljava_lang_String_IZI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLIZI_L (n_ShowMessage_Ljava_lang_String_IZI));
				return cb_showMessage_Ljava_lang_String_IZI;
			}

			/// <summary>
			/// Only message needs converting; buttons, waitForFeedback and maxTime reach the
			/// override unchanged.
			/// </summary>
			static IntPtr n_ShowMessage_Ljava_lang_String_IZI (IntPtr jnienv, IntPtr native__this, IntPtr native_message, int buttons, bool waitForFeedback, int maxTime) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (self.ShowMessage (message, buttons, waitForFeedback, maxTime));
			}

			[Register ("showMessage", "(Ljava/lang/String;IZI)Landroid/os/Bundle;", "GetShowMessage_Ljava_lang_String_IZIHandler")]
			public virtual unsafe Bundle ShowMessage (string message, int buttons, bool waitForFeedback, int maxTime) {
				// This local reference is owned here and deleted in the finally below.
				IntPtr native_message = JNIEnv.NewString (message);
				try {
					// Four slots per "(Ljava/lang/String;IZI)": string, int, boolean, int.
					JniArgumentValue* args = stackalloc JniArgumentValue [4];
					args [0] = new JniArgumentValue (native_message);
					args [1] = new JniArgumentValue (buttons);
					args [2] = new JniArgumentValue (waitForFeedback);
					args [3] = new JniArgumentValue (maxTime);
					JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("showMessage.(Ljava/lang/String;IZI)Landroid/os/Bundle;", this, args);
					return Java.Lang.Object.GetObject<Bundle> (result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_message);
				}
			}

			/// <summary>
			/// Delegate type for a reference plus one int, the shape of the array-and-timeout
			/// callback.
			/// </summary>
			static Delegate GetShowRectangleOnMap_arrayIIHandler () {
				if (cb_showRectangleOnMap_arrayII == null)
					cb_showRectangleOnMap_arrayII = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_ShowRectangleOnMap_arrayII));
				return cb_showRectangleOnMap_arrayII;
			}

			/// <summary>
			/// Follows n_ShowCoordinatesOnMap_arrayIII with one fewer int: the array is copied into
			/// managed memory, passed to the override, then copied back.
			/// </summary>
			static IntPtr n_ShowRectangleOnMap_arrayII (IntPtr jnienv, IntPtr native__this, IntPtr native_rect, int maxTime) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				int[] rect = (int[]) JNIEnv.GetArray (native_rect, JniHandleOwnership.DoNotTransfer, typeof (int));
				IntPtr result = JNIEnv.ToLocalJniHandle (self.ShowRectangleOnMap (rect, maxTime));
				// Writes the override's changes to rect back into the Java array; skipped when
				// Java passed null.
				if (rect != null)
					JNIEnv.CopyArray (rect, native_rect);
				return result;
			}

			[Register ("showRectangleOnMap", "([II)Landroid/os/Bundle;", "GetShowRectangleOnMap_arrayIIHandler")]
			public virtual unsafe Bundle ShowRectangleOnMap (int[] rect, int maxTime) {
				// The Java method gets a fresh Java copy of rect, not the managed array.
				IntPtr native_rect = JNIEnv.NewArray (rect);
				try {
					JniArgumentValue* args = stackalloc JniArgumentValue [2];
					args [0] = new JniArgumentValue (native_rect);
					args [1] = new JniArgumentValue (maxTime);
					JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("showRectangleOnMap.([II)Landroid/os/Bundle;", this, args);
					return Java.Lang.Object.GetObject<Bundle> (result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// As in ShowCoordinatesOnMap, the Java side's writes are copied into rect
					// before the local reference is released, even when the call throws.
					if (rect != null) {
						JNIEnv.CopyArray (native_rect, rect);
						JNIEnv.DeleteLocalRef (native_rect);
					}
					GC.KeepAlive (rect);
				}
			}

			/// <summary>
			/// Getter for the skipNextWaypoint callback, which takes a single int and returns a
			/// reference.
			/// </summary>
			static Delegate GetSkipNextWaypoint_IHandler () {
				if (cb_skipNextWaypoint_I == null)
					cb_skipNextWaypoint_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_SkipNextWaypoint_I));
				return cb_skipNextWaypoint_I;
			}

			/// <summary>
			/// Only maxTime arrives, so the callback just resolves the peer and forwards the call.
			/// </summary>
			static IntPtr n_SkipNextWaypoint_I (IntPtr jnienv, IntPtr native__this, int maxTime) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (self.SkipNextWaypoint (maxTime));
			}

			[Register ("skipNextWaypoint", "(I)Landroid/os/Bundle;", "GetSkipNextWaypoint_IHandler")]
			public virtual unsafe Bundle SkipNextWaypoint (int maxTime) {
				// One slot for the single int in "(I)".
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (maxTime);
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("skipNextWaypoint.(I)Landroid/os/Bundle;", this, args);
				return Java.Lang.Object.GetObject<Bundle> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// This delegate type returns nothing, matching the void Java method soundMutex.
			/// </summary>
			static Delegate GetSoundMutex_ZHandler () {
				if (cb_soundMutex_Z == null)
					cb_soundMutex_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SoundMutex_Z));
				return cb_soundMutex_Z;
			}

			/// <summary>
			/// A void callback has no result to convert, so calling the override is the whole body.
			/// </summary>
			static void n_SoundMutex_Z (IntPtr jnienv, IntPtr native__this, bool mutex) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				self.SoundMutex (mutex);
			}

			[Register ("soundMutex", "(Z)V", "GetSoundMutex_ZHandler")]
			public virtual unsafe void SoundMutex (bool mutex) {
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (mutex);
				// InvokeVirtualVoidMethod is used because the signature ends in V; there is no
				// result to wrap.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("soundMutex.(Z)V", this, args);
			}

			/// <summary>
			/// Shares the void, single-bool delegate type with the soundMutex callback.
			/// </summary>
			static Delegate GetStartNavi_ZHandler () {
				if (cb_startNavi_Z == null)
					cb_startNavi_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_StartNavi_Z));
				return cb_startNavi_Z;
			}

			/// <summary>
			/// background is forwarded as received; nothing else needs converting.
			/// </summary>
			static void n_StartNavi_Z (IntPtr jnienv, IntPtr native__this, bool background) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				self.StartNavi (background);
			}

			[Register ("startNavi", "(Z)V", "GetStartNavi_ZHandler")]
			public virtual unsafe void StartNavi (bool background) {
				// One boolean slot, matching "(Z)V".
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (background);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("startNavi.(Z)V", this, args);
			}

			/// <summary>
			/// Shares its delegate type with the showMessage callback, as both take a reference, an
			/// int, a bool and an int.
			/// </summary>
			static Delegate GetStartNavigation_Landroid_os_Bundle_IZIHandler () {
				if (cb_startNavigation_Landroid_os_Bundle_IZI == null)
					cb_startNavigation_Landroid_os_Bundle_IZI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLIZI_L (n_StartNavigation_Landroid_os_Bundle_IZI));
				return cb_startNavigation_Landroid_os_Bundle_IZI;
			}

			/// <summary>
			/// The Bundle reference is wrapped with DoNotTransfer, so the wrapper uses the caller's
			/// reference without taking ownership of it.
			/// </summary>
			static IntPtr n_StartNavigation_Landroid_os_Bundle_IZI (IntPtr jnienv, IntPtr native__this, IntPtr native_location, int flags, bool searchAddress, int maxTime) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var location = Java.Lang.Object.GetObject<Bundle> (native_location, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (self.StartNavigation (location, flags, searchAddress, maxTime));
			}

			[Register ("startNavigation", "(Landroid/os/Bundle;IZI)Landroid/os/Bundle;", "GetStartNavigation_Landroid_os_Bundle_IZIHandler")]
			public virtual unsafe Bundle StartNavigation (Bundle location, int flags, bool searchAddress, int maxTime) {
				// As in SetPoiWarning, the try/finally exists only to keep the Bundle wrapper
				// alive through the call.
				try {
					JniArgumentValue* args = stackalloc JniArgumentValue [4];
					// A null location is sent as a null JNI reference.
					args [0] = new JniArgumentValue (location == null ? IntPtr.Zero : location.Handle);
					args [1] = new JniArgumentValue (flags);
					args [2] = new JniArgumentValue (searchAddress);
					args [3] = new JniArgumentValue (maxTime);
					JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("startNavigation.(Landroid/os/Bundle;IZI)Landroid/os/Bundle;", this, args);
					return Java.Lang.Object.GetObject<Bundle> (result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the location wrapper reachable until Java is done with its handle.
					GC.KeepAlive (location);
				}
			}

			/// <summary>
			/// Same delegate type as the skipNextWaypoint callback: one int in, a reference out.
			/// </summary>
			static Delegate GetStopNavigation_IHandler () {
				if (cb_stopNavigation_I == null)
					cb_stopNavigation_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_StopNavigation_I));
				return cb_stopNavigation_I;
			}

			/// <summary>
			/// Resolves the peer and forwards maxTime; the Bundle result goes back to Java as a new
			/// local reference.
			/// </summary>
			static IntPtr n_StopNavigation_I (IntPtr jnienv, IntPtr native__this, int maxTime) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (self.StopNavigation (maxTime));
			}

			[Register ("stopNavigation", "(I)Landroid/os/Bundle;", "GetStopNavigation_IHandler")]
			public virtual unsafe Bundle StopNavigation (int maxTime) {
				// One slot for the single int in "(I)".
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (maxTime);
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("stopNavigation.(I)Landroid/os/Bundle;", this, args);
				return Java.Lang.Object.GetObject<Bundle> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Shares the reference-plus-int delegate type with the showRectangleOnMap callback,
			/// since a Java string and an int array both arrive as references.
			/// </summary>
			static Delegate GetSwitchMap_Ljava_lang_String_IHandler () {
				if (cb_switchMap_Ljava_lang_String_I == null)
					cb_switchMap_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_SwitchMap_Ljava_lang_String_I));
				return cb_switchMap_Ljava_lang_String_I;
			}

			static IntPtr n_SwitchMap_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_loadPath, int maxTime) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// loadPath is copied to a managed string before the override sees it.
				string loadPath = JNIEnv.GetString (native_loadPath, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (self.SwitchMap (loadPath, maxTime));
			}

			[Register ("switchMap", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSwitchMap_Ljava_lang_String_IHandler")]
			public virtual unsafe Bundle SwitchMap (string loadPath, int maxTime) {
				// Local reference owned here; the finally below deletes it.
				IntPtr native_loadPath = JNIEnv.NewString (loadPath);
				try {
					JniArgumentValue* args = stackalloc JniArgumentValue [2];
					args [0] = new JniArgumentValue (native_loadPath);
					args [1] = new JniArgumentValue (maxTime);
					JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("switchMap.(Ljava/lang/String;I)Landroid/os/Bundle;", this, args);
					return Java.Lang.Object.GetObject<Bundle> (result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deleted even when the Java call throws, so a failed call does not leave the
					// reference behind.
					JNIEnv.DeleteLocalRef (native_loadPath);
				}
			}

			/// <summary>
			/// Getter for the tripAddUserEvent callback, with the reference-plus-two-ints delegate
			/// type it shares with setRoute.
			/// </summary>
			static Delegate GetTripAddUserEvent_Ljava_lang_String_IIHandler () {
				if (cb_tripAddUserEvent_Ljava_lang_String_II == null)
					cb_tripAddUserEvent_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLII_L (n_TripAddUserEvent_Ljava_lang_String_II));
				return cb_tripAddUserEvent_Ljava_lang_String_II;
			}

			/// <summary>
			/// name is converted to a managed string; id and maxTime pass through unchanged.
			/// </summary>
			static IntPtr n_TripAddUserEvent_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_name, int id, int maxTime) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (self.TripAddUserEvent (name, id, maxTime));
			}

			[Register ("tripAddUserEvent", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetTripAddUserEvent_Ljava_lang_String_IIHandler")]
			public virtual unsafe Bundle TripAddUserEvent (string name, int id, int maxTime) {
				// Owned local reference, deleted in the finally whether or not the call succeeds.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* args = stackalloc JniArgumentValue [3];
					args [0] = new JniArgumentValue (native_name);
					args [1] = new JniArgumentValue (id);
					args [2] = new JniArgumentValue (maxTime);
					JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("tripAddUserEvent.(Ljava/lang/String;II)Landroid/os/Bundle;", this, args);
					return Java.Lang.Object.GetObject<Bundle> (result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Getter for the tripEnd callback, which takes one int and returns a reference.
			/// </summary>
			static Delegate GetTripEnd_IHandler () {
				if (cb_tripEnd_I == null)
					cb_tripEnd_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_TripEnd_I));
				return cb_tripEnd_I;
			}

			/// <summary>
			/// Resolves the peer and forwards maxTime to the possibly overridden TripEnd.
			/// </summary>
			static IntPtr n_TripEnd_I (IntPtr jnienv, IntPtr native__this, int maxTime) {
				var self = Java.Lang.Object.GetObject<IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (self.TripEnd (maxTime));
			}

			[Register ("tripEnd", "(I)Landroid/os/Bundle;", "GetTripEnd_IHandler")]
			public virtual unsafe Bundle TripEnd (int maxTime) {
				// One int slot; no try/finally is needed because nothing here owns a reference.
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (maxTime);
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod ("tripEnd.(I)Landroid/os/Bundle;", this, args);
				return Java.Lang.Object.GetObject<Bundle> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Creates and caches the tripStart callback delegate in the same way as the other
			/// getters, using the reference-plus-two-ints delegate type shared with setRoute and
			/// tripAddUserEvent.
			/// </summary>
			static Delegate GetTripStart_Ljava_lang_String_IIHandler () {
				if (cb_tripStart_Ljava_lang_String_II == null)
					cb_tripStart_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLII_L (n_TripStart_Ljava_lang_String_II));
				return cb_tripStart_Ljava_lang_String_II;
			}
		}
	}
}

/*
 * Exposes a Java date-picking dialog fragment to C# by sending each member through JNI to the Java
 * class com/android/datetimepicker/date/DatePickerDialog, and by letting Java reach managed
 * overrides through static n_ callbacks. Outbound calls follow one pattern: look up a method ID
 * once against class_ref and cache it, pack the arguments into a stack-allocated JValue array,
 * then call virtually, or nonvirtually through ThresholdClass when the object is a managed
 * subclass. Inbound callbacks come from cached Get…Handler delegates, which turn raw handles back
 * into managed peers before calling the virtual member. Nested invoker classes wrap Java listener
 * objects, and implementor classes are Java-visible listeners that raise C# delegates; the DateSet
 * event connects one implementor to SetOnDateSetListener.
 */
using System;
using Android.Runtime;

namespace Android.LollipopDateTimePicker.Date {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']"
	[global::Android.Runtime.Register ("com/android/datetimepicker/date/DatePickerDialog", DoNotGenerateAcw=true)]
	public class DatePickerDialog : global::Android.App.DialogFragment, global::Android.Views.View.IOnClickListener, global::Android.LollipopDateTimePicker.Date.IDatePickerController {
		/// <summary>
		/// The runtime uses this constructor to wrap a Java instance that already exists, such as
		/// one returned by NewInstance or a Java callback; transfer says whether the wrapper takes
		/// over the incoming reference.
		/// </summary>
		protected DatePickerDialog (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached JNI method ID of the Java no-argument constructor; it stays zero until the first
		/// direct construction of this exact type.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/constructor[@name='DatePickerDialog' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public DatePickerDialog ()
			: base (((IntPtr) 0), JniHandleOwnership.DoNotTransfer)
		{
			// When the peer is being created around an existing Java object, Handle is already
			// set, and creating a second Java instance here would orphan the first.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass needs an instance of its own registered Java class rather than
			// the base Java class, so that Java-side calls to overridden methods come back to the
			// subclass.
			if (GetType () != typeof (DatePickerDialog)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				// The two-step create binds the handle with SetHandle before the Java constructor
				// runs, so any callback made during construction already finds this peer.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor ID is looked up once and reused by every later direct construction
			// of DatePickerDialog.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor on the object allocated just above; the local reference
			// has already passed to this wrapper through TransferLocalRef.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Storage that class_ref hands to JNIEnv.FindClass, which fills it on first use so later
		/// lookups reuse the same class reference.
		/// </summary>
		internal static IntPtr java_class_handle;

		#region "Event implementation for Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListener"

		/// <summary>
		/// Method ID for setOnDateSetListener, resolved on first call and shared by every instance.
		/// </summary>
		static IntPtr id_setOnDateSetListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setOnDateSetListener' and count(parameter)=1 and parameter[1][@type='com.android.datetimepicker.date.DatePickerDialog.OnDateSetListener']]"
		[Register ("setOnDateSetListener", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateSetListener;)V", "GetSetOnDateSetListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_Handler")]
		public virtual unsafe void SetOnDateSetListener (global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListener p0)
		{
			const string __id = "setOnDateSetListener.(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateSetListener;)V";

			// The listener is turned into a local JNI reference for the call; the DateSet remove
			// path passes null here to clear the Java-side listener.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				// Holds the one JNI argument; stack memory is enough because the array is only
				// needed during the synchronous call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

							// The ID comes from class_ref, the base Java class, so it is valid on
							// any instance including subclass objects.
							if (id_setOnDateSetListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_ == IntPtr.Zero)
						id_setOnDateSetListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_ = JNIEnv.GetMethodID (class_ref, "setOnDateSetListener", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateSetListener;)V");

					// An exact DatePickerDialog gets a normal virtual call; a managed subclass
					// gets a nonvirtual call to the base Java method, so that a C# override
					// calling base reaches the Java code instead of dispatching back into itself.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setOnDateSetListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnDateSetListener", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateSetListener;)V"), __args);
			} finally {
					// Freeing the local reference in finally keeps JNI local references from
					// piling up even when the Java call throws.
					JNIEnv.DeleteLocalRef (native_p0);
					// Keeps p0 reachable until the call has returned, so its finalizer cannot
					// release the Java object that native_p0 points to while Java is still using
					// it.
					global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Delegate built once and reused, so every registration of a Java subclass shares one
		/// native entry point.
		/// </summary>
		static Delegate cb_setOnDateSetListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute above names this method; the runtime calls it when a Java-side
		/// subclass needs a native entry for setOnDateSetListener.
		/// </summary>
		static Delegate GetSetOnDateSetListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_Handler ()
		{
			if (cb_setOnDateSetListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_ == null)
				cb_setOnDateSetListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnDateSetListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_);
			return cb_setOnDateSetListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_;
		}

		/// <summary>
		/// Entry point Java calls when the Java method is overridden by a managed subclass; it
		/// rebuilds managed objects from the raw handles and goes through the virtual C# member.
		/// </summary>
		static void n_SetOnDateSetListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer because the JNI arguments belong to the calling Java frame, so the
			// wrapper must not free them.
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener handle becomes its managed peer, or an invoker wrapper when the Java
			// object has no managed peer.
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListener p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnDateSetListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Tracks the implementor installed for DateSet, held weakly so that it does not keep the
		/// implementor alive on its own.
		/// </summary>
		WeakReference weak_implementor_SetOnDateSetListener;

		/// <summary>
		/// Subscribing routes Java onDateSet calls into C# handlers through one shared implementor
		/// installed as the dialog's Java listener.
		/// </summary>
		public event EventHandler<DateSetEventArgs> DateSet {
			add {
				// EventHelper reuses the implementor in the weak reference when it is still alive;
				// otherwise it builds one with the factory and installs it through
				// SetOnDateSetListener, then adds the handler to its delegate.
				global::Java.Interop.EventHelper.AddEventHandler<global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListener, global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListenerImplementor> (
						ref weak_implementor_SetOnDateSetListener,
						__CreateIOnDateSetListenerImplementor,
						SetOnDateSetListener,
						(__h) => __h.Handler += value);
			}
			// Unsubscribing removes the handler and clears the Java-side listener once no handlers
			// remain.
			remove {
				// __IsEmpty reports when the implementor's Handler has become null, and only then
				// does the lambda call SetOnDateSetListener(null).
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListener, global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListenerImplementor> (
						ref weak_implementor_SetOnDateSetListener,
						global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListenerImplementor.__IsEmpty,
						(__v) => SetOnDateSetListener (null),
						(__h) => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Passing this makes the dialog the sender that every DateSet handler receives.
		/// </summary>
		global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListenerImplementor __CreateIOnDateSetListenerImplementor ()
		{
			return new global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListenerImplementor (this);
		}
		#endregion

		/// <summary>
		/// Method ID for registerOnDateChangedListener, filled on the first call.
		/// </summary>
		static IntPtr id_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='registerOnDateChangedListener' and count(parameter)=1 and parameter[1][@type='com.android.datetimepicker.date.DatePickerDialog.OnDateChangedListener']]"
		[Register ("registerOnDateChangedListener", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener;)V", "GetRegisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_Handler")]
		public virtual unsafe void RegisterOnDateChangedListener (global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener p0)
		{
			const string __id = "registerOnDateChangedListener.(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener;)V";

			// Converts the listener to a local reference that lives only for this call; it is
			// freed in the finally block.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

							// The lookup happens only while the cached ID is still zero, so later
							// calls skip it.
							if (id_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ == IntPtr.Zero)
						id_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ = JNIEnv.GetMethodID (class_ref, "registerOnDateChangedListener", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener;)V");

					// Same choice as the other wrappers: virtual call for the exact type,
					// nonvirtual base call for managed subclasses, so that overrides calling base
					// do not recurse.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "registerOnDateChangedListener", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener;)V"), __args);
			} finally {
					// Releasing the reference does not unregister anything; the Java side keeps
					// whatever reference it stored for the listener.
					JNIEnv.DeleteLocalRef (native_p0);
					global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_;
#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the native delegate that Java subclasses use to reach a managed
		/// override of registerOnDateChangedListener.
		/// </summary>
		static Delegate GetRegisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_Handler ()
		{
			if (cb_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ == null)
				cb_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RegisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_);
			return cb_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_;
		}

		/// <summary>
		/// Rebuilds the dialog and listener peers from the handles without taking ownership of
		/// them, then calls the virtual member.
		/// </summary>
		static void n_RegisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RegisterOnDateChangedListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for unregisterOnDateChangedListener; the pattern matches the register call
		/// above with a different Java method.
		/// </summary>
		static IntPtr id_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='unregisterOnDateChangedListener' and count(parameter)=1 and parameter[1][@type='com.android.datetimepicker.date.DatePickerDialog.OnDateChangedListener']]"
		[Register ("unregisterOnDateChangedListener", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener;)V", "GetUnregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_Handler")]
		public virtual unsafe void UnregisterOnDateChangedListener (global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener p0)
		{
			const string __id = "unregisterOnDateChangedListener.(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener;)V";

			// The listener handle handed to Java must refer to the same Java object that was
			// registered, so callers should pass the same wrapper instance they registered.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

							if (id_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ == IntPtr.Zero)
						id_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ = JNIEnv.GetMethodID (class_ref, "unregisterOnDateChangedListener", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener;)V");

					// A managed subclass is sent to the base Java implementation by a nonvirtual
					// call, with its method ID looked up on each call.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unregisterOnDateChangedListener", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener;)V"), __args);
			} finally {
					JNIEnv.DeleteLocalRef (native_p0);
					global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_;
#pragma warning disable 0169
		/// <summary>
		/// Cached handler delegate for Java subclasses overriding unregisterOnDateChangedListener.
		/// </summary>
		static Delegate GetUnregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_Handler ()
		{
			if (cb_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ == null)
				cb_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UnregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_);
			return cb_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_;
		}

		/// <summary>
		/// Marshals Java's arguments into managed objects and calls the virtual C# member.
		/// </summary>
		static void n_UnregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.UnregisterOnDateChangedListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setYearRange, whose two int arguments go across by value.
		/// </summary>
		static IntPtr id_setYearRange_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='setYearRange' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setYearRange", "(II)V", "GetSetYearRange_IIHandler")]
		public virtual unsafe void SetYearRange (int p0, int p1)
		{
			const string __id = "setYearRange.(II)V";

			// Both ints are copied into JValues; there are no object references, so no try/finally
			// cleanup is needed.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
						if (id_setYearRange_II == IntPtr.Zero)
					id_setYearRange_II = JNIEnv.GetMethodID (class_ref, "setYearRange", "(II)V");

				// Choice between virtual and nonvirtual calls as in the other wrappers; the values
				// pass through unchanged, so any range check belongs to the Java side.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setYearRange_II, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setYearRange", "(II)V"), __args);
		}

		static Delegate cb_setYearRange_II;
#pragma warning disable 0169
		/// <summary>
		/// Native delegate for Java subclasses overriding setYearRange, created once and reused.
		/// </summary>
		static Delegate GetSetYearRange_IIHandler ()
		{
			if (cb_setYearRange_II == null)
				cb_setYearRange_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_SetYearRange_II);
			return cb_setYearRange_II;
		}

		/// <summary>
		/// The primitive arguments arrive as plain ints and need no conversion before the virtual
		/// call.
		/// </summary>
		static void n_SetYearRange_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetYearRange (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the MinDate getter; the setter has its own ID on the next line.
		/// </summary>
		static IntPtr id_getMinDate;
		static IntPtr id_setMinDate_Ljava_util_Calendar_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getMinDate' and count(parameter)=0]"
		public virtual unsafe global::Java.Util.Calendar MinDate {
			[Register ("getMinDate", "()Ljava/util/Calendar;", "GetGetMinDateHandler")]
			get {
				const string __id = "getMinDate.()Ljava/util/Calendar;";
				
				// Lazily resolves the getter ID against the base Java class.
				if (id_getMinDate == IntPtr.Zero)
					id_getMinDate = JNIEnv.GetMethodID (class_ref, "getMinDate", "()Ljava/util/Calendar;");
				// TransferLocalRef gives the returned Calendar wrapper ownership of the local
				// reference that the Java call produced, so nothing else frees it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (JNIEnv.CallObjectMethod  (Handle, id_getMinDate), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMinDate", "()Ljava/util/Calendar;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setMinDate", "(Ljava/util/Calendar;)V", "GetSetMinDate_Ljava_util_Calendar_Handler")]
			set {
				const string __id = "setMinDate.(Ljava/util/Calendar;)V";
				
				// The Calendar goes across as a local reference that the finally block releases.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);

					if (id_setMinDate_Ljava_util_Calendar_ == IntPtr.Zero)
						id_setMinDate_Ljava_util_Calendar_ = JNIEnv.GetMethodID (class_ref, "setMinDate", "(Ljava/util/Calendar;)V");
					// Virtual or nonvirtual setter call, chosen by whether this is the exact
					// wrapper type.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setMinDate_Ljava_util_Calendar_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMinDate", "(Ljava/util/Calendar;)V"), __args);
				} finally {
					// Release and KeepAlive follow the same order as in the methods: free the
					// local reference, then allow the Calendar wrapper to be collected.
					JNIEnv.DeleteLocalRef (native_value);
					global::System.GC.KeepAlive (value);
				}

			}
		}

		static Delegate cb_getMinDate;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the native delegate used when a Java subclass overrides getMinDate.
		/// </summary>
		static Delegate GetGetMinDateHandler ()
		{
			if (cb_getMinDate == null)
				cb_getMinDate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMinDate);
			return cb_getMinDate;
		}

		/// <summary>
		/// Java expects a JNI reference back, so the managed Calendar is converted rather than
		/// returned directly.
		/// </summary>
		static IntPtr n_GetMinDate (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference that the calling Java frame then owns.
			return JNIEnv.ToLocalJniHandle (__this.MinDate);
		}
#pragma warning restore 0169

		static Delegate cb_setMinDate_Ljava_util_Calendar_;
#pragma warning disable 0169
		static Delegate GetSetMinDate_Ljava_util_Calendar_Handler ()
		{
			if (cb_setMinDate_Ljava_util_Calendar_ == null)
				cb_setMinDate_Ljava_util_Calendar_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMinDate_Ljava_util_Calendar_);
			return cb_setMinDate_Ljava_util_Calendar_;
		}

		/// <summary>
		/// Handles a Java call to setMinDate on a managed subclass by assigning the MinDate
		/// property.
		/// </summary>
		static void n_SetMinDate_Ljava_util_Calendar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Calendar handle is wrapped without taking ownership, since the calling
			// frame still owns it.
			global::Java.Util.Calendar p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.MinDate = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getMinYear; MinYear has no setter, so there is no matching set ID or
		/// handler.
		/// </summary>
		static IntPtr id_getMinYear;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getMinYear' and count(parameter)=0]"
		public virtual unsafe int MinYear {
			[Register ("getMinYear", "()I", "GetGetMinYearHandler")]
			get {
				const string __id = "getMinYear.()I";
				
				if (id_getMinYear == IntPtr.Zero)
					id_getMinYear = JNIEnv.GetMethodID (class_ref, "getMinYear", "()I");
				// Returns the Java int directly, since primitive results need no reference
				// handling.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getMinYear);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMinYear", "()I"));
			}
		}

		static Delegate cb_getMinYear;
#pragma warning disable 0169
		static Delegate GetGetMinYearHandler ()
		{
			if (cb_getMinYear == null)
				cb_getMinYear = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMinYear);
			return cb_getMinYear;
		}

		/// <summary>
		/// Lets a Java subclass read MinYear through a managed override.
		/// </summary>
		static int n_GetMinYear (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MinYear;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs for the MaxDate getter and setter, resolved separately on first use.
		/// </summary>
		static IntPtr id_getMaxDate;
		static IntPtr id_setMaxDate_Ljava_util_Calendar_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getMaxDate' and count(parameter)=0]"
		public virtual unsafe global::Java.Util.Calendar MaxDate {
			[Register ("getMaxDate", "()Ljava/util/Calendar;", "GetGetMaxDateHandler")]
			get {
				const string __id = "getMaxDate.()Ljava/util/Calendar;";
				
				if (id_getMaxDate == IntPtr.Zero)
					id_getMaxDate = JNIEnv.GetMethodID (class_ref, "getMaxDate", "()Ljava/util/Calendar;");
				// As with MinDate, the wrapper takes ownership of the returned local reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (JNIEnv.CallObjectMethod  (Handle, id_getMaxDate), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMaxDate", "()Ljava/util/Calendar;")), JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setMaxDate", "(Ljava/util/Calendar;)V", "GetSetMaxDate_Ljava_util_Calendar_Handler")]
			set {
				const string __id = "setMaxDate.(Ljava/util/Calendar;)V";
				
				// Setter marshaling mirrors MinDate: local reference, JValue array, and cleanup in
				// finally.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);

					if (id_setMaxDate_Ljava_util_Calendar_ == IntPtr.Zero)
						id_setMaxDate_Ljava_util_Calendar_ = JNIEnv.GetMethodID (class_ref, "setMaxDate", "(Ljava/util/Calendar;)V");
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setMaxDate_Ljava_util_Calendar_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMaxDate", "(Ljava/util/Calendar;)V"), __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
					global::System.GC.KeepAlive (value);
				}

			}
		}

		static Delegate cb_getMaxDate;
#pragma warning disable 0169
		static Delegate GetGetMaxDateHandler ()
		{
			if (cb_getMaxDate == null)
				cb_getMaxDate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMaxDate);
			return cb_getMaxDate;
		}

		/// <summary>
		/// Converts the managed MaxDate into a local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetMaxDate (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.MaxDate);
		}
#pragma warning restore 0169

		static Delegate cb_setMaxDate_Ljava_util_Calendar_;
#pragma warning disable 0169
		static Delegate GetSetMaxDate_Ljava_util_Calendar_Handler ()
		{
			if (cb_setMaxDate_Ljava_util_Calendar_ == null)
				cb_setMaxDate_Ljava_util_Calendar_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMaxDate_Ljava_util_Calendar_);
			return cb_setMaxDate_Ljava_util_Calendar_;
		}

		/// <summary>
		/// Entry for Java calling setMaxDate on a managed subclass, which goes through the property
		/// setter.
		/// </summary>
		static void n_SetMaxDate_Ljava_util_Calendar_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.Calendar p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.MaxDate = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getMaxYear, the read-only counterpart of MinYear.
		/// </summary>
		static IntPtr id_getMaxYear;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getMaxYear' and count(parameter)=0]"
		public virtual unsafe int MaxYear {
			[Register ("getMaxYear", "()I", "GetGetMaxYearHandler")]
			get {
				const string __id = "getMaxYear.()I";
				
				if (id_getMaxYear == IntPtr.Zero)
					id_getMaxYear = JNIEnv.GetMethodID (class_ref, "getMaxYear", "()I");
				// Primitive return value, so there is no conversion or reference cleanup.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getMaxYear);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMaxYear", "()I"));
			}
		}

		static Delegate cb_getMaxYear;
#pragma warning disable 0169
		static Delegate GetGetMaxYearHandler ()
		{
			if (cb_getMaxYear == null)
				cb_getMaxYear = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaxYear);
			return cb_getMaxYear;
		}

		static int n_GetMaxYear (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaxYear;
		}
#pragma warning restore 0169

		/// <summary>
		/// Separate cached IDs for the FirstDayOfWeek getter and setter.
		/// </summary>
		static IntPtr id_getFirstDayOfWeek;
		static IntPtr id_setFirstDayOfWeek_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getFirstDayOfWeek' and count(parameter)=0]"
		public virtual unsafe int FirstDayOfWeek {
			[Register ("getFirstDayOfWeek", "()I", "GetGetFirstDayOfWeekHandler")]
			get {
				const string __id = "getFirstDayOfWeek.()I";
				
				if (id_getFirstDayOfWeek == IntPtr.Zero)
					id_getFirstDayOfWeek = JNIEnv.GetMethodID (class_ref, "getFirstDayOfWeek", "()I");
				// Reads the int from Java; the managed side does not interpret its value.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getFirstDayOfWeek);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFirstDayOfWeek", "()I"));
			}
			[Register ("setFirstDayOfWeek", "(I)V", "GetSetFirstDayOfWeek_IHandler")]
			set {
				const string __id = "setFirstDayOfWeek.(I)V";
				
				// A single int argument is packed for setFirstDayOfWeek with no reference cleanup.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);

				if (id_setFirstDayOfWeek_I == IntPtr.Zero)
					id_setFirstDayOfWeek_I = JNIEnv.GetMethodID (class_ref, "setFirstDayOfWeek", "(I)V");
				// The setter passes the value through as given, choosing virtual or nonvirtual
				// dispatch by runtime type.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setFirstDayOfWeek_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFirstDayOfWeek", "(I)V"), __args);
			}
		}

		static Delegate cb_getFirstDayOfWeek;
#pragma warning disable 0169
		static Delegate GetGetFirstDayOfWeekHandler ()
		{
			if (cb_getFirstDayOfWeek == null)
				cb_getFirstDayOfWeek = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFirstDayOfWeek);
			return cb_getFirstDayOfWeek;
		}

		/// <summary>
		/// Lets Java read FirstDayOfWeek through a managed override.
		/// </summary>
		static int n_GetFirstDayOfWeek (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FirstDayOfWeek;
		}
#pragma warning restore 0169

		static Delegate cb_setFirstDayOfWeek_I;
#pragma warning disable 0169
		static Delegate GetSetFirstDayOfWeek_IHandler ()
		{
			if (cb_setFirstDayOfWeek_I == null)
				cb_setFirstDayOfWeek_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFirstDayOfWeek_I);
			return cb_setFirstDayOfWeek_I;
		}

		/// <summary>
		/// Lets Java assign FirstDayOfWeek through a managed override of the property setter.
		/// </summary>
		static void n_SetFirstDayOfWeek_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FirstDayOfWeek = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for initialize, which takes a listener and three ints.
		/// </summary>
		static IntPtr id_initialize_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='initialize' and count(parameter)=4 and parameter[1][@type='com.android.datetimepicker.date.DatePickerDialog.OnDateSetListener'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("initialize", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateSetListener;III)V", "GetInitialize_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_IIIHandler")]
		public virtual unsafe void Initialize (global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListener p0, int p1, int p2, int p3)
		{
			const string __id = "initialize.(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateSetListener;III)V";

			// Only the listener needs a JNI reference; p1 to p3 are passed as plain ints.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				// Four JValues in parameter order: the listener handle, then p1, p2 and p3.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);

							if (id_initialize_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_III == IntPtr.Zero)
						id_initialize_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_III = JNIEnv.GetMethodID (class_ref, "initialize", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateSetListener;III)V");

					// An instance method, so it uses the same threshold-based dispatch as the
					// other members.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_initialize_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_III, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initialize", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateSetListener;III)V"), __args);
			} finally {
					// The temporary listener reference is released after the call whether or not
					// it threw.
					JNIEnv.DeleteLocalRef (native_p0);
					global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_initialize_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_III;
#pragma warning disable 0169
		static Delegate GetInitialize_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_IIIHandler ()
		{
			if (cb_initialize_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_III == null)
				cb_initialize_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int>) n_Initialize_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_III);
			return cb_initialize_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_III;
		}

		/// <summary>
		/// Converts the listener handle and forwards the three ints unchanged to the virtual
		/// Initialize.
		/// </summary>
		static void n_Initialize_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_III (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListener p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Initialize (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the static factory newInstance; its Register entry names no handler
		/// because a static method cannot be overridden.
		/// </summary>
		static IntPtr id_newInstance_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='newInstance' and count(parameter)=4 and parameter[1][@type='com.android.datetimepicker.date.DatePickerDialog.OnDateSetListener'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("newInstance", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateSetListener;III)Lcom/android/datetimepicker/date/DatePickerDialog;", "")]
		public static unsafe global::Android.LollipopDateTimePicker.Date.DatePickerDialog NewInstance (global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListener p0, int p1, int p2, int p3)
		{
			const string __id = "newInstance.(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateSetListener;III)Lcom/android/datetimepicker/date/DatePickerDialog;";

			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// Uses GetStaticMethodID because newInstance is static; an instance lookup would
				// not find it.
				if (id_newInstance_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_III == IntPtr.Zero)
					id_newInstance_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_III = JNIEnv.GetStaticMethodID (class_ref, "newInstance", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateSetListener;III)Lcom/android/datetimepicker/date/DatePickerDialog;");

				// No threshold check here since static calls have no virtual dispatch; the
				// returned dialog wrapper owns the local reference that Java returns.
				return global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newInstance_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateSetListener_III, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
					JNIEnv.DeleteLocalRef (native_p0);
					global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Method ID for onClick, which fulfils the View.IOnClickListener interface this class
		/// implements.
		/// </summary>
		static IntPtr id_onClick_Landroid_view_View_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='onClick' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("onClick", "(Landroid/view/View;)V", "GetOnClick_Landroid_view_View_Handler")]
		public virtual unsafe void OnClick (global::Android.Views.View p0)
		{
			const string __id = "onClick.(Landroid/view/View;)V";

			// The clicked View is passed to Java as a temporary local reference.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

							if (id_onClick_Landroid_view_View_ == IntPtr.Zero)
						id_onClick_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onClick", "(Landroid/view/View;)V");

					// A subclass overriding OnClick reaches the Java implementation only through
					// this nonvirtual branch when it calls base.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_onClick_Landroid_view_View_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onClick", "(Landroid/view/View;)V"), __args);
			} finally {
					JNIEnv.DeleteLocalRef (native_p0);
					global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_onClick_Landroid_view_View_;
#pragma warning disable 0169
		static Delegate GetOnClick_Landroid_view_View_Handler ()
		{
			if (cb_onClick_Landroid_view_View_ == null)
				cb_onClick_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnClick_Landroid_view_View_);
			return cb_onClick_Landroid_view_View_;
		}

		/// <summary>
		/// Java click events on a managed subclass come through here and reach the C# OnClick
		/// override.
		/// </summary>
		static void n_OnClick_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnClick (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Every outbound call looks up its method ID against this class reference.
		/// </summary>
		internal static IntPtr class_ref {
			// FindClass with a ref field returns the cached handle once java_class_handle is set,
			// so the class is found only on first use.
			get { return JNIEnv.FindClass ("com/android/datetimepicker/date/DatePickerDialog", ref  java_class_handle); }
		}

		/// <summary>
		/// The class used for nonvirtual calls from managed subclasses; for this wrapper it is the
		/// base Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every member to decide whether a call needs nonvirtual
		/// dispatch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DatePickerDialog); }
		}

		/// <summary>
		/// Method ID for getSelectedDay, which returns a MonthAdapter.CalendarDay object.
		/// </summary>
		static IntPtr id_getSelectedDay;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='getSelectedDay' and count(parameter)=0]"
		public virtual unsafe global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay SelectedDay {
			[Register ("getSelectedDay", "()Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;", "GetGetSelectedDayHandler")]
			get {
				const string __id = "getSelectedDay.()Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;";
				
				if (id_getSelectedDay == IntPtr.Zero)
					id_getSelectedDay = JNIEnv.GetMethodID (class_ref, "getSelectedDay", "()Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;");
				// The CalendarDay wrapper takes ownership of the local reference returned by Java.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay> (JNIEnv.CallObjectMethod  (Handle, id_getSelectedDay), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSelectedDay", "()Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSelectedDay;
#pragma warning disable 0169
		static Delegate GetGetSelectedDayHandler ()
		{
			if (cb_getSelectedDay == null)
				cb_getSelectedDay = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSelectedDay);
			return cb_getSelectedDay;
		}

		/// <summary>
		/// Converts the managed SelectedDay into a local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetSelectedDay (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SelectedDay);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for tryVibrate, a call with no arguments and no result.
		/// </summary>
		static IntPtr id_tryVibrate;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='tryVibrate' and count(parameter)=0]"
		[Register ("tryVibrate", "()V", "GetTryVibrateHandler")]
		public virtual unsafe void TryVibrate ()
		{
			const string __id = "tryVibrate.()V";
			
						// Resolved once; the calls below pass no argument array because the
						// signature is ()V.
						if (id_tryVibrate == IntPtr.Zero)
					id_tryVibrate = JNIEnv.GetMethodID (class_ref, "tryVibrate", "()V");

				// Same dispatch rule as the other members, without arguments.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_tryVibrate);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "tryVibrate", "()V"));
		}

		static Delegate cb_tryVibrate;
#pragma warning disable 0169
		static Delegate GetTryVibrateHandler ()
		{
			if (cb_tryVibrate == null)
				cb_tryVibrate = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_TryVibrate);
			return cb_tryVibrate;
		}

		/// <summary>
		/// Java reaches a managed TryVibrate override through this entry point.
		/// </summary>
		static void n_TryVibrate (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TryVibrate ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onDayOfMonthSelected, which takes three ints.
		/// </summary>
		static IntPtr id_onDayOfMonthSelected_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='onDayOfMonthSelected' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("onDayOfMonthSelected", "(III)V", "GetOnDayOfMonthSelected_IIIHandler")]
		public virtual unsafe void OnDayOfMonthSelected (int p0, int p1, int p2)
		{
			const string __id = "onDayOfMonthSelected.(III)V";

			// p0, p1 and p2 are packed in order as plain int JValues.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
						if (id_onDayOfMonthSelected_III == IntPtr.Zero)
					id_onDayOfMonthSelected_III = JNIEnv.GetMethodID (class_ref, "onDayOfMonthSelected", "(III)V");

				// Forwards the three values to Java without changing them.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onDayOfMonthSelected_III, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDayOfMonthSelected", "(III)V"), __args);
		}

		static Delegate cb_onDayOfMonthSelected_III;
#pragma warning disable 0169
		static Delegate GetOnDayOfMonthSelected_IIIHandler ()
		{
			if (cb_onDayOfMonthSelected_III == null)
				cb_onDayOfMonthSelected_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int>) n_OnDayOfMonthSelected_III);
			return cb_onDayOfMonthSelected_III;
		}

		/// <summary>
		/// Passes the three ints from Java straight to the virtual C# method.
		/// </summary>
		static void n_OnDayOfMonthSelected_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDayOfMonthSelected (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for onYearSelected, which takes one int.
		/// </summary>
		static IntPtr id_onYearSelected_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog']/method[@name='onYearSelected' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onYearSelected", "(I)V", "GetOnYearSelected_IHandler")]
		public virtual unsafe void OnYearSelected (int p0)
		{
			const string __id = "onYearSelected.(I)V";

			// One int argument, packed without any reference handling.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
						if (id_onYearSelected_I == IntPtr.Zero)
					id_onYearSelected_I = JNIEnv.GetMethodID (class_ref, "onYearSelected", "(I)V");

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onYearSelected_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onYearSelected", "(I)V"), __args);
		}

		static Delegate cb_onYearSelected_I;
#pragma warning disable 0169
		static Delegate GetOnYearSelected_IHandler ()
		{
			if (cb_onYearSelected_I == null)
				cb_onYearSelected_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnYearSelected_I);
			return cb_onYearSelected_I;
		}

		/// <summary>
		/// Entry for Java subclasses, forwarding the int to the managed override.
		/// </summary>
		static void n_OnYearSelected_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnYearSelected (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog.OnDateChangedListener']"
		[Register ("com/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener", "", "Android.LollipopDateTimePicker.Date.DatePickerDialog/IOnDateChangedListenerInvoker")]
		public interface IOnDateChangedListener : IJavaObject, IDisposable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog.OnDateChangedListener']/method[@name='onDateChanged' and count(parameter)=0]"
			[Register ("onDateChanged", "()V", "GetOnDateChangedHandler:Android.LollipopDateTimePicker.Date.DatePickerDialog/IOnDateChangedListenerInvoker, Android.LollipopDateTimePicker")]
			void OnDateChanged ();

		}
		/// <summary>
		/// Wraps a Java OnDateChangedListener that has no managed peer, so C# code can call its
		/// onDateChanged; the interface's Register attribute names this invoker for that purpose.
		/// </summary>
		[global::Android.Runtime.Register ("com/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener", DoNotGenerateAcw=true)]
		internal class IOnDateChangedListenerInvoker : global::Java.Lang.Object, IOnDateChangedListener {

			/// <summary>
			/// Interface class reference, found once when the type is initialized and used only by
			/// Validate to check incoming handles.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener");
			/// <summary>
			/// Global reference to the wrapped object's own runtime class, held per instance
			/// because different listeners can have different Java classes.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Turns a handle into the managed listener, reusing an existing peer when there is
			/// one.
			/// </summary>
			public static IOnDateChangedListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so a handle of the wrong Java type is rejected
			/// before any wrapper state is created.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// A handle whose object does not implement OnDateChangedListener raises
				// InvalidCastException naming its actual Java class.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.android.datetimepicker.date.DatePickerDialog.OnDateChangedListener"));
				return handle;
			}

			/// <summary>
			/// Releases the per-instance global class reference before the base class drops the
			/// object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				// The zero check together with the reset below make a second Dispose harmless
				// instead of deleting the global reference twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs first as the argument to the base constructor, then the object's class
			/// is captured for method lookup.
			/// </summary>
			public IOnDateChangedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass gives a local reference; it is promoted to a global reference so
				// it stays valid after this JNI frame ends, and the local reference is freed
				// straight away.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Returns the object's own class, so ThresholdClass matches the wrapped instance
			/// rather than the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			/// <summary>
			/// Compared against GetType() by base-class machinery; for an invoker the two always
			/// match.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (IOnDateChangedListenerInvoker); }
			}

			static Delegate cb_onDateChanged;
#pragma warning disable 0169
			/// <summary>
			/// Native delegate for Java calling onDateChanged on a managed object that implements
			/// the interface, built once.
			/// </summary>
			static Delegate GetOnDateChangedHandler ()
			{
				if (cb_onDateChanged == null)
					cb_onDateChanged = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDateChanged);
				return cb_onDateChanged;
			}

			/// <summary>
			/// Looks up the managed implementation for the handle and calls its OnDateChanged.
			/// </summary>
			static void n_OnDateChanged (IntPtr jnienv, IntPtr native__this)
			{
				global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnDateChanged ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Instance-level cache because the ID is looked up on this object's own class_ref.
			/// </summary>
			IntPtr id_onDateChanged;
			/// <summary>
			/// Calls the Java listener's onDateChanged with a plain virtual call, resolving the ID
			/// on the first call.
			/// </summary>
			public void OnDateChanged ()
			{
				if (id_onDateChanged == IntPtr.Zero)
					id_onDateChanged = JNIEnv.GetMethodID (class_ref, "onDateChanged", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onDateChanged);
			}

		}

		/// <summary>
		/// Java-visible listener whose onDateChanged calls into managed code and raises the Handler
		/// delegate.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/android/datetimepicker/date/DatePickerDialog_OnDateChangedListenerImplementor")]
		internal sealed class IOnDateChangedListenerImplementor : global::Java.Lang.Object, IOnDateChangedListener {

			/// <summary>
			/// The object reported as sender to every handler invocation.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates an instance of the registered Java class with its no-argument constructor
			/// and keeps the local reference through TransferLocalRef.
			/// </summary>
			public IOnDateChangedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/android/datetimepicker/date/DatePickerDialog_OnDateChangedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Finishes Java construction after the handle is bound, matching the two-step
				// pattern in the dialog constructor.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Multicast delegate that collects subscribers; null means nobody is listening.
			/// </summary>
			public EventHandler Handler;
			/// <summary>
			/// Called from Java; raises Handler with the stored sender and empty EventArgs.
			/// </summary>
			public void OnDateChanged ()
			{
				// Copying to a local first means a handler removed by another thread between the
				// check and the call cannot cause a NullReferenceException.
				var __h = Handler;
				if (__h != null)
					__h (sender, new EventArgs ());
			}

			/// <summary>
			/// Used by event removal to decide whether the listener can be cleared on the Java
			/// side.
			/// </summary>
			internal static bool __IsEmpty (IOnDateChangedListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog.OnDateSetListener']"
		[Register ("com/android/datetimepicker/date/DatePickerDialog$OnDateSetListener", "", "Android.LollipopDateTimePicker.Date.DatePickerDialog/IOnDateSetListenerInvoker")]
		public interface IOnDateSetListener : IJavaObject, IDisposable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DatePickerDialog.OnDateSetListener']/method[@name='onDateSet' and count(parameter)=4 and parameter[1][@type='com.android.datetimepicker.date.DatePickerDialog'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
			[Register ("onDateSet", "(Lcom/android/datetimepicker/date/DatePickerDialog;III)V", "GetOnDateSet_Lcom_android_datetimepicker_date_DatePickerDialog_IIIHandler:Android.LollipopDateTimePicker.Date.DatePickerDialog/IOnDateSetListenerInvoker, Android.LollipopDateTimePicker")]
			void OnDateSet (global::Android.LollipopDateTimePicker.Date.DatePickerDialog p0, int p1, int p2, int p3);

		}
		/// <summary>
		/// Wraps a Java OnDateSetListener that has no managed peer; structured like the
		/// OnDateChangedListener invoker above.
		/// </summary>
		[global::Android.Runtime.Register ("com/android/datetimepicker/date/DatePickerDialog$OnDateSetListener", DoNotGenerateAcw=true)]
		internal class IOnDateSetListenerInvoker : global::Java.Lang.Object, IOnDateSetListener {

			/// <summary>
			/// Interface class reference, used only to validate incoming handles.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/android/datetimepicker/date/DatePickerDialog$OnDateSetListener");
			IntPtr class_ref;

			public static IOnDateSetListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListener> (handle, transfer);
			}

			/// <summary>
			/// Rejects any handle whose object is not an OnDateSetListener, reporting its real
			/// class name.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.android.datetimepicker.date.DatePickerDialog.OnDateSetListener"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference once, then lets the base class release the object
			/// handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validates the handle, then keeps a global reference to the object's class for later
			/// method lookups.
			/// </summary>
			public IOnDateSetListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// The object's own class serves as the threshold class for this wrapper.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnDateSetListenerInvoker); }
			}

			static Delegate cb_onDateSet_Lcom_android_datetimepicker_date_DatePickerDialog_III;
#pragma warning disable 0169
			static Delegate GetOnDateSet_Lcom_android_datetimepicker_date_DatePickerDialog_IIIHandler ()
			{
				if (cb_onDateSet_Lcom_android_datetimepicker_date_DatePickerDialog_III == null)
					cb_onDateSet_Lcom_android_datetimepicker_date_DatePickerDialog_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int>) n_OnDateSet_Lcom_android_datetimepicker_date_DatePickerDialog_III);
				return cb_onDateSet_Lcom_android_datetimepicker_date_DatePickerDialog_III;
			}

			/// <summary>
			/// Java's onDateSet reaches a managed listener here; the dialog argument is wrapped
			/// without taking ownership and the three ints pass through unchanged.
			/// </summary>
			static void n_OnDateSet_Lcom_android_datetimepicker_date_DatePickerDialog_III (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3)
			{
				global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListener __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateSetListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.LollipopDateTimePicker.Date.DatePickerDialog p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnDateSet (p0, p1, p2, p3);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID, tied to this object's class_ref.
			/// </summary>
			IntPtr id_onDateSet_Lcom_android_datetimepicker_date_DatePickerDialog_III;
			/// <summary>
			/// Calls onDateSet on the wrapped Java listener with the dialog and three ints.
			/// </summary>
			public unsafe void OnDateSet (global::Android.LollipopDateTimePicker.Date.DatePickerDialog p0, int p1, int p2, int p3)
			{
				if (id_onDateSet_Lcom_android_datetimepicker_date_DatePickerDialog_III == IntPtr.Zero)
					id_onDateSet_Lcom_android_datetimepicker_date_DatePickerDialog_III = JNIEnv.GetMethodID (class_ref, "onDateSet", "(Lcom/android/datetimepicker/date/DatePickerDialog;III)V");
				// The dialog goes in as its existing JNI handle; no new local reference is made,
				// so nothing needs freeing afterwards.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// Plain virtual call; invokers never need nonvirtual dispatch.
				JNIEnv.CallVoidMethod (Handle, id_onDateSet_Lcom_android_datetimepicker_date_DatePickerDialog_III, __args);
			}

		}

		/// <summary>
		/// Carries the four onDateSet arguments to DateSet handlers under the names P0 to P3.
		/// </summary>
		public class DateSetEventArgs : global::System.EventArgs {

			/// <summary>
			/// Stores the values exactly as Java passed them, without checking or converting.
			/// </summary>
			public DateSetEventArgs (global::Android.LollipopDateTimePicker.Date.DatePickerDialog p0, int p1, int p2, int p3)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
				this.p3 = p3;
			}

			/// <summary>
			/// The dialog whose date was set, exposed read-only through P0.
			/// </summary>
			global::Android.LollipopDateTimePicker.Date.DatePickerDialog p0;
			public global::Android.LollipopDateTimePicker.Date.DatePickerDialog P0 {
				get { return p0; }
			}

			int p1;
			public int P1 {
				get { return p1; }
			}

			int p2;
			public int P2 {
				get { return p2; }
			}

			int p3;
			public int P3 {
				get { return p3; }
			}
		}

		/// <summary>
		/// Java-visible OnDateSetListener that the DateSet event installs; each onDateSet call
		/// becomes a DateSet invocation.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/android/datetimepicker/date/DatePickerDialog_OnDateSetListenerImplementor")]
		internal sealed class IOnDateSetListenerImplementor : global::Java.Lang.Object, IOnDateSetListener {

			object sender;

			/// <summary>
			/// Builds the Java peer of the registered listener class and remembers the dialog
			/// passed as sender.
			/// </summary>
			public IOnDateSetListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/android/datetimepicker/date/DatePickerDialog_OnDateSetListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Subscribers of the DateSet event, added and removed by the lambdas in the event
			/// accessors.
			/// </summary>
			public EventHandler<global::Android.LollipopDateTimePicker.Date.DatePickerDialog.DateSetEventArgs> Handler;
			/// <summary>
			/// Packs Java's four arguments into DateSetEventArgs and raises Handler with the stored
			/// sender.
			/// </summary>
			public void OnDateSet (global::Android.LollipopDateTimePicker.Date.DatePickerDialog p0, int p1, int p2, int p3)
			{
				// The local copy keeps a concurrent removal from turning the call into a null
				// dereference.
				var __h = Handler;
				if (__h != null)
					__h (sender, new DateSetEventArgs (p0,p1,p2,p3));
			}

			/// <summary>
			/// True once every DateSet handler has been removed, which triggers
			/// SetOnDateSetListener(null).
			/// </summary>
			internal static bool __IsEmpty (IOnDateSetListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
	}
}

/*
 * Exposes a Java time-picker dialog fragment and its nested Java types to C# by forwarding their
 * methods across JNI. A call from C# looks up a JNI method id on first use, caches it in a static
 * field, and invokes the Java method on the wrapped handle. Static n_ callbacks run the other way,
 * turning Java calls into calls on the managed peer so that C# subclasses can override members.
 * The Threshold properties choose between virtual and nonvirtual Java calls, which keeps those two
 * paths from looping into each other. The TimeSet event is built on SetOnTimeSetListener: one
 * implementor object, held weakly, carries a multicast handler and is registered with Java while
 * it has subscribers.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace Android.LollipopDateTimePicker.Time {
	/// <summary>
	/// DoNotGenerateAcw means no Java wrapper type is made for this class, because the registered
	/// Java class already exists and this type only binds to it.
	/// </summary>
	[Register ("com/android/datetimepicker/time/TimePickerDialog", DoNotGenerateAcw=true)]
	public class TimePickerDialog : global::Android.App.DialogFragment, global::Android.LollipopDateTimePicker.Time.RadialPickerLayout.IOnValueSelectedListener {


		/// <summary>
		/// These constants repeat the values of the Java constants named in each Register
		/// attribute, so C# code can pass or compare them without a JNI lookup.
		/// </summary>
		[Register ("AM")]
		public const int Am = (int) 0;

		[Register ("AMPM_INDEX")]
		public const int AmpmIndex = (int) 2;

		[Register ("ENABLE_PICKER_INDEX")]
		public const int EnablePickerIndex = (int) 3;

		[Register ("HOUR_INDEX")]
		public const int HourIndex = (int) 0;

		[Register ("MINUTE_INDEX")]
		public const int MinuteIndex = (int) 1;

		[Register ("PM")]
		public const int Pm = (int) 1;
		/// <summary>
		/// Filled in by the first read of class_ref and reused after that; it starts at zero until
		/// a lookup has run.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// JNIEnv.FindClass with a ref argument resolves the class only while java_class_handle is
		/// still zero, so repeated reads do not repeat the lookup.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/android/datetimepicker/time/TimePickerDialog", ref java_class_handle);
			}
		}

		/// <summary>
		/// Both Threshold properties give the runtime the Java class and managed type at which this
		/// binding stops; every forwarding member compares GetType() with ThresholdType to choose
		/// its call style.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TimePickerDialog); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether the
		/// new wrapper takes over the passed reference.
		/// </summary>
		protected TimePickerDialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Holds the cached JNI id of the six-argument Java constructor; it stays zero until the
		/// first direct construction of this exact type.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_ILcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='TimePickerDialog']/constructor[@name='TimePickerDialog' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int'] and parameter[3][@type='com.android.datetimepicker.time.TimePickerDialog.OnTimeSetListener'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='boolean']]"
		[Register (".ctor", "(Landroid/content/Context;ILcom/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener;IIZ)V", "")]
		public unsafe TimePickerDialog (global::Android.Content.Context p0, int p1, global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListener p2, int p3, int p4, bool p5) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached, the Java object was created first and this managed
			// peer is only being linked to it, so creating another Java instance would be wrong.
			if (Handle != IntPtr.Zero)
				return;

			// For a C# subclass, the Java object must be an instance of the subclass's own Java
			// type so that Java calls reach its overrides, so the instance is created from the
			// runtime type and the signature string instead of from class_ref.
			if (GetType () != typeof (TimePickerDialog)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;ILcom/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener;IIZ)V", new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5)),
						JniHandleOwnership.TransferLocalRef);
				// Creation is split in two: Start allocates and SetHandle links the handle first,
				// then Finish runs the Java constructor, so any call back into C# made during
				// construction can already find this peer.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;ILcom/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener;IIZ)V", new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
				return;
			}

			// The method id is resolved once against the Java class and stored in the static
			// field, so later constructions skip the lookup.
			if (id_ctor_Landroid_content_Context_ILcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ILcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;ILcom/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener;IIZ)V");
			// TransferLocalRef hands the returned local reference to SetHandle, which takes
			// ownership of it; it is not released here.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_ILcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_ILcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
		}

		/// <summary>
		/// Cached JNI id of the no-argument Java constructor; the constructor below follows the
		/// same steps as the six-argument one, with an empty argument list.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='TimePickerDialog']/constructor[@name='TimePickerDialog' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe TimePickerDialog () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			if (GetType () != typeof (TimePickerDialog)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// Reached only when GetType() is exactly TimePickerDialog; subclasses returned earlier
			// through the type-based path.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Delegate created on first request and kept so that the same instance is reused every
		/// time the runtime binds the Java isThemeDark method to C#.
		/// </summary>
		static Delegate cb_isThemeDark;
		[global::Android.Runtime.Register ("isThemeDark", "()Z", "GetIsThemeDarkHandler")]
		static Delegate GetIsThemeDarkHandler ()
		{
			// The null check makes creation lazy; JNINativeWrapper.CreateDelegate wraps
			// n_IsThemeDark so that it can be called from Java.
			if (cb_isThemeDark == null)
				cb_isThemeDark = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsThemeDark);
			return cb_isThemeDark;
		}

		/// <summary>
		/// Entry point for Java calls to isThemeDark on an object with a C# subclass; it finds the
		/// managed peer and reads the virtual ThemeDark property, so a C# override answers.
		/// </summary>
		static bool n_IsThemeDark (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer means the JNI reference stays owned by the Java caller; GetObject only
			// looks up or wraps the peer.
			global::Android.LollipopDateTimePicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ThemeDark;
		}

		static Delegate cb_setThemeDark_Z;
		[global::Android.Runtime.Register ("setThemeDark", "(Z)V", "GetSetThemeDark_ZHandler")]
		static Delegate GetSetThemeDark_ZHandler ()
		{
			if (cb_setThemeDark_Z == null)
				cb_setThemeDark_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetThemeDark_Z);
			return cb_setThemeDark_Z;
		}

		/// <summary>
		/// Java-to-C# path for setThemeDark; it assigns through the virtual property so that an
		/// overriding setter runs.
		/// </summary>
		static void n_SetThemeDark_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Android.LollipopDateTimePicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ThemeDark = p0;
		}

		/// <summary>
		/// Ids for the getter and setter, each resolved on first use of its accessor and then
		/// reused.
		/// </summary>
		static IntPtr id_isThemeDark;
		static IntPtr id_setThemeDark_Z;
		/// <summary>
		/// Reads and writes go to the Java isThemeDark and setThemeDark methods; no value is stored
		/// on the C# side.
		/// </summary>
		public virtual unsafe bool ThemeDark {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='TimePickerDialog']/method[@name='isThemeDark' and count(parameter)=0]"
			[Register ("isThemeDark", "()Z", "GetIsThemeDarkHandler")]
			get {
				if (id_isThemeDark == IntPtr.Zero)
					id_isThemeDark = JNIEnv.GetMethodID (class_ref, "isThemeDark", "()Z");
				// On an exact TimePickerDialog a normal virtual call lets Java dispatch. On a C#
				// subclass, a virtual call would land in the subclass's Java type and come back
				// here through n_IsThemeDark, so the nonvirtual call on ThresholdClass reaches the
				// Java base method instead.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isThemeDark);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isThemeDark", "()Z"));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setThemeDark' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setThemeDark", "(Z)V", "GetSetThemeDark_ZHandler")]
			set {
				// Same lazy lookup and the same virtual or nonvirtual choice as the getter, here
				// for setThemeDark taking one boolean.
				if (id_setThemeDark_Z == IntPtr.Zero)
					id_setThemeDark_Z = JNIEnv.GetMethodID (class_ref, "setThemeDark", "(Z)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setThemeDark_Z, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setThemeDark", "(Z)V"), new JValue (value));
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to initialize; it is built once from n_Initialize_... on
		/// the first request.
		/// </summary>
		static Delegate cb_initialize_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ;
		[global::Android.Runtime.Register ("initialize", "(Lcom/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener;IIZ)V", "GetInitialize_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZHandler")]
		static Delegate GetInitialize_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZHandler ()
		{
			if (cb_initialize_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ == null)
				cb_initialize_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, bool>) n_Initialize_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ);
			return cb_initialize_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ;
		}

		/// <summary>
		/// Converts the JNI arguments, with native_p0 being the listener object, into managed
		/// values and calls the virtual Initialize, so an override in a C# subclass receives Java's
		/// call.
		/// </summary>
		static void n_Initialize_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, bool p3)
		{
			global::Android.LollipopDateTimePicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener handle is wrapped as IOnTimeSetListener; where no managed peer exists,
			// the interface's Register attribute names IOnTimeSetListenerInvoker as the wrapper
			// type.
			global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListener p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Initialize (p0, p1, p2, p3);
		}

		static IntPtr id_initialize_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='TimePickerDialog']/method[@name='initialize' and count(parameter)=4 and parameter[1][@type='com.android.datetimepicker.time.TimePickerDialog.OnTimeSetListener'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[Register ("initialize", "(Lcom/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener;IIZ)V", "GetInitialize_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZHandler")]
		public virtual unsafe void Initialize (global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListener p0, int p1, int p2, bool p3)
		{
			// The nonvirtual branch below does a fresh GetMethodID on ThresholdClass at each call,
			// while this cached id serves only the exact-type branch.
			if (id_initialize_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ == IntPtr.Zero)
				id_initialize_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ = JNIEnv.GetMethodID (class_ref, "initialize", "(Lcom/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener;IIZ)V");
			// Each argument is boxed in a JValue; the listener is passed as its Java handle, and
			// the ints and bool are passed by value.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_initialize_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initialize", "(Lcom/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener;IIZ)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
		}

		/// <summary>
		/// Id of the static Java factory, resolved with GetStaticMethodID on first use.
		/// </summary>
		static IntPtr id_newInstance_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='TimePickerDialog']/method[@name='newInstance' and count(parameter)=4 and parameter[1][@type='com.android.datetimepicker.time.TimePickerDialog.OnTimeSetListener'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[Register ("newInstance", "(Lcom/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener;IIZ)Lcom/android/datetimepicker/time/TimePickerDialog;", "")]
		public static unsafe global::Android.LollipopDateTimePicker.Time.TimePickerDialog NewInstance (global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListener callback, int hourOfDay, int minute, bool is24HourMode)
		{
			// Unlike the instance methods, this one has no virtual or nonvirtual choice, because a
			// static call always targets class_ref.
			if (id_newInstance_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ == IntPtr.Zero)
				id_newInstance_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ = JNIEnv.GetStaticMethodID (class_ref, "newInstance", "(Lcom/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener;IIZ)Lcom/android/datetimepicker/time/TimePickerDialog;");
			// CallStaticObjectMethod returns a local reference, and TransferLocalRef lets the
			// returned wrapper take ownership of it, so it is not released here.
			global::Android.LollipopDateTimePicker.Time.TimePickerDialog __ret = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.TimePickerDialog> (JNIEnv.CallStaticObjectMethod  (class_ref, id_newInstance_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_IIZ, new JValue (callback), new JValue (hourOfDay), new JValue (minute), new JValue (is24HourMode)), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate for Java's onValueSelected, the callback this class receives as a
		/// RadialPickerLayout.IOnValueSelectedListener.
		/// </summary>
		static Delegate cb_onValueSelected_IIZ;
		[global::Android.Runtime.Register ("onValueSelected", "(IIZ)V", "GetOnValueSelected_IIZHandler")]
		static Delegate GetOnValueSelected_IIZHandler ()
		{
			if (cb_onValueSelected_IIZ == null)
				cb_onValueSelected_IIZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, bool>) n_OnValueSelected_IIZ);
			return cb_onValueSelected_IIZ;
		}

		/// <summary>
		/// Forwards the two ints and the bool unchanged to the virtual OnValueSelected on the
		/// managed peer.
		/// </summary>
		static void n_OnValueSelected_IIZ (IntPtr jnienv, IntPtr native__this, int p0, int p1, bool p2)
		{
			global::Android.LollipopDateTimePicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnValueSelected (p0, p1, p2);
		}

		/// <summary>
		/// Calling OnValueSelected from C# runs the Java implementation. If a C# subclass overrides
		/// it and calls base, the nonvirtual branch sends the call to the Java base code rather
		/// than back into the override.
		/// </summary>
		static IntPtr id_onValueSelected_IIZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='TimePickerDialog']/method[@name='onValueSelected' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
		[Register ("onValueSelected", "(IIZ)V", "GetOnValueSelected_IIZHandler")]
		public virtual unsafe void OnValueSelected (int p0, int p1, bool p2)
		{
			if (id_onValueSelected_IIZ == IntPtr.Zero)
				id_onValueSelected_IIZ = JNIEnv.GetMethodID (class_ref, "onValueSelected", "(IIZ)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onValueSelected_IIZ, new JValue (p0), new JValue (p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onValueSelected", "(IIZ)V"), new JValue (p0), new JValue (p1), new JValue (p2));
		}

		/// <summary>
		/// Delegate for Java's setOnTimeSetListener; the TimeSet event also reaches the Java
		/// setter, through SetOnTimeSetListener.
		/// </summary>
		static Delegate cb_setOnTimeSetListener_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_;
		[global::Android.Runtime.Register ("setOnTimeSetListener", "(Lcom/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener;)V", "GetSetOnTimeSetListener_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_Handler")]
		static Delegate GetSetOnTimeSetListener_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_Handler ()
		{
			if (cb_setOnTimeSetListener_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_ == null)
				cb_setOnTimeSetListener_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnTimeSetListener_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_);
			return cb_setOnTimeSetListener_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_;
		}

		/// <summary>
		/// Wraps the listener handle before calling the virtual SetOnTimeSetListener, so a C#
		/// override sees a managed listener object rather than a raw pointer.
		/// </summary>
		static void n_SetOnTimeSetListener_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.LollipopDateTimePicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListener p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnTimeSetListener (p0);
		}

		static IntPtr id_setOnTimeSetListener_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setOnTimeSetListener' and count(parameter)=1 and parameter[1][@type='com.android.datetimepicker.time.TimePickerDialog.OnTimeSetListener']]"
		[Register ("setOnTimeSetListener", "(Lcom/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener;)V", "GetSetOnTimeSetListener_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_Handler")]
		public virtual unsafe void SetOnTimeSetListener (global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListener p0)
		{
			// The TimeSet accessors call this method with an implementor object or with null.
			// Either way the value goes to Java as a JValue holding its handle.
			if (id_setOnTimeSetListener_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_ == IntPtr.Zero)
				id_setOnTimeSetListener_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_ = JNIEnv.GetMethodID (class_ref, "setOnTimeSetListener", "(Lcom/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setOnTimeSetListener_Lcom_android_datetimepicker_time_TimePickerDialog_OnTimeSetListener_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnTimeSetListener", "(Lcom/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener;)V"), new JValue (p0));
		}

		/// <summary>
		/// Delegate for Java's setStartTime, built once and reused.
		/// </summary>
		static Delegate cb_setStartTime_II;
		[global::Android.Runtime.Register ("setStartTime", "(II)V", "GetSetStartTime_IIHandler")]
		static Delegate GetSetStartTime_IIHandler ()
		{
			if (cb_setStartTime_II == null)
				cb_setStartTime_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_SetStartTime_II);
			return cb_setStartTime_II;
		}

		/// <summary>
		/// Passes the two ints from Java straight to the virtual SetStartTime.
		/// </summary>
		static void n_SetStartTime_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Android.LollipopDateTimePicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetStartTime (p0, p1);
		}

		static IntPtr id_setStartTime_II;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='TimePickerDialog']/method[@name='setStartTime' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setStartTime", "(II)V", "GetSetStartTime_IIHandler")]
		public virtual unsafe void SetStartTime (int p0, int p1)
		{
			// The id lookup and call follow the same pattern as the other instance methods, with a
			// signature of two ints and no return value.
			if (id_setStartTime_II == IntPtr.Zero)
				id_setStartTime_II = JNIEnv.GetMethodID (class_ref, "setStartTime", "(II)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setStartTime_II, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setStartTime", "(II)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate for Java's tryVibrate, which takes no arguments.
		/// </summary>
		static Delegate cb_tryVibrate;
		[global::Android.Runtime.Register ("tryVibrate", "()V", "GetTryVibrateHandler")]
		static Delegate GetTryVibrateHandler ()
		{
			if (cb_tryVibrate == null)
				cb_tryVibrate = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_TryVibrate);
			return cb_tryVibrate;
		}

		/// <summary>
		/// Lets a C# override of TryVibrate run when Java calls tryVibrate on this object.
		/// </summary>
		static void n_TryVibrate (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Time.TimePickerDialog __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.TimePickerDialog> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TryVibrate ();
		}

		static IntPtr id_tryVibrate;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='TimePickerDialog']/method[@name='tryVibrate' and count(parameter)=0]"
		[Register ("tryVibrate", "()V", "GetTryVibrateHandler")]
		public virtual unsafe void TryVibrate ()
		{
			// With no arguments, only the method id and the handle are passed to Java.
			if (id_tryVibrate == IntPtr.Zero)
				id_tryVibrate = JNIEnv.GetMethodID (class_ref, "tryVibrate", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_tryVibrate);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "tryVibrate", "()V"));
		}

		/// <summary>
		/// Weak reference to the single IOnTimeSetListenerImplementor shared by all TimeSet
		/// handlers; being weak, it does not by itself keep the implementor alive from this side.
		/// </summary>
		WeakReference weak_implementor_SetOnTimeSetListener;

		/// <summary>
		/// Adapts the Java listener callback to a C# event, so subscribers receive TimeSetEventArgs
		/// instead of implementing IOnTimeSetListener.
		/// </summary>
		public event EventHandler<TimePickerDialog.TimeSetEventArgs> TimeSet {
			// EventHelper reuses the implementor in the weak reference if it is still alive.
			// Otherwise it builds one with __CreateIOnTimeSetListenerImplementor and registers it
			// through SetOnTimeSetListener, then adds value to its Handler.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListener, global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListenerImplementor>(
						ref weak_implementor_SetOnTimeSetListener,
						__CreateIOnTimeSetListenerImplementor,
						SetOnTimeSetListener,
						(__h) => __h.Handler += value);
			} 
			// After the handler is removed, __IsEmpty tells EventHelper whether any handler
			// remains; if none does, SetOnTimeSetListener(null) detaches the implementor from the
			// dialog.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListener, global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListenerImplementor>(
						ref weak_implementor_SetOnTimeSetListener,
						global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListenerImplementor.__IsEmpty,
						v => SetOnTimeSetListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Passes this dialog as the sender, so every TimeSet handler receives the dialog as its
		/// sender argument.
		/// </summary>
		global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListenerImplementor __CreateIOnTimeSetListenerImplementor ()
		{
			return new global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListenerImplementor (this);
		}

		/// <summary>
		/// Binds a nested Java key listener and forwards onKey in both directions, with the same
		/// caching and dispatch rules as the outer class.
		/// </summary>
		[Register ("com/android/datetimepicker/time/TimePickerDialog$KeyboardListener", DoNotGenerateAcw=true)]
		public class KeyboardListener : global::Java.Lang.Object, global::Android.Views.View.IOnKeyListener {
			/// <summary>
			/// The new keyword hides the outer class's members of the same name, so this nested
			/// type caches its own Java class handle.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/android/datetimepicker/time/TimePickerDialog$KeyboardListener", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (TimePickerDialog.KeyboardListener); }
			}

			/// <summary>
			/// This is the only constructor, so C# code gets instances by wrapping Java-created
			/// objects or by subclassing.
			/// </summary>
			protected KeyboardListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Delegate for Java's onKey, created once from n_OnKey_....
			/// </summary>
			static Delegate cb_onKey_Landroid_view_View_ILandroid_view_KeyEvent_;
			[global::Android.Runtime.Register ("onKey", "(Landroid/view/View;ILandroid/view/KeyEvent;)Z", "GetOnKey_Landroid_view_View_ILandroid_view_KeyEvent_Handler")]
			static Delegate GetOnKey_Landroid_view_View_ILandroid_view_KeyEvent_Handler ()
			{
				if (cb_onKey_Landroid_view_View_ILandroid_view_KeyEvent_ == null)
					cb_onKey_Landroid_view_View_ILandroid_view_KeyEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr, bool>) n_OnKey_Landroid_view_View_ILandroid_view_KeyEvent_);
				return cb_onKey_Landroid_view_View_ILandroid_view_KeyEvent_;
			}

			/// <summary>
			/// Converts the view, key code and key event into managed objects, calls the virtual
			/// OnKey, and returns its bool to Java.
			/// </summary>
			static bool n_OnKey_Landroid_view_View_ILandroid_view_KeyEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1, IntPtr native_p2)
			{
				global::Android.LollipopDateTimePicker.Time.TimePickerDialog.KeyboardListener __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.TimePickerDialog.KeyboardListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The Java int key code is cast to the Keycode enum; OnKey casts it back to int
				// when calling Java.
				global::Android.Views.Keycode p1 = (global::Android.Views.Keycode) native_p1;
				global::Android.Views.KeyEvent p2 = global::Java.Lang.Object.GetObject<global::Android.Views.KeyEvent> (native_p2, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.OnKey (p0, p1, p2);
				return __ret;
			}

			static IntPtr id_onKey_Landroid_view_View_ILandroid_view_KeyEvent_;
			// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='TimePickerDialog.KeyboardListener']/method[@name='onKey' and count(parameter)=3 and parameter[1][@type='android.view.View'] and parameter[2][@type='android.view.Keycode'] and parameter[3][@type='android.view.KeyEvent']]"
			[Register ("onKey", "(Landroid/view/View;ILandroid/view/KeyEvent;)Z", "GetOnKey_Landroid_view_View_ILandroid_view_KeyEvent_Handler")]
			public virtual unsafe bool OnKey (global::Android.Views.View p0, [global::Android.Runtime.GeneratedEnum] global::Android.Views.Keycode p1, global::Android.Views.KeyEvent p2)
			{
				if (id_onKey_Landroid_view_View_ILandroid_view_KeyEvent_ == IntPtr.Zero)
					id_onKey_Landroid_view_View_ILandroid_view_KeyEvent_ = JNIEnv.GetMethodID (class_ref, "onKey", "(Landroid/view/View;ILandroid/view/KeyEvent;)Z");
				bool __ret;
				// The result is captured in __ret from whichever branch runs, virtual on an exact
				// KeyboardListener or nonvirtual on a subclass, and then returned.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod  (Handle, id_onKey_Landroid_view_View_ILandroid_view_KeyEvent_, new JValue (p0), new JValue ((int) p1), new JValue (p2));
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onKey", "(Landroid/view/View;ILandroid/view/KeyEvent;)Z"), new JValue (p0), new JValue ((int) p1), new JValue (p2));
				return __ret;
			}
		}

		/// <summary>
		/// Binds a nested Java class that can be built from the enclosing dialog and an int array
		/// and answers ContainsKey queries.
		/// </summary>
		[Register ("com/android/datetimepicker/time/TimePickerDialog$Node", DoNotGenerateAcw=true)]
		public class Node : global::Java.Lang.Object {
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/android/datetimepicker/time/TimePickerDialog$Node", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (TimePickerDialog.Node); }
			}

			/// <summary>
			/// Wraps a Node that Java already created.
			/// </summary>
			protected Node (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Id of the Java constructor whose first parameter is the enclosing TimePickerDialog
			/// and whose second is an int array.
			/// </summary>
			static IntPtr id_ctor_Lcom_android_datetimepicker_time_TimePickerDialog_arrayI;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='TimePickerDialog.Node']/constructor[@name='TimePickerDialog.Node' and count(parameter)=2 and parameter[1][@type='com.android.datetimepicker.time.TimePickerDialog'] and parameter[2][@type='int[]']]"
			[Register (".ctor", "(Lcom/android/datetimepicker/time/TimePickerDialog;[I)V", "")]
			public unsafe Node (global::Android.LollipopDateTimePicker.Time.TimePickerDialog __self, params int[] p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// As in the outer constructors, an attached handle means the Java object already
				// exists.
				if (Handle != IntPtr.Zero)
					return;

				// JNIEnv.NewArray copies the managed ints into a new Java int array, which is
				// passed to the Java constructor as a local reference.
				IntPtr native_p1_array = JNIEnv.NewArray (p1);
				// For a subclass, the signature names the enclosing type's JNI name as the first
				// parameter, because the Java constructor takes the outer instance before the
				// array.
				if (GetType () != typeof (TimePickerDialog.Node)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";[I)V", new JValue (__self), new JValue (native_p1_array)),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";[I)V", new JValue (__self), new JValue (native_p1_array));
					// After construction the Java array is copied back into p1, so any change the
					// Java constructor made to it is seen in the caller's array; the local array
					// reference is then released.
					if (p1 != null) {
						JNIEnv.CopyArray (native_p1_array, p1);
						JNIEnv.DeleteLocalRef (native_p1_array);
					}
					return;
				}

				// Exact-type path: the constructor id is resolved once against Node's own class.
				if (id_ctor_Lcom_android_datetimepicker_time_TimePickerDialog_arrayI == IntPtr.Zero)
					id_ctor_Lcom_android_datetimepicker_time_TimePickerDialog_arrayI = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/android/datetimepicker/time/TimePickerDialog;[I)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_android_datetimepicker_time_TimePickerDialog_arrayI, new JValue (__self), new JValue (native_p1_array)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_android_datetimepicker_time_TimePickerDialog_arrayI, new JValue (__self), new JValue (native_p1_array));
				// Same copy-back and release as in the subclass path, run only when a managed
				// array was supplied.
				if (p1 != null) {
					JNIEnv.CopyArray (native_p1_array, p1);
					JNIEnv.DeleteLocalRef (native_p1_array);
				}
			}

			/// <summary>
			/// Delegate for Java's containsKey(int), created on first request.
			/// </summary>
			static Delegate cb_containsKey_I;
			[global::Android.Runtime.Register ("containsKey", "(I)Z", "GetContainsKey_IHandler")]
			static Delegate GetContainsKey_IHandler ()
			{
				if (cb_containsKey_I == null)
					cb_containsKey_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_ContainsKey_I);
				return cb_containsKey_I;
			}

			/// <summary>
			/// Passes the int key to the virtual ContainsKey and returns its answer to Java.
			/// </summary>
			static bool n_ContainsKey_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Android.LollipopDateTimePicker.Time.TimePickerDialog.Node __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.TimePickerDialog.Node> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.ContainsKey (p0);
			}

			static IntPtr id_containsKey_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='TimePickerDialog.Node']/method[@name='containsKey' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("containsKey", "(I)Z", "GetContainsKey_IHandler")]
			public virtual unsafe bool ContainsKey (int p0)
			{
				// Returns Java's boolean answer for the given key, dispatched virtually or
				// nonvirtually like the other members.
				if (id_containsKey_I == IntPtr.Zero)
					id_containsKey_I = JNIEnv.GetMethodID (class_ref, "containsKey", "(I)Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_containsKey_I, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "containsKey", "(I)Z"), new JValue (p0));
			}
		}
		
		/// <summary>
		/// Wraps a Java object that implements OnTimeSetListener but has no C# peer, so C# code can
		/// call it through IOnTimeSetListener.
		/// </summary>
		[Register ("com/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener", DoNotGenerateAcw=true)]
		internal class IOnTimeSetListenerInvoker : global::Java.Lang.Object, IOnTimeSetListener {

			/// <summary>
			/// Resolved once when the type is initialized; Validate checks incoming handles against
			/// it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener");
#pragma warning disable 0649
			IntPtr class_ref;
#pragma warning restore 0649

			/// <summary>
			/// Returns the IOnTimeSetListener for a handle, using an existing peer or the runtime's
			/// wrapping; transfer says who owns the reference.
			/// </summary>
			public static global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base constructor call, so a handle whose object does not implement
			/// the Java interface throws InvalidCastException before any wrapper state is set up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.android.datetimepicker.time.TimePickerDialog.OnTimeSetListener"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference and then zeroes it, so a second Dispose does not
			/// delete the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate is applied to the handle before base is called, so the base constructor
			/// only receives handles that passed the check.
			/// </summary>
			public IOnTimeSetListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is only valid during the current
				// JNI call, so a global reference is made from it and the local one is freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Uses the object's actual Java class, which may be any implementer of the interface,
			/// rather than a fixed class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnTimeSetListenerInvoker); }
			}

			/// <summary>
			/// Delegate for Java calls to onTimeSet on a wrapped listener.
			/// </summary>
			static Delegate cb_onTimeSet_Lcom_android_datetimepicker_time_RadialPickerLayout_II;
	#pragma warning disable 0169
			/// <summary>
			/// Referenced by name, with its assembly, in the Register attribute on
			/// IOnTimeSetListener.OnTimeSet and not from C# code, which is why the unused-member
			/// warning is turned off.
			/// </summary>
			static Delegate GetOnTimeSet_Lcom_android_datetimepicker_time_RadialPickerLayout_IIHandler ()
			{
				if (cb_onTimeSet_Lcom_android_datetimepicker_time_RadialPickerLayout_II == null)
					cb_onTimeSet_Lcom_android_datetimepicker_time_RadialPickerLayout_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int>) n_OnTimeSet_Lcom_android_datetimepicker_time_RadialPickerLayout_II);
				return cb_onTimeSet_Lcom_android_datetimepicker_time_RadialPickerLayout_II;
			}

			/// <summary>
			/// Finds the managed listener for the Java object, wraps the RadialPickerLayout handle,
			/// and forwards the two ints to OnTimeSet.
			/// </summary>
			static void n_OnTimeSet_Lcom_android_datetimepicker_time_RadialPickerLayout_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
			{
				global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListener __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.TimePickerDialog.IOnTimeSetListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.LollipopDateTimePicker.Time.RadialPickerLayout p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Time.RadialPickerLayout> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnTimeSet (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// An instance field and not a static one, because the id is looked up on this object's
			/// own class_ref, and different wrapped objects can have different classes.
			/// </summary>
			IntPtr id_onTimeSet_Lcom_android_datetimepicker_time_RadialPickerLayout_II;
			/// <summary>
			/// Always makes a virtual call, since the invoker wraps a Java implementation and there
			/// is no C# base method that needs bypassing.
			/// </summary>
			public unsafe void OnTimeSet (global::Android.LollipopDateTimePicker.Time.RadialPickerLayout p0, int p1, int p2)
			{
				if (id_onTimeSet_Lcom_android_datetimepicker_time_RadialPickerLayout_II == IntPtr.Zero)
					id_onTimeSet_Lcom_android_datetimepicker_time_RadialPickerLayout_II = JNIEnv.GetMethodID (class_ref, "onTimeSet", "(Lcom/android/datetimepicker/time/RadialPickerLayout;II)V");
				JNIEnv.CallVoidMethod  (Handle, id_onTimeSet_Lcom_android_datetimepicker_time_RadialPickerLayout_II, new JValue (p0), new JValue (p1), new JValue (p2));
			}

		}

		/// <summary>
		/// Carries the three onTimeSet arguments unchanged to TimeSet handlers; it adds no
		/// conversion or checks.
		/// </summary>
		public class TimeSetEventArgs : global::System.EventArgs {
			RadialPickerLayout p0;
			int p1;
			int p2;

			public TimeSetEventArgs (RadialPickerLayout p0, int p1, int p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			public RadialPickerLayout P0 {
				get { return p0; }
			}

			public int P1 {
				get { return p1; }
			}

			public int P2 {
				get { return p2; }
			}
		}
		/// <summary>
		/// Registered under its own Java type name, so the runtime can create a Java object that
		/// forwards onTimeSet into this C# class.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/android/datetimepicker/time/TimePickerDialog_OnTimeSetListenerImplementor")]
		internal sealed class IOnTimeSetListenerImplementor : global::Java.Lang.Object, IOnTimeSetListener {
			/// <summary>
			/// The object passed as sender to every handler; for the TimeSet event this is the
			/// dialog that created the implementor.
			/// </summary>
			object sender;

			/// <summary>
			/// The Java instance is created by class name inside the base constructor call, and
			/// Finish runs its constructor once Handle is set.
			/// </summary>
			public IOnTimeSetListenerImplementor (object sender) : base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/android/datetimepicker/time/TimePickerDialog_OnTimeSetListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Multicast delegate that EventHelper adds handlers to and removes them from; null
			/// when no handler remains.
			/// </summary>
			public EventHandler<TimePickerDialog.TimeSetEventArgs> Handler;

			/// <summary>
			/// Fired from Java when a time is set; it builds one TimeSetEventArgs per call and
			/// passes it to every subscribed handler.
			/// </summary>
			public void OnTimeSet (global::Android.LollipopDateTimePicker.Time.RadialPickerLayout p0, int p1, int p2)
			{
				// Copying Handler to a local first means a handler removed between the null check
				// and the call cannot turn the call into a null invocation.
				var __h = Handler;
				if (__h != null)
					__h (sender, new TimePickerDialog.TimeSetEventArgs (p0, p1, p2));
			}

			/// <summary>
			/// Used by the TimeSet remove accessor to decide when the implementor should be
			/// detached from the dialog.
			/// </summary>
			internal static bool __IsEmpty (IOnTimeSetListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// The attribute links the Java interface to this type and names IOnTimeSetListenerInvoker
		/// as the wrapper for Java objects that implement it without a C# peer.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/android/datetimepicker/time/TimePickerDialog$OnTimeSetListener", "", "Android.LollipopDateTimePicker.Time.TimePickerDialog/IOnTimeSetListenerInvoker")]
		public interface IOnTimeSetListener : IJavaObject {

			// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='TimePickerDialog.OnTimeSetListener']/method[@name='onTimeSet' and count(parameter)=3 and parameter[1][@type='com.android.datetimepicker.time.RadialPickerLayout'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("onTimeSet", "(Lcom/android/datetimepicker/time/RadialPickerLayout;II)V", "GetOnTimeSet_Lcom_android_datetimepicker_time_RadialPickerLayout_IIHandler:Android.LollipopDateTimePicker.Time.TimePickerDialog/IOnTimeSetListenerInvoker, Android.LollipopDateTimePicker")]
			void OnTimeSet (global::Android.LollipopDateTimePicker.Time.RadialPickerLayout p0, int p1, int p2);

		}
	}
}

/*
 * Wraps any Java object that implements DatePickerController so that managed code can call it. It
 * also supplies the callback delegates used when Java calls into a managed implementation of the
 * same interface. The constructor checks the handle against the interface and keeps a global
 * reference to the object's class. Each outgoing call uses that class reference to look up its
 * method ID once, then caches the ID per instance; Dispose releases the class reference. Every
 * interface member appears as a triple: a static delegate cache, a static n_ callback that finds
 * the managed target and forwards to it, and the instance member that calls Java.
 */
using System;
using Android.Runtime;

namespace Android.LollipopDateTimePicker.Date
{
    /// <summary>
    /// No Java callable wrapper is generated, because this type only wraps Java objects that
    /// already exist.
    /// </summary>
    [global::Android.Runtime.Register("com/android/datetimepicker/date/DatePickerController", DoNotGenerateAcw = true)]
    internal class IDatePickerControllerInvoker : global::Java.Lang.Object, global::Android.LollipopDateTimePicker.Date.IDatePickerController
    {
        /// <summary>
        /// Resolved once at type initialization and used only by Validate. It names the interface
        /// itself, whereas class_ref holds each object's concrete class.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass("com/android/datetimepicker/date/DatePickerController");
        
        /// <summary>
        /// Global reference to the wrapped object's runtime class, owned by this instance. It is
        /// created in the constructor, used for every method ID lookup, and deleted in Dispose,
        /// after which it is zero.
        /// </summary>
        IntPtr class_ref;
        
        /// <summary>
        /// Returns the managed peer already bound to the handle, or a new one, typed as the
        /// interface. The new modifier hides the base GetObject so callers get
        /// IDatePickerController.
        /// </summary>
        public static new global::Android.LollipopDateTimePicker.Date.IDatePickerController GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController>(handle, transfer);
        }
        
        /// <summary>
        /// Runs inside the base constructor call, so an object that does not implement the
        /// interface is rejected before any wrapper state exists. The exception message names both
        /// the actual class and the expected one.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance(handle), "com.android.datetimepicker.date.DatePickerController"));
            return handle;
        }
        
        /// <summary>
        /// Deletes the global class reference before the base class releases the object handle.
        /// Resetting the field to zero keeps a second Dispose from deleting the same reference
        /// twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// A local class reference is valid only during the current native call, while this wrapper
        /// can live much longer, so it is promoted to a global reference. The local one is deleted
        /// immediately so it does not stay in the local reference table.
        /// </summary>
        public IDatePickerControllerInvoker(IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
            this.class_ref = JNIEnv.NewGlobalRef(local_ref);
            JNIEnv.DeleteLocalRef(local_ref);
        }
        
        /// <summary>
        /// Gives the binding machinery the object's concrete class rather than the interface class.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return this.class_ref; }
        }
        
        protected override Type ThresholdType {
            get { return typeof (IDatePickerControllerInvoker); }
        }
        
        /// <summary>
        /// Delegate caches are static and filled lazily, so each callback wrapper is created once
        /// per process. The static field keeps it referenced, which stops the garbage collector
        /// from reclaiming it while Java can still call it.
        /// </summary>
        static Delegate cb_getFirstDayOfWeek;
        /// <summary>
        /// Wraps n_GetFirstDayOfWeek with JNINativeWrapper so it can serve as the JNI native method
        /// for getFirstDayOfWeek.
        /// </summary>
        static Delegate GetGetFirstDayOfWeekHandler ()
        {
            if (cb_getFirstDayOfWeek == null)
                cb_getFirstDayOfWeek = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetFirstDayOfWeek);
            return cb_getFirstDayOfWeek;
        }
        
        /// <summary>
        /// Java passes the JNI environment and its own object handle. DoNotTransfer leaves that
        /// handle owned by the Java caller, and the lookup returns the managed object bound to it,
        /// whose property supplies the result.
        /// </summary>
        static int n_GetFirstDayOfWeek (IntPtr jnienv, IntPtr native__this)
        {
            global::Android.LollipopDateTimePicker.Date.IDatePickerController __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.FirstDayOfWeek;
        }
        
        #pragma warning disable 0169
        /// <summary>
        /// Cached per instance rather than statically, because the lookup uses this object's own
        /// concrete class, which can differ from one instance to another.
        /// </summary>
        IntPtr id_getFirstDayOfWeek;
        public int FirstDayOfWeek {
            get {
                if (id_getFirstDayOfWeek == IntPtr.Zero)
                    id_getFirstDayOfWeek = JNIEnv.GetMethodID (class_ref, "getFirstDayOfWeek", "()I");
                // The Java int comes back directly, so no references need handling.
                return JNIEnv.CallIntMethod (Handle, id_getFirstDayOfWeek);
            }
        }
        #pragma warning restore 0169
        
        static Delegate cb_getMaxDate;
        static Delegate GetGetMaxDateHandler ()
        {
            if (cb_getMaxDate == null)
                cb_getMaxDate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMaxDate);
            return cb_getMaxDate;
        }
        
        static IntPtr n_GetMaxDate (IntPtr jnienv, IntPtr native__this)
        {
            global::Android.LollipopDateTimePicker.Date.IDatePickerController __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle creates a new local reference for the managed Calendar's Java
            // object, and that reference is what Java receives as the return value.
            return JNIEnv.ToLocalJniHandle (__this.MaxDate);
        }
        
        #pragma warning disable 0169
        IntPtr id_getMaxDate;
        public global::Java.Util.Calendar MaxDate {
            get {
                if (id_getMaxDate == IntPtr.Zero)
                    id_getMaxDate = JNIEnv.GetMethodID (class_ref, "getMaxDate", "()Ljava/util/Calendar;");
                // TransferLocalRef hands the local reference from CallObjectMethod to the returned
                // Calendar wrapper, so the reference is not leaked.
                return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (JNIEnv.CallObjectMethod (Handle, id_getMaxDate), JniHandleOwnership.TransferLocalRef);
            }
        }
        #pragma warning restore 0169
        
        static Delegate cb_getMaxYear;
        static Delegate GetGetMaxYearHandler ()
        {
            if (cb_getMaxYear == null)
                cb_getMaxYear = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaxYear);
            return cb_getMaxYear;
        }
        
        static int n_GetMaxYear (IntPtr jnienv, IntPtr native__this)
        {
            global::Android.LollipopDateTimePicker.Date.IDatePickerController __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Forwards the managed implementation's value unchanged, with no range check between
            // min and max year.
            return __this.MaxYear;
        }
        
        #pragma warning disable 0169
        IntPtr id_getMaxYear;
        public int MaxYear {
            get {
                if (id_getMaxYear == IntPtr.Zero)
                    id_getMaxYear = JNIEnv.GetMethodID (class_ref, "getMaxYear", "()I");
                return JNIEnv.CallIntMethod (Handle, id_getMaxYear);
            }
        }
        #pragma warning restore 0169
        
        static Delegate cb_getMinDate;
        static Delegate GetGetMinDateHandler ()
        {
            if (cb_getMinDate == null)
                cb_getMinDate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMinDate);
            return cb_getMinDate;
        }
        
        static IntPtr n_GetMinDate (IntPtr jnienv, IntPtr native__this)
        {
            global::Android.LollipopDateTimePicker.Date.IDatePickerController __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Works the same way as the MaxDate callback: the managed Calendar is returned to Java
            // as a fresh local reference.
            return JNIEnv.ToLocalJniHandle (__this.MinDate);
        }
        
        #pragma warning disable 0169
        IntPtr id_getMinDate;
        public global::Java.Util.Calendar MinDate {
            get {
                if (id_getMinDate == IntPtr.Zero)
                    id_getMinDate = JNIEnv.GetMethodID (class_ref, "getMinDate", "()Ljava/util/Calendar;");
                // The same lookup-then-wrap pattern as MaxDate, but with its own cached ID.
                return global::Java.Lang.Object.GetObject<global::Java.Util.Calendar> (JNIEnv.CallObjectMethod (Handle, id_getMinDate), JniHandleOwnership.TransferLocalRef);
            }
        }
        #pragma warning restore 0169
        
        static Delegate cb_getMinYear;
        static Delegate GetGetMinYearHandler ()
        {
            if (cb_getMinYear == null)
                cb_getMinYear = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMinYear);
            return cb_getMinYear;
        }
        
        static int n_GetMinYear (IntPtr jnienv, IntPtr native__this)
        {
            global::Android.LollipopDateTimePicker.Date.IDatePickerController __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Forwards the managed implementation's value unchanged.
            return __this.MinYear;
        }
        
        #pragma warning disable 0169
        IntPtr id_getMinYear;
        public int MinYear {
            get {
                if (id_getMinYear == IntPtr.Zero)
                    id_getMinYear = JNIEnv.GetMethodID (class_ref, "getMinYear", "()I");
                // Returns whatever the Java getMinYear returns; the managed side applies no check
                // against MaxYear.
                return JNIEnv.CallIntMethod (Handle, id_getMinYear);
            }
        }
        #pragma warning restore 0169
        
        static Delegate cb_getSelectedDay;
        static Delegate GetGetSelectedDayHandler ()
        {
            if (cb_getSelectedDay == null)
                cb_getSelectedDay = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSelectedDay);
            return cb_getSelectedDay;
        }
        
        static IntPtr n_GetSelectedDay (IntPtr jnienv, IntPtr native__this)
        {
            global::Android.LollipopDateTimePicker.Date.IDatePickerController __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The CalendarDay result crosses back to Java as a new local reference.
            return JNIEnv.ToLocalJniHandle (__this.SelectedDay);
        }
        
        #pragma warning disable 0169
        /// <summary>
        /// The JNI signature names the nested Java class MonthAdapter$CalendarDay, where $
        /// separates the outer class from the inner one.
        /// </summary>
        public global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay SelectedDay {
            get {
                if (id_getSelectedDay == IntPtr.Zero)
                    id_getSelectedDay = JNIEnv.GetMethodID (class_ref, "getSelectedDay", "()Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;");
                return global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay> (JNIEnv.CallObjectMethod (Handle, id_getSelectedDay), JniHandleOwnership.TransferLocalRef);
            }
        }
        #pragma warning restore 0169
        
        /// <summary>
        /// Holds the method ID for SelectedDay, resolved on the first read of that property. Its
        /// position after the property has no effect, because C# fields do not depend on
        /// declaration order.
        /// </summary>
        IntPtr id_getSelectedDay;
        static Delegate cb_onDayOfMonthSelected_III;
        static Delegate GetOnDayOfMonthSelected_IIIHandler ()
        {
            if (cb_onDayOfMonthSelected_III == null)
                cb_onDayOfMonthSelected_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int>) n_OnDayOfMonthSelected_III);
            return cb_onDayOfMonthSelected_III;
        }
        
        /// <summary>
        /// The three ints arrive as raw JNI ints and are passed on in the same order, with no
        /// conversion or validation.
        /// </summary>
        static void n_OnDayOfMonthSelected_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
        {
            global::Android.LollipopDateTimePicker.Date.IDatePickerController __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnDayOfMonthSelected (p0, p1, p2);
        }
        
        #pragma warning disable 0169
        IntPtr id_onDayOfMonthSelected_III;
        public void OnDayOfMonthSelected (int p0, int p1, int p2)
        {
            if (id_onDayOfMonthSelected_III == IntPtr.Zero)
                id_onDayOfMonthSelected_III = JNIEnv.GetMethodID (class_ref, "onDayOfMonthSelected", "(III)V");
            // The JValues must follow the (III) signature order; reordering them would swap the
            // values Java receives.
            JNIEnv.CallVoidMethod (Handle, id_onDayOfMonthSelected_III, new JValue (p0), new JValue (p1), new JValue (p2));
        }
        #pragma warning restore 0169
        
        static Delegate cb_onYearSelected_I;
        static Delegate GetOnYearSelected_IHandler ()
        {
            if (cb_onYearSelected_I == null)
                cb_onYearSelected_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnYearSelected_I);
            return cb_onYearSelected_I;
        }
        
        static void n_OnYearSelected_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Android.LollipopDateTimePicker.Date.IDatePickerController __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The year is forwarded as received.
            __this.OnYearSelected (p0);
        }
        
        #pragma warning disable 0169
        IntPtr id_onYearSelected_I;
        public void OnYearSelected (int p0)
        {
            if (id_onYearSelected_I == IntPtr.Zero)
                id_onYearSelected_I = JNIEnv.GetMethodID (class_ref, "onYearSelected", "(I)V");
            // A single int argument matches the (I)V signature.
            JNIEnv.CallVoidMethod (Handle, id_onYearSelected_I, new JValue (p0));
        }
        #pragma warning restore 0169
        
        static Delegate cb_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_;
        static Delegate GetRegisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_Handler ()
        {
            // The delegate takes an extra IntPtr for the listener handle, so Action has three
            // IntPtr parameters.
            if (cb_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ == null)
                cb_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RegisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_);
            return cb_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_;
        }
        
        static void n_RegisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Android.LollipopDateTimePicker.Date.IDatePickerController __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The listener handle stays owned by the Java caller. The listener is resolved to its
            // existing managed peer, or a new wrapper if none exists, before being forwarded.
            global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RegisterOnDateChangedListener (p0);
        }
        
        #pragma warning disable 0169
        IntPtr id_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_;
        public void RegisterOnDateChangedListener (global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener p0)
        {
            if (id_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ == IntPtr.Zero)
                id_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ = JNIEnv.GetMethodID (class_ref, "registerOnDateChangedListener", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener;)V");
            // The signature uses DatePickerDialog$OnDateChangedListener, the nested Java
            // interface. The JValue carries the listener's Java handle.
            JNIEnv.CallVoidMethod (Handle, id_registerOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_, new JValue (p0));
        }
        #pragma warning restore 0169
        
        static Delegate cb_tryVibrate;
        static Delegate GetTryVibrateHandler ()
        {
            if (cb_tryVibrate == null)
                cb_tryVibrate = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_TryVibrate);
            return cb_tryVibrate;
        }
        
        static void n_TryVibrate (IntPtr jnienv, IntPtr native__this)
        {
            global::Android.LollipopDateTimePicker.Date.IDatePickerController __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calls the managed implementation without arguments and returns nothing to Java.
            __this.TryVibrate ();
        }
        
        #pragma warning disable 0169
        IntPtr id_tryVibrate;
        public void TryVibrate ()
        {
            if (id_tryVibrate == IntPtr.Zero)
                id_tryVibrate = JNIEnv.GetMethodID (class_ref, "tryVibrate", "()V");
            // The call takes no arguments, matching the ()V signature.
            JNIEnv.CallVoidMethod (Handle, id_tryVibrate);
        }
        #pragma warning restore 0169
        
        static Delegate cb_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_;
        static Delegate GetUnregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_Handler ()
        {
            if (cb_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ == null)
                cb_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UnregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_);
            return cb_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_;
        }
        
        static void n_UnregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Android.LollipopDateTimePicker.Date.IDatePickerController __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // As in the register callback, the listener handle is not taken over, so the Java
            // caller still owns it.
            global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.UnregisterOnDateChangedListener (p0);
        }
        
        #pragma warning disable 0169
        IntPtr id_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_;
        public void UnregisterOnDateChangedListener (global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener p0)
        {
            if (id_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ == IntPtr.Zero)
                id_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_ = JNIEnv.GetMethodID (class_ref, "unregisterOnDateChangedListener", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener;)V");
            // Passes the listener's Java handle to unregisterOnDateChangedListener, the
            // counterpart of RegisterOnDateChangedListener.
            JNIEnv.CallVoidMethod (Handle, id_unregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_, new JValue (p0));
        }
        #pragma warning restore 0169
    }
}

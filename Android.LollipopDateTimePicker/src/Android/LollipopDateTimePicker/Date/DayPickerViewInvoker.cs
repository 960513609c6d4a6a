/*
 * Gives managed code a concrete wrapper for an existing Java DayPickerView object, so that its
 * members can be called through JNI. Each member looks up its Java method ID on first use and
 * caches it in a static field. It then calls the method on Handle and wraps any returned Java
 * object with Java.Lang.Object.GetObject, which takes over the local reference. The runtime
 * creates instances through the handle constructor.
 */
using System;
using Android.Runtime;
using Android.Content;
using Android.OS;

namespace Android.LollipopDateTimePicker.Date
{
    /// <summary>
    /// DoNotGenerateAcw stops a Java callable wrapper from being emitted, because this type only
    /// wraps Java objects that already exist.
    /// </summary>
    [global::Android.Runtime.Register("com/android/datetimepicker/date/DayPickerView", DoNotGenerateAcw = true)]
    internal class DayPickerViewInvoker : global::Android.LollipopDateTimePicker.Date.DayPickerView
    {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='createMonthAdapter' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.android.datetimepicker.date.DatePickerController']]"
        [global::Android.Runtime.Register("createMonthAdapter", "(Landroid/content/Context;Lcom/android/datetimepicker/date/DatePickerController;)Lcom/android/datetimepicker/date/MonthAdapter;", "GetCreateMonthAdapter_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_Handler")]
        public override global::Android.LollipopDateTimePicker.Date.MonthAdapter CreateMonthAdapter(global::Android.Content.Context p0, global::Android.LollipopDateTimePicker.Date.IDatePickerController p1)
        {
            // A zero ID means the lookup has not happened yet, so GetMethodID runs once and later
            // calls reuse the result. The JNI signature string must match the Java method exactly,
            // or the lookup fails.
            if (id_createMonthAdapter_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_ == IntPtr.Zero)
                id_createMonthAdapter_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_ = JNIEnv.GetMethodID(class_ref, "createMonthAdapter", "(Landroid/content/Context;Lcom/android/datetimepicker/date/DatePickerController;)Lcom/android/datetimepicker/date/MonthAdapter;");
            // The context and controller are passed as JNI object arguments. TransferLocalRef
            // makes the returned MonthAdapter wrapper own the local reference that
            // CallObjectMethod produced, so it is released with the wrapper.
            global::Android.LollipopDateTimePicker.Date.MonthAdapter __ret = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthAdapter>(JNIEnv.CallObjectMethod(Handle, id_createMonthAdapter_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
            return __ret;
        }
        
        /// <summary>
        /// Maps the Java getAdapter and setAdapter pair onto one property whose type is a plain
        /// Java object, so no adapter-specific type is involved at this level.
        /// </summary>
        protected override global::Java.Lang.Object RawAdapter {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='getAdapter' and count(parameter)=0]"
            [global::Android.Runtime.Register("getAdapter", "()Ljava/lang/Object;", "GetGetRawAdapterHandler")]
            get {
                if (id_getAdapter == IntPtr.Zero)
                    id_getAdapter = JNIEnv.GetMethodID(class_ref, "getAdapter", "()Ljava/lang/Object;");
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object>(JNIEnv.CallObjectMethod(Handle, id_getAdapter), JniHandleOwnership.TransferLocalRef);
            }
            
            // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='setAdapter' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
            [global::Android.Runtime.Register("setAdapter", "(Ljava/lang/Object;)V", "GetSetRawAdapter_Ljava_lang_Object_Handler")]
            set {
                if (id_setAdapter_Ljava_lang_Object_ == IntPtr.Zero)
                    id_setAdapter_Ljava_lang_Object_ = JNIEnv.GetMethodID(class_ref, "setAdapter", "(Ljava/lang/Object;)V");
                // The value goes to setAdapter unchanged as a single JNI object argument.
                JNIEnv.CallVoidMethod(Handle, id_setAdapter_Ljava_lang_Object_, new JValue (value));
            }
        }
        
        /// <summary>
        /// These IDs depend only on the Java class, so all instances share them after the first
        /// lookup.
        /// </summary>
        static IntPtr id_createMonthAdapter_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_; // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='createMonthAdapter' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.android.datetimepicker.date.DatePickerController']]"
        static IntPtr id_getAdapter;
        static IntPtr id_setAdapter_Ljava_lang_Object_;
        
        /// <summary>
        /// The transfer argument tells the base class whether this wrapper takes ownership of the
        /// handle's reference.
        /// </summary>
        public DayPickerViewInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
        
        /// <summary>
        /// Reports the invoker's own type to the Java.Lang.Object binding machinery.
        /// </summary>
        protected override Type ThresholdType {
            get { return typeof (DayPickerViewInvoker); }
        }
    }
}

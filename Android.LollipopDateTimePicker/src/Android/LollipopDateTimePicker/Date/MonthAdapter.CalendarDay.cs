/*
 * Binds the Java class MonthAdapter$CalendarDay for managed code. class_ref finds the JNI class by
 * name and keeps the handle in java_class_handle for later lookups. ThresholdClass and
 * ThresholdType give that class and this type to the Java.Lang.Object base.
 */
using System;
using Android.Runtime;

namespace Android.LollipopDateTimePicker.Date {

	public abstract partial class MonthAdapter {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthAdapter.CalendarDay']"
		[global::Android.Runtime.Register ("com/android/datetimepicker/date/MonthAdapter$CalendarDay", DoNotGenerateAcw=true)]
		public partial class CalendarDay : global::Java.Lang.Object {

			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/android/datetimepicker/date/MonthAdapter$CalendarDay", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CalendarDay); }
			}

			/// <summary>
			/// The runtime calls this when it wraps a Java object that already exists; transfer
			/// says how the JNI reference passed in is owned.
			/// </summary>
			protected CalendarDay (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}

/*
 * Binds the abstract Java adapter MonthAdapter as a BaseAdapter. The class handle is looked up by
 * name once and cached in java_class_handle. The threshold members report that class and this type
 * to the base class.
 */
using System;
using Android.Runtime;

namespace Android.LollipopDateTimePicker.Date {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthAdapter']"
	[global::Android.Runtime.Register ("com/android/datetimepicker/date/MonthAdapter", DoNotGenerateAcw=true)]
	public abstract partial class MonthAdapter : global::Android.Widget.BaseAdapter {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/android/datetimepicker/date/MonthAdapter", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MonthAdapter); }
		}

		/// <summary>
		/// The only constructor wraps an existing Java object, so instances come from Java or from
		/// derived types.
		/// </summary>
		protected MonthAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

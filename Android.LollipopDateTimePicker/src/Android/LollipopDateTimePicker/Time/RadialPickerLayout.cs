/*
 * Binds the Java FrameLayout subclass RadialPickerLayout. class_ref resolves its JNI class by name
 * and caches the handle in java_class_handle. ThresholdClass and ThresholdType hand that class and
 * this type to the base binding.
 */
using System;
using Android.Runtime;

namespace Android.LollipopDateTimePicker.Time {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.android.datetimepicker.time']/class[@name='RadialPickerLayout']"
	[global::Android.Runtime.Register ("com/android/datetimepicker/time/RadialPickerLayout", DoNotGenerateAcw=true)]
	public partial class RadialPickerLayout : global::Android.Widget.FrameLayout {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/android/datetimepicker/time/RadialPickerLayout", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (RadialPickerLayout); }
		}

		/// <summary>
		/// Wraps an existing Java view; transfer states who owns the incoming JNI reference.
		/// </summary>
		protected RadialPickerLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

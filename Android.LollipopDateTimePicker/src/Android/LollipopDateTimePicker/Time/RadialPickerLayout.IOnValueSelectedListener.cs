using System;
using Android.Runtime;

namespace Android.LollipopDateTimePicker.Time {

	public partial class RadialPickerLayout {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.datetimepicker.time']/interface[@name='RadialPickerLayout.OnValueSelectedListener']"
		[Register ("com/android/datetimepicker/time/RadialPickerLayout$OnValueSelectedListener", "", "Android.LollipopDateTimePicker.Time.RadialPickerLayout/IOnValueSelectedListenerInvoker")]
		public partial interface IOnValueSelectedListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.time']/interface[@name='RadialPickerLayout.OnValueSelectedListener']/method[@name='onValueSelected' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
			[Register ("onValueSelected", "(IIZ)V", "GetOnValueSelected_IIZHandler:Android.LollipopDateTimePicker.Time.RadialPickerLayout/IOnValueSelectedListenerInvoker, Android.LollipopDateTimePicker")]
			void OnValueSelected (int p0, int p1, bool p2);
		}
	}
}

/*
 * Connects Java classes from two datetimepicker packages to managed .NET types, and declares the
 * managed interface for the date picker controller. RegisterPackages gives TypeManager the two
 * package names, each paired with a lookup delegate in matching order. When the runtime needs a
 * managed type for a Java class in one of those packages, it calls that package's delegate. The
 * delegate builds its mapping table on first use and resolves the class through Lookup. The
 * interface's Register attributes tie each member to a Java method name and JNI signature, and
 * name the invoker handler used for callbacks.
 */
using System;

using Android.Runtime;

using Java.Interop;

namespace Java {
	namespace Interop {
		/// <summary>
		/// Holds the per-package mapping tables and the delegates that resolve Java class names
		/// against them.
		/// </summary>
		internal	class	__TypeRegistrations {

			/// <summary>
			/// The package array and the converter array are positional: the converter at index i
			/// serves the package at index i. Reordering one array without the other sends lookups
			/// to the wrong table.
			/// </summary>
			public static void RegisterPackages ()
			{
				// Package names use JNI slash form, not dotted Java form, to match the class names
				// in the tables.
				string[] packages = new string[] { "com/android/datetimepicker/date", "com/android/datetimepicker/time" };
				TypeManager.RegisterPackages (packages, new System.Converter<string, Type>[] { lookup_com_android_datetimepicker_date_package, lookup_com_android_datetimepicker_time_package });
			}

			/// <summary>
			/// Each table stays null until the first lookup for its package and is then reused.
			/// Each entry has the form "javaName:managedName". Java nested classes use '$' and
			/// managed nested types use '/'.
			/// </summary>
			static	string[]	package_com_android_datetimepicker_date_mappings;
			static	string[] package_com_android_datetimepicker_time_mappings;

			/// <summary>
			/// Turns a JNI class name into a managed Type in two steps.
			/// TypeManager.LookupTypeMapping finds the managed name paired with javaType in the
			/// table. For example, "com/android/datetimepicker/date/MonthView" yields
			/// "Android.LollipopDateTimePicker.Date.MonthView". Type.GetType is then called with
			/// throwOnError set to false. As a result, a name that cannot be loaded returns null
			/// instead of throwing.
			/// </summary>
			static	Type	Lookup (string[] mappings, string javaType)
			{
				string	t	= TypeManager.LookupTypeMapping (mappings, javaType);
				// A null here means the class has no entry in this package's table, so there is no
				// managed type to offer.
				if (t == null)
					return null;
				return Type.GetType (t, false);
			}

			/// <summary>
			/// Delegate for the date package, called by TypeManager with a JNI-form class name such
			/// as "com/android/datetimepicker/date/DayPickerView$ScrollStateRunnable".
			/// </summary>
			static	Type	lookup_com_android_datetimepicker_date_package (string klass)
			{
				// Builds the table only on the first call; later calls reuse the same array.
				if (package_com_android_datetimepicker_date_mappings == null) {
					package_com_android_datetimepicker_date_mappings = new string[] {
						"com/android/datetimepicker/date/AccessibleDateAnimator:Android.LollipopDateTimePicker.Date.AccessibleDateAnimator",
						"com/android/datetimepicker/date/DatePickerDialog:Android.LollipopDateTimePicker.Date.DatePickerDialog",
						"com/android/datetimepicker/date/DayPickerView:Android.LollipopDateTimePicker.Date.DayPickerView",
						"com/android/datetimepicker/date/DayPickerView$ScrollStateRunnable:Android.LollipopDateTimePicker.Date.DayPickerView/ScrollStateRunnable",
						"com/android/datetimepicker/date/MonthAdapter:Android.LollipopDateTimePicker.Date.MonthAdapter",
						"com/android/datetimepicker/date/MonthAdapter$CalendarDay:Android.LollipopDateTimePicker.Date.MonthAdapter/CalendarDay",
						"com/android/datetimepicker/date/MonthView:Android.LollipopDateTimePicker.Date.MonthView",
						"com/android/datetimepicker/date/MonthView$MonthViewTouchHelper:Android.LollipopDateTimePicker.Date.MonthView/MonthViewTouchHelper",
						"com/android/datetimepicker/date/SimpleDayPickerView:Android.LollipopDateTimePicker.Date.SimpleDayPickerView",
						"com/android/datetimepicker/date/SimpleMonthAdapter:Android.LollipopDateTimePicker.Date.SimpleMonthAdapter",
						"com/android/datetimepicker/date/SimpleMonthView:Android.LollipopDateTimePicker.Date.SimpleMonthView",
						"com/android/datetimepicker/date/TextViewWithCircularIndicator:Android.LollipopDateTimePicker.Date.TextViewWithCircularIndicator",
						"com/android/datetimepicker/date/YearPickerView:Android.LollipopDateTimePicker.Date.YearPickerView",
						"com/android/datetimepicker/date/YearPickerView$YearAdapter:Android.LollipopDateTimePicker.Date.YearPickerView/YearAdapter",
					};
				}
				// Any class name not listed above returns null through Lookup.
				return Lookup (package_com_android_datetimepicker_date_mappings, klass);
			}

			/// <summary>
			/// Delegate for the time package; it works the same way as the date delegate, but uses
			/// its own table.
			/// </summary>
			static	Type	lookup_com_android_datetimepicker_time_package (string klass)
			{
				// Builds the table only on the first call; later calls reuse the same array.
				if (package_com_android_datetimepicker_time_mappings == null) {
					package_com_android_datetimepicker_time_mappings = new string[] {
						"com/android/datetimepicker/time/AmPmCirclesView:Android.LollipopDateTimePicker.Time.AmPmCirclesView",
						"com/android/datetimepicker/time/CircleView:Android.LollipopDateTimePicker.Time.CircleView",
						"com/android/datetimepicker/time/RadialPickerLayout:Android.LollipopDateTimePicker.Time.RadialPickerLayout",
						"com/android/datetimepicker/time/RadialSelectorView:Android.LollipopDateTimePicker.Time.RadialSelectorView",
						"com/android/datetimepicker/time/RadialSelectorView$InvalidateUpdateListener:Android.LollipopDateTimePicker.Time.RadialSelectorView/InvalidateUpdateListener",
						"com/android/datetimepicker/time/RadialTextsView:Android.LollipopDateTimePicker.Time.RadialTextsView",
						"com/android/datetimepicker/time/RadialTextsView$InvalidateUpdateListener:Android.LollipopDateTimePicker.Time.RadialTextsView/InvalidateUpdateListener",
						"com/android/datetimepicker/time/TimePickerDialog:Android.LollipopDateTimePicker.Time.TimePickerDialog",
						"com/android/datetimepicker/time/TimePickerDialog$KeyboardListener:Android.LollipopDateTimePicker.Time.TimePickerDialog/KeyboardListener",
						"com/android/datetimepicker/time/TimePickerDialog$Node:Android.LollipopDateTimePicker.Time.TimePickerDialog/Node",
					};
				}
				// Nested Java classes, such as TimePickerDialog$Node, resolve only because their
				// '$' names appear in the table exactly as listed.
				return Lookup (package_com_android_datetimepicker_time_mappings, klass);
			}
		}
	}
}

namespace Android {
	namespace LollipopDateTimePicker {
		namespace Date {

			// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.datetimepicker.date']/interface[@name='DatePickerController']"
			[Register ("com/android/datetimepicker/date/DatePickerController", "", "Android.LollipopDateTimePicker.Date.IDatePickerControllerInvoker")]
			public interface IDatePickerController : IJavaObject {
				/// <summary>
				/// Bound to getFirstDayOfWeek with JNI signature "()I", a method with no arguments
				/// that returns an int. The handler string names the invoker method that wires a
				/// Java call to this getter.
				/// </summary>
				int FirstDayOfWeek {
					// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/interface[@name='DatePickerController']/method[@name='getFirstDayOfWeek' and count(parameter)=0]"
					[Register ("getFirstDayOfWeek", "()I", "GetGetFirstDayOfWeekHandler:Android.LollipopDateTimePicker.Date.IDatePickerControllerInvoker, Android.LollipopDateTimePicker")]
					get;
				}

				/// <summary>
				/// Bound to getMaxDate with signature "()Ljava/util/Calendar;", so the value
				/// crosses the bridge as a Java Calendar object.
				/// </summary>
				Java.Util.Calendar MaxDate {
					// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/interface[@name='DatePickerController']/method[@name='getMaxDate' and count(parameter)=0]"
					[Register ("getMaxDate", "()Ljava/util/Calendar;", "GetGetMaxDateHandler:Android.LollipopDateTimePicker.Date.IDatePickerControllerInvoker, Android.LollipopDateTimePicker")]
					get;
				}

				/// <summary>
				/// Bound to getMaxYear with signature "()I"; it returns a plain int, not a
				/// Calendar.
				/// </summary>
				int MaxYear {
					// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/interface[@name='DatePickerController']/method[@name='getMaxYear' and count(parameter)=0]"
					[Register ("getMaxYear", "()I", "GetGetMaxYearHandler:Android.LollipopDateTimePicker.Date.IDatePickerControllerInvoker, Android.LollipopDateTimePicker")]
					get;
				}

				/// <summary>
				/// Bound to getMinDate with signature "()Ljava/util/Calendar;", the counterpart to
				/// MaxDate.
				/// </summary>
				Java.Util.Calendar MinDate {
					// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/interface[@name='DatePickerController']/method[@name='getMinDate' and count(parameter)=0]"
					[Register ("getMinDate", "()Ljava/util/Calendar;", "GetGetMinDateHandler:Android.LollipopDateTimePicker.Date.IDatePickerControllerInvoker, Android.LollipopDateTimePicker")]
					get;
				}

				/// <summary>
				/// Bound to getMinYear with signature "()I", the counterpart to MaxYear.
				/// </summary>
				int MinYear {
					// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/interface[@name='DatePickerController']/method[@name='getMinYear' and count(parameter)=0]"
					[Register ("getMinYear", "()I", "GetGetMinYearHandler:Android.LollipopDateTimePicker.Date.IDatePickerControllerInvoker, Android.LollipopDateTimePicker")]
					get;
				}

				/// <summary>
				/// Bound to getSelectedDay. The JNI signature names the nested class as
				/// MonthAdapter$CalendarDay, which matches the '$' entry in the date mapping table.
				/// That entry is what lets the returned object resolve to the managed
				/// MonthAdapter.CalendarDay type.
				/// </summary>
				MonthAdapter.CalendarDay SelectedDay {
					// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/interface[@name='DatePickerController']/method[@name='getSelectedDay' and count(parameter)=0]"
					[Register ("getSelectedDay", "()Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;", "GetGetSelectedDayHandler:Android.LollipopDateTimePicker.Date.IDatePickerControllerInvoker, Android.LollipopDateTimePicker")]
					get;
				}

				// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/interface[@name='DatePickerController']/method[@name='onDayOfMonthSelected' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
				[Register ("onDayOfMonthSelected", "(III)V", "GetOnDayOfMonthSelected_IIIHandler:Android.LollipopDateTimePicker.Date.IDatePickerControllerInvoker, Android.LollipopDateTimePicker")]
				void OnDayOfMonthSelected (int p0, int p1, int p2);

				// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/interface[@name='DatePickerController']/method[@name='onYearSelected' and count(parameter)=1 and parameter[1][@type='int']]"
				[Register ("onYearSelected", "(I)V", "GetOnYearSelected_IHandler:Android.LollipopDateTimePicker.Date.IDatePickerControllerInvoker, Android.LollipopDateTimePicker")]
				void OnYearSelected (int p0);

				// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/interface[@name='DatePickerController']/method[@name='registerOnDateChangedListener' and count(parameter)=1 and parameter[1][@type='com.android.datetimepicker.date.DatePickerDialog.OnDateChangedListener']]"
				[Register ("registerOnDateChangedListener", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener;)V", "GetRegisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_Handler:Android.LollipopDateTimePicker.Date.IDatePickerControllerInvoker, Android.LollipopDateTimePicker")]
				void RegisterOnDateChangedListener (Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener p0);

				// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/interface[@name='DatePickerController']/method[@name='tryVibrate' and count(parameter)=0]"
				[Register ("tryVibrate", "()V", "GetTryVibrateHandler:Android.LollipopDateTimePicker.Date.IDatePickerControllerInvoker, Android.LollipopDateTimePicker")]
				void TryVibrate ();

				// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/interface[@name='DatePickerController']/method[@name='unregisterOnDateChangedListener' and count(parameter)=1 and parameter[1][@type='com.android.datetimepicker.date.DatePickerDialog.OnDateChangedListener']]"
				[Register ("unregisterOnDateChangedListener", "(Lcom/android/datetimepicker/date/DatePickerDialog$OnDateChangedListener;)V", "GetUnregisterOnDateChangedListener_Lcom_android_datetimepicker_date_DatePickerDialog_OnDateChangedListener_Handler:Android.LollipopDateTimePicker.Date.IDatePickerControllerInvoker, Android.LollipopDateTimePicker")]
				void UnregisterOnDateChangedListener (Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener p0);
			}
		} /* namespace Android.LollipopDateTimePicker.Date */
	} /* namespace Android.LollipopDateTimePicker */
} /* namespace Android */

/*
 * Exposes the Java view class com/android/datetimepicker/date/MonthView to C# and reaches the Java
 * object only through JNI calls on its Handle. Each field property looks up a JNI field ID once,
 * keeps it in a static IntPtr, and then reads or writes the Java field on every access, so no
 * field value is held on the managed side. Method wrappers call into Java, while paired static n_
 * callbacks, found through the handler names in the Register attributes, let Java code reach C#
 * overrides by fetching the managed peer and calling the virtual member. The DayClick event sits
 * on top of SetOnDayClickListener through a Java-backed implementor object, and a nested invoker
 * wraps listener objects that come from Java. MonthViewTouchHelper applies the same scheme to the
 * accessibility helper class. The method, field and constructor ID caches and the callback
 * delegate caches start at IntPtr.Zero or null and are filled by the first call that needs them.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Content;
using Android.Util;
using Object = Java.Lang.Object;
using Java.Lang;
using Android.Graphics;
using Java.Util;

namespace Android.LollipopDateTimePicker.Date
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']"
	[Register ("com/android/datetimepicker/date/MonthView", DoNotGenerateAcw=true)]
	public abstract class MonthView : View {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='DEFAULT_FOCUS_MONTH']"
		[Register ("DEFAULT_FOCUS_MONTH")]
		protected const int DefaultFocusMonth = (int) -1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='DEFAULT_NUM_DAYS']"
		[Register ("DEFAULT_NUM_DAYS")]
		protected const int DefaultNumDays = (int) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='DEFAULT_NUM_ROWS']"
		[Register ("DEFAULT_NUM_ROWS")]
		protected const int DefaultNumRows = (int) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='DEFAULT_SELECTED_DAY']"
		[Register ("DEFAULT_SELECTED_DAY")]
		protected const int DefaultSelectedDay = (int) -1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='DEFAULT_SHOW_WK_NUM']"
		[Register ("DEFAULT_SHOW_WK_NUM")]
		protected const int DefaultShowWkNum = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='DEFAULT_WEEK_START']"
		[Register ("DEFAULT_WEEK_START")]
		protected const int DefaultWeekStart = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='MAX_NUM_ROWS']"
		[Register ("MAX_NUM_ROWS")]
		protected const int MaxNumRows = (int) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='VIEW_PARAMS_FOCUS_MONTH']"
		[Register ("VIEW_PARAMS_FOCUS_MONTH")]
		public const string ViewParamsFocusMonth = (string) "focus_month";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='VIEW_PARAMS_HEIGHT']"
		[Register ("VIEW_PARAMS_HEIGHT")]
		public const string ViewParamsHeight = (string) "height";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='VIEW_PARAMS_MONTH']"
		[Register ("VIEW_PARAMS_MONTH")]
		public const string ViewParamsMonth = (string) "month";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='VIEW_PARAMS_NUM_DAYS']"
		[Register ("VIEW_PARAMS_NUM_DAYS")]
		public const string ViewParamsNumDays = (string) "num_days";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='VIEW_PARAMS_SELECTED_DAY']"
		[Register ("VIEW_PARAMS_SELECTED_DAY")]
		public const string ViewParamsSelectedDay = (string) "selected_day";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='VIEW_PARAMS_SHOW_WK_NUM']"
		[Register ("VIEW_PARAMS_SHOW_WK_NUM")]
		public const string ViewParamsShowWkNum = (string) "show_wk_num";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='VIEW_PARAMS_WEEK_START']"
		[Register ("VIEW_PARAMS_WEEK_START")]
		public const string ViewParamsWeekStart = (string) "week_start";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='VIEW_PARAMS_YEAR']"
		[Register ("VIEW_PARAMS_YEAR")]
		public const string ViewParamsYear = (string) "year";


		/// <summary>
		/// JNI field ID for the Java static int DAY_SELECTED_CIRCLE_SIZE, shared by the getter and
		/// setter below; IntPtr.Zero means it has not been looked up yet, and once set it is never
		/// cleared.
		/// </summary>
		static IntPtr DAY_SELECTED_CIRCLE_SIZE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='DAY_SELECTED_CIRCLE_SIZE']"
		[Register ("DAY_SELECTED_CIRCLE_SIZE")]
		protected static int DaySelectedCircleSize {
			// Reads the Java static on every call instead of caching the value, so a change made
			// from Java code, or through the setter, shows up on the next read; the "I" signature
			// tells JNI the field is a Java int.
			get {
				// Lazy lookup: the first access resolves the ID against class_ref. If two threads
				// race here, each stores an ID for the same field, so the later write changes
				// nothing.
				if (DAY_SELECTED_CIRCLE_SIZE_jfieldId == IntPtr.Zero)
					DAY_SELECTED_CIRCLE_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DAY_SELECTED_CIRCLE_SIZE", "I");
				return JNIEnv.GetStaticIntField (class_ref, DAY_SELECTED_CIRCLE_SIZE_jfieldId);
			}
			set {
				if (DAY_SELECTED_CIRCLE_SIZE_jfieldId == IntPtr.Zero)
					DAY_SELECTED_CIRCLE_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DAY_SELECTED_CIRCLE_SIZE", "I");
				// Writes straight into the Java static. The field is static on the Java class, so
				// the new value applies to every MonthView instance and not just one object.
				JNIEnv.SetStaticField (class_ref, DAY_SELECTED_CIRCLE_SIZE_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the Java static int DAY_SEPARATOR_WIDTH. It uses the same lazy lookup
		/// and read-through access as DaySelectedCircleSize.
		/// </summary>
		static IntPtr DAY_SEPARATOR_WIDTH_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='DAY_SEPARATOR_WIDTH']"
		[Register ("DAY_SEPARATOR_WIDTH")]
		protected static int DaySeparatorWidth {
			get {
				if (DAY_SEPARATOR_WIDTH_jfieldId == IntPtr.Zero)
					DAY_SEPARATOR_WIDTH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DAY_SEPARATOR_WIDTH", "I");
				return JNIEnv.GetStaticIntField (class_ref, DAY_SEPARATOR_WIDTH_jfieldId);
			}
			set {
				if (DAY_SEPARATOR_WIDTH_jfieldId == IntPtr.Zero)
					DAY_SEPARATOR_WIDTH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DAY_SEPARATOR_WIDTH", "I");
				// Like every static setter here, this needs no instance Handle, only class_ref. It
				// can therefore run before any MonthView exists, and class_ref resolves the Java
				// class on demand.
				JNIEnv.SetStaticField (class_ref, DAY_SEPARATOR_WIDTH_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the Java static int DEFAULT_HEIGHT. The const members above are
		/// copied into calling code when it is built, but this value is fetched from Java at run
		/// time, so a change on either side takes effect without rebuilding callers.
		/// </summary>
		static IntPtr DEFAULT_HEIGHT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='DEFAULT_HEIGHT']"
		[Register ("DEFAULT_HEIGHT")]
		protected static int DefaultHeight {
			get {
				if (DEFAULT_HEIGHT_jfieldId == IntPtr.Zero)
					DEFAULT_HEIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_HEIGHT", "I");
				return JNIEnv.GetStaticIntField (class_ref, DEFAULT_HEIGHT_jfieldId);
			}
			set {
				if (DEFAULT_HEIGHT_jfieldId == IntPtr.Zero)
					DEFAULT_HEIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_HEIGHT", "I");
				JNIEnv.SetStaticField (class_ref, DEFAULT_HEIGHT_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the Java static int MINI_DAY_NUMBER_TEXT_SIZE, which is read and
		/// written through JNI on every access.
		/// </summary>
		static IntPtr MINI_DAY_NUMBER_TEXT_SIZE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='MINI_DAY_NUMBER_TEXT_SIZE']"
		[Register ("MINI_DAY_NUMBER_TEXT_SIZE")]
		protected static int MiniDayNumberTextSize {
			get {
				if (MINI_DAY_NUMBER_TEXT_SIZE_jfieldId == IntPtr.Zero)
					MINI_DAY_NUMBER_TEXT_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINI_DAY_NUMBER_TEXT_SIZE", "I");
				return JNIEnv.GetStaticIntField (class_ref, MINI_DAY_NUMBER_TEXT_SIZE_jfieldId);
			}
			set {
				if (MINI_DAY_NUMBER_TEXT_SIZE_jfieldId == IntPtr.Zero)
					MINI_DAY_NUMBER_TEXT_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINI_DAY_NUMBER_TEXT_SIZE", "I");
				JNIEnv.SetStaticField (class_ref, MINI_DAY_NUMBER_TEXT_SIZE_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the Java static int MIN_HEIGHT. It follows the same lazy-lookup
		/// pattern as the other static properties.
		/// </summary>
		static IntPtr MIN_HEIGHT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='MIN_HEIGHT']"
		[Register ("MIN_HEIGHT")]
		protected static int MinHeight {
			get {
				if (MIN_HEIGHT_jfieldId == IntPtr.Zero)
					MIN_HEIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MIN_HEIGHT", "I");
				return JNIEnv.GetStaticIntField (class_ref, MIN_HEIGHT_jfieldId);
			}
			set {
				if (MIN_HEIGHT_jfieldId == IntPtr.Zero)
					MIN_HEIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MIN_HEIGHT", "I");
				JNIEnv.SetStaticField (class_ref, MIN_HEIGHT_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the Java static int MONTH_DAY_LABEL_TEXT_SIZE.
		/// </summary>
		static IntPtr MONTH_DAY_LABEL_TEXT_SIZE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='MONTH_DAY_LABEL_TEXT_SIZE']"
		[Register ("MONTH_DAY_LABEL_TEXT_SIZE")]
		protected static int MonthDayLabelTextSize {
			get {
				if (MONTH_DAY_LABEL_TEXT_SIZE_jfieldId == IntPtr.Zero)
					MONTH_DAY_LABEL_TEXT_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MONTH_DAY_LABEL_TEXT_SIZE", "I");
				return JNIEnv.GetStaticIntField (class_ref, MONTH_DAY_LABEL_TEXT_SIZE_jfieldId);
			}
			set {
				if (MONTH_DAY_LABEL_TEXT_SIZE_jfieldId == IntPtr.Zero)
					MONTH_DAY_LABEL_TEXT_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MONTH_DAY_LABEL_TEXT_SIZE", "I");
				JNIEnv.SetStaticField (class_ref, MONTH_DAY_LABEL_TEXT_SIZE_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the Java static int MONTH_LABEL_TEXT_SIZE.
		/// </summary>
		static IntPtr MONTH_LABEL_TEXT_SIZE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='MONTH_LABEL_TEXT_SIZE']"
		[Register ("MONTH_LABEL_TEXT_SIZE")]
		protected static int MonthLabelTextSize {
			get {
				if (MONTH_LABEL_TEXT_SIZE_jfieldId == IntPtr.Zero)
					MONTH_LABEL_TEXT_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MONTH_LABEL_TEXT_SIZE", "I");
				return JNIEnv.GetStaticIntField (class_ref, MONTH_LABEL_TEXT_SIZE_jfieldId);
			}
			set {
				if (MONTH_LABEL_TEXT_SIZE_jfieldId == IntPtr.Zero)
					MONTH_LABEL_TEXT_SIZE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MONTH_LABEL_TEXT_SIZE", "I");
				JNIEnv.SetStaticField (class_ref, MONTH_LABEL_TEXT_SIZE_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the Java instance field mController. The ID belongs to the class, not
		/// to one object, so a single lookup serves every MonthView, while the value itself is read
		/// through each object's own Handle.
		/// </summary>
		static IntPtr mController_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mController']"
		[Register ("mController")]
		protected IDatePickerController MController {
			get {
				if (mController_jfieldId == IntPtr.Zero)
					mController_jfieldId = JNIEnv.GetFieldID (class_ref, "mController", "Lcom/android/datetimepicker/date/DatePickerController;");
				// GetObjectField returns a new JNI local reference to whatever this object's Java
				// field holds at the moment.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mController_jfieldId);
				// TransferLocalRef hands that local reference to GetObject, which takes over
				// releasing it. GetObject returns the managed peer already bound to the Java
				// object, or a new wrapper for it.
				return Object.GetObject<IDatePickerController> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mController_jfieldId == IntPtr.Zero)
					mController_jfieldId = JNIEnv.GetFieldID (class_ref, "mController", "Lcom/android/datetimepicker/date/DatePickerController;");
				// Makes a JNI local reference for the managed value so it can be passed into
				// SetField.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mController_jfieldId, native_value);
				// Once SetField returns, the Java field keeps its own reference to the object. The
				// temporary local reference is deleted right away so such references do not pile
				// up in the current JNI frame.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for mDayLabelCalendar, whose JNI signature types it as
		/// java.util.Calendar. The getter returns a Java.Util.Calendar wrapper for the object the
		/// field holds, so calls made on that wrapper act on the view's own Calendar.
		/// </summary>
		static IntPtr mDayLabelCalendar_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mDayLabelCalendar']"
		[Register ("mDayLabelCalendar")]
		protected Calendar MDayLabelCalendar {
			get {
				if (mDayLabelCalendar_jfieldId == IntPtr.Zero)
					mDayLabelCalendar_jfieldId = JNIEnv.GetFieldID (class_ref, "mDayLabelCalendar", "Ljava/util/Calendar;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mDayLabelCalendar_jfieldId);
				return Object.GetObject<Calendar> (__ret, JniHandleOwnership.TransferLocalRef);
			}

			set {
				if (mDayLabelCalendar_jfieldId == IntPtr.Zero)
					mDayLabelCalendar_jfieldId = JNIEnv.GetFieldID (class_ref, "mDayLabelCalendar", "Ljava/util/Calendar;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mDayLabelCalendar_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mDayTextColor. The value crosses JNI as a plain 32-bit
		/// int with no conversion in either direction.
		/// </summary>
		static IntPtr mDayTextColor_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mDayTextColor']"
		[Register ("mDayTextColor")]
		protected int MDayTextColor {
			get {
				if (mDayTextColor_jfieldId == IntPtr.Zero)
					mDayTextColor_jfieldId = JNIEnv.GetFieldID (class_ref, "mDayTextColor", "I");
				// Instance reads need a live Handle and go to the Java object each time, so a
				// value set from Java code shows up on the next read.
				return JNIEnv.GetIntField (Handle, mDayTextColor_jfieldId);
			} set {
				if (mDayTextColor_jfieldId == IntPtr.Zero)
					mDayTextColor_jfieldId = JNIEnv.GetFieldID (class_ref, "mDayTextColor", "I");
				// Writes through to the Java object immediately. Nothing here triggers a redraw,
				// so visible effects depend on when the Java side next draws.
				JNIEnv.SetField (Handle, mDayTextColor_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mDisabledDayTextColor, read and written through the
		/// object's Handle.
		/// </summary>
		static IntPtr mDisabledDayTextColor_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mDisabledDayTextColor']"
		[Register ("mDisabledDayTextColor")]
		protected int MDisabledDayTextColor {
			get {
				if (mDisabledDayTextColor_jfieldId == IntPtr.Zero)
					mDisabledDayTextColor_jfieldId = JNIEnv.GetFieldID (class_ref, "mDisabledDayTextColor", "I");
				return JNIEnv.GetIntField (Handle, mDisabledDayTextColor_jfieldId);
			} set {
				if (mDisabledDayTextColor_jfieldId == IntPtr.Zero)
					mDisabledDayTextColor_jfieldId = JNIEnv.GetFieldID (class_ref, "mDisabledDayTextColor", "I");
				JNIEnv.SetField (Handle, mDisabledDayTextColor_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mEdgePadding.
		/// </summary>
		static IntPtr mEdgePadding_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mEdgePadding']"
		[Register ("mEdgePadding")]
		protected int MEdgePadding {
			get {
				if (mEdgePadding_jfieldId == IntPtr.Zero)
					mEdgePadding_jfieldId = JNIEnv.GetFieldID (class_ref, "mEdgePadding", "I");
				return JNIEnv.GetIntField (Handle, mEdgePadding_jfieldId);
			} set {
				if (mEdgePadding_jfieldId == IntPtr.Zero)
					mEdgePadding_jfieldId = JNIEnv.GetFieldID (class_ref, "mEdgePadding", "I");
				JNIEnv.SetField (Handle, mEdgePadding_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mFirstJulianDay.
		/// </summary>
		static IntPtr mFirstJulianDay_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mFirstJulianDay']"
		[Register ("mFirstJulianDay")]
		protected int MFirstJulianDay {
			get {
				if (mFirstJulianDay_jfieldId == IntPtr.Zero)
					mFirstJulianDay_jfieldId = JNIEnv.GetFieldID (class_ref, "mFirstJulianDay", "I");
				return JNIEnv.GetIntField (Handle, mFirstJulianDay_jfieldId);
			} set {
				if (mFirstJulianDay_jfieldId == IntPtr.Zero)
					mFirstJulianDay_jfieldId = JNIEnv.GetFieldID (class_ref, "mFirstJulianDay", "I");
				JNIEnv.SetField (Handle, mFirstJulianDay_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mFirstMonth.
		/// </summary>
		static IntPtr mFirstMonth_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mFirstMonth']"
		[Register ("mFirstMonth")]
		protected int MFirstMonth {
			get {
				if (mFirstMonth_jfieldId == IntPtr.Zero)
					mFirstMonth_jfieldId = JNIEnv.GetFieldID (class_ref, "mFirstMonth", "I");
				return JNIEnv.GetIntField (Handle, mFirstMonth_jfieldId);
			} set {
				if (mFirstMonth_jfieldId == IntPtr.Zero)
					mFirstMonth_jfieldId = JNIEnv.GetFieldID (class_ref, "mFirstMonth", "I");
				JNIEnv.SetField (Handle, mFirstMonth_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the boolean field mHasToday. "Z" is JNI's signature code for a Java
		/// boolean, and GetBooleanField and SetField map it to and from a C# bool.
		/// </summary>
		static IntPtr mHasToday_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mHasToday']"
		[Register ("mHasToday")]
		protected bool MHasToday {
			get {
				if (mHasToday_jfieldId == IntPtr.Zero)
					mHasToday_jfieldId = JNIEnv.GetFieldID (class_ref, "mHasToday", "Z");
				return JNIEnv.GetBooleanField (Handle, mHasToday_jfieldId);
			} set {
				if (mHasToday_jfieldId == IntPtr.Zero)
					mHasToday_jfieldId = JNIEnv.GetFieldID (class_ref, "mHasToday", "Z");
				JNIEnv.SetField (Handle, mHasToday_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mLastMonth.
		/// </summary>
		static IntPtr mLastMonth_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mLastMonth']"
		[Register ("mLastMonth")]
		protected int MLastMonth {
			get {
				if (mLastMonth_jfieldId == IntPtr.Zero)
					mLastMonth_jfieldId = JNIEnv.GetFieldID (class_ref, "mLastMonth", "I");
				return JNIEnv.GetIntField (Handle, mLastMonth_jfieldId);
			} set {
				if (mLastMonth_jfieldId == IntPtr.Zero)
					mLastMonth_jfieldId = JNIEnv.GetFieldID (class_ref, "mLastMonth", "I");
				JNIEnv.SetField (Handle, mLastMonth_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mMonth. This is the raw field, read without going
		/// through the getMonth method that the Month property calls.
		/// </summary>
		static IntPtr mMonth_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mMonth']"
		[Register ("mMonth")]
		protected int MMonth {
			get {
				if (mMonth_jfieldId == IntPtr.Zero)
					mMonth_jfieldId = JNIEnv.GetFieldID (class_ref, "mMonth", "I");
				return JNIEnv.GetIntField (Handle, mMonth_jfieldId);
			} set {
				if (mMonth_jfieldId == IntPtr.Zero)
					mMonth_jfieldId = JNIEnv.GetFieldID (class_ref, "mMonth", "I");
				JNIEnv.SetField (Handle, mMonth_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for mMonthDayLabelPaint. As with the other Paint properties, the getter
		/// returns a wrapper for the Java Paint the field refers to, so settings changed on that
		/// wrapper change the Paint the view holds.
		/// </summary>
		static IntPtr mMonthDayLabelPaint_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mMonthDayLabelPaint']"
		[Register ("mMonthDayLabelPaint")]
		protected global::Android.Graphics.Paint MMonthDayLabelPaint {
			get {
				if (mMonthDayLabelPaint_jfieldId == IntPtr.Zero)
					mMonthDayLabelPaint_jfieldId = JNIEnv.GetFieldID (class_ref, "mMonthDayLabelPaint", "Landroid/graphics/Paint;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mMonthDayLabelPaint_jfieldId);
				return Object.GetObject<global::Android.Graphics.Paint> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mMonthDayLabelPaint_jfieldId == IntPtr.Zero)
					mMonthDayLabelPaint_jfieldId = JNIEnv.GetFieldID (class_ref, "mMonthDayLabelPaint", "Landroid/graphics/Paint;");
				// A local reference is created for the new Paint, stored into the field, and
				// released at once, following the same steps as the other object-typed setters.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mMonthDayLabelPaint_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for the Paint field mMonthNumPaint.
		/// </summary>
		static IntPtr mMonthNumPaint_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mMonthNumPaint']"
		[Register ("mMonthNumPaint")]
		protected global::Android.Graphics.Paint MMonthNumPaint {
			get {
				if (mMonthNumPaint_jfieldId == IntPtr.Zero)
					mMonthNumPaint_jfieldId = JNIEnv.GetFieldID (class_ref, "mMonthNumPaint", "Landroid/graphics/Paint;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mMonthNumPaint_jfieldId);
				return Object.GetObject<global::Android.Graphics.Paint> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mMonthNumPaint_jfieldId == IntPtr.Zero)
					mMonthNumPaint_jfieldId = JNIEnv.GetFieldID (class_ref, "mMonthNumPaint", "Landroid/graphics/Paint;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mMonthNumPaint_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mMonthTitleBGColor.
		/// </summary>
		static IntPtr mMonthTitleBGColor_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mMonthTitleBGColor']"
		[Register ("mMonthTitleBGColor")]
		protected int MMonthTitleBGColor {
			get {
				if (mMonthTitleBGColor_jfieldId == IntPtr.Zero)
					mMonthTitleBGColor_jfieldId = JNIEnv.GetFieldID (class_ref, "mMonthTitleBGColor", "I");
				return JNIEnv.GetIntField (Handle, mMonthTitleBGColor_jfieldId);
			} set {
				if (mMonthTitleBGColor_jfieldId == IntPtr.Zero)
					mMonthTitleBGColor_jfieldId = JNIEnv.GetFieldID (class_ref, "mMonthTitleBGColor", "I");
				JNIEnv.SetField (Handle, mMonthTitleBGColor_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the Paint field mMonthTitleBGPaint.
		/// </summary>
		static IntPtr mMonthTitleBGPaint_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mMonthTitleBGPaint']"
		[Register ("mMonthTitleBGPaint")]
		protected global::Android.Graphics.Paint MMonthTitleBGPaint {
			get {
				if (mMonthTitleBGPaint_jfieldId == IntPtr.Zero)
					mMonthTitleBGPaint_jfieldId = JNIEnv.GetFieldID (class_ref, "mMonthTitleBGPaint", "Landroid/graphics/Paint;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mMonthTitleBGPaint_jfieldId);
				return Object.GetObject<global::Android.Graphics.Paint> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mMonthTitleBGPaint_jfieldId == IntPtr.Zero)
					mMonthTitleBGPaint_jfieldId = JNIEnv.GetFieldID (class_ref, "mMonthTitleBGPaint", "Landroid/graphics/Paint;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mMonthTitleBGPaint_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mMonthTitleColor.
		/// </summary>
		static IntPtr mMonthTitleColor_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mMonthTitleColor']"
		[Register ("mMonthTitleColor")]
		protected int MMonthTitleColor {
			get {
				if (mMonthTitleColor_jfieldId == IntPtr.Zero)
					mMonthTitleColor_jfieldId = JNIEnv.GetFieldID (class_ref, "mMonthTitleColor", "I");
				return JNIEnv.GetIntField (Handle, mMonthTitleColor_jfieldId);
			} set {
				if (mMonthTitleColor_jfieldId == IntPtr.Zero)
					mMonthTitleColor_jfieldId = JNIEnv.GetFieldID (class_ref, "mMonthTitleColor", "I");
				JNIEnv.SetField (Handle, mMonthTitleColor_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the Paint field mMonthTitlePaint.
		/// </summary>
		static IntPtr mMonthTitlePaint_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mMonthTitlePaint']"
		[Register ("mMonthTitlePaint")]
		protected global::Android.Graphics.Paint MMonthTitlePaint {
			get {
				if (mMonthTitlePaint_jfieldId == IntPtr.Zero)
					mMonthTitlePaint_jfieldId = JNIEnv.GetFieldID (class_ref, "mMonthTitlePaint", "Landroid/graphics/Paint;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mMonthTitlePaint_jfieldId);
				return Object.GetObject<global::Android.Graphics.Paint> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mMonthTitlePaint_jfieldId == IntPtr.Zero)
					mMonthTitlePaint_jfieldId = JNIEnv.GetFieldID (class_ref, "mMonthTitlePaint", "Landroid/graphics/Paint;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mMonthTitlePaint_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mNumCells.
		/// </summary>
		static IntPtr mNumCells_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mNumCells']"
		[Register ("mNumCells")]
		protected int MNumCells {
			get {
				if (mNumCells_jfieldId == IntPtr.Zero)
					mNumCells_jfieldId = JNIEnv.GetFieldID (class_ref, "mNumCells", "I");
				return JNIEnv.GetIntField (Handle, mNumCells_jfieldId);
			} set {
				if (mNumCells_jfieldId == IntPtr.Zero)
					mNumCells_jfieldId = JNIEnv.GetFieldID (class_ref, "mNumCells", "I");
				JNIEnv.SetField (Handle, mNumCells_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mNumDays.
		/// </summary>
		static IntPtr mNumDays_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mNumDays']"
		[Register ("mNumDays")]
		protected int MNumDays {
			get {
				if (mNumDays_jfieldId == IntPtr.Zero)
					mNumDays_jfieldId = JNIEnv.GetFieldID (class_ref, "mNumDays", "I");
				return JNIEnv.GetIntField (Handle, mNumDays_jfieldId);
			} set {
				if (mNumDays_jfieldId == IntPtr.Zero)
					mNumDays_jfieldId = JNIEnv.GetFieldID (class_ref, "mNumDays", "I");
				JNIEnv.SetField (Handle, mNumDays_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mNumRows.
		/// </summary>
		static IntPtr mNumRows_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mNumRows']"
		[Register ("mNumRows")]
		protected int MNumRows {
			get {
				if (mNumRows_jfieldId == IntPtr.Zero)
					mNumRows_jfieldId = JNIEnv.GetFieldID (class_ref, "mNumRows", "I");
				return JNIEnv.GetIntField (Handle, mNumRows_jfieldId);
			} set {
				if (mNumRows_jfieldId == IntPtr.Zero)
					mNumRows_jfieldId = JNIEnv.GetFieldID (class_ref, "mNumRows", "I");
				JNIEnv.SetField (Handle, mNumRows_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for mOnDayClickListener, whose type is the nested OnDayClickListener
		/// interface. Reading it returns an IOnDayClickListener; a listener written in Java is
		/// wrapped by the invoker type named in that interface's Register attribute.
		/// </summary>
		static IntPtr mOnDayClickListener_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mOnDayClickListener']"
		[Register ("mOnDayClickListener")]
		protected MonthView.IOnDayClickListener MOnDayClickListener {
			get {
				if (mOnDayClickListener_jfieldId == IntPtr.Zero)
					mOnDayClickListener_jfieldId = JNIEnv.GetFieldID (class_ref, "mOnDayClickListener", "Lcom/android/datetimepicker/date/MonthView$OnDayClickListener;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mOnDayClickListener_jfieldId);
				// The returned listener may be the DayClick event's implementor, a C#
				// implementation, or an invoker wrapping a Java object, depending on what was
				// stored.
				return Object.GetObject<MonthView.IOnDayClickListener> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mOnDayClickListener_jfieldId == IntPtr.Zero)
					mOnDayClickListener_jfieldId = JNIEnv.GetFieldID (class_ref, "mOnDayClickListener", "Lcom/android/datetimepicker/date/MonthView$OnDayClickListener;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mOnDayClickListener_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mRowHeight.
		/// </summary>
		static IntPtr mRowHeight_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mRowHeight']"
		[Register ("mRowHeight")]
		protected int MRowHeight {
			get {
				if (mRowHeight_jfieldId == IntPtr.Zero)
					mRowHeight_jfieldId = JNIEnv.GetFieldID (class_ref, "mRowHeight", "I");
				return JNIEnv.GetIntField (Handle, mRowHeight_jfieldId);
			} set {
				if (mRowHeight_jfieldId == IntPtr.Zero)
					mRowHeight_jfieldId = JNIEnv.GetFieldID (class_ref, "mRowHeight", "I");
				JNIEnv.SetField (Handle, mRowHeight_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for mScale. It is looked up with GetStaticFieldID and the property is
		/// static, so every read and write acts on one Java static float shared by all instances.
		/// </summary>
		static IntPtr mScale_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mScale']"
		[Register ("mScale")]
		protected static float MScale {
			get {
				if (mScale_jfieldId == IntPtr.Zero)
					mScale_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mScale", "F");
				// "F" is JNI's signature code for a Java float; the value is returned without
				// conversion.
				return JNIEnv.GetStaticFloatField (class_ref, mScale_jfieldId);
			}
			set {
				if (mScale_jfieldId == IntPtr.Zero)
					mScale_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "mScale", "F");
				JNIEnv.SetStaticField (class_ref, mScale_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the Paint field mSelectedCirclePaint.
		/// </summary>
		static IntPtr mSelectedCirclePaint_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mSelectedCirclePaint']"
		[Register ("mSelectedCirclePaint")]
		protected global::Android.Graphics.Paint MSelectedCirclePaint {
			get {
				if (mSelectedCirclePaint_jfieldId == IntPtr.Zero)
					mSelectedCirclePaint_jfieldId = JNIEnv.GetFieldID (class_ref, "mSelectedCirclePaint", "Landroid/graphics/Paint;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, mSelectedCirclePaint_jfieldId);
				return Object.GetObject<global::Android.Graphics.Paint> (__ret, JniHandleOwnership.TransferLocalRef);
			} set {
				if (mSelectedCirclePaint_jfieldId == IntPtr.Zero)
					mSelectedCirclePaint_jfieldId = JNIEnv.GetFieldID (class_ref, "mSelectedCirclePaint", "Landroid/graphics/Paint;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, mSelectedCirclePaint_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mSelectedDay. The raw value is stored without the
		/// checks or side effects that the Java setSelectedDay method may apply.
		/// </summary>
		static IntPtr mSelectedDay_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mSelectedDay']"
		[Register ("mSelectedDay")]
		protected int MSelectedDay {
			get {
				if (mSelectedDay_jfieldId == IntPtr.Zero)
					mSelectedDay_jfieldId = JNIEnv.GetFieldID (class_ref, "mSelectedDay", "I");
				return JNIEnv.GetIntField (Handle, mSelectedDay_jfieldId);
			} set {
				if (mSelectedDay_jfieldId == IntPtr.Zero)
					mSelectedDay_jfieldId = JNIEnv.GetFieldID (class_ref, "mSelectedDay", "I");
				JNIEnv.SetField (Handle, mSelectedDay_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mSelectedLeft.
		/// </summary>
		static IntPtr mSelectedLeft_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mSelectedLeft']"
		[Register ("mSelectedLeft")]
		protected int MSelectedLeft {
			get {
				if (mSelectedLeft_jfieldId == IntPtr.Zero)
					mSelectedLeft_jfieldId = JNIEnv.GetFieldID (class_ref, "mSelectedLeft", "I");
				return JNIEnv.GetIntField (Handle, mSelectedLeft_jfieldId);
			} set {
				if (mSelectedLeft_jfieldId == IntPtr.Zero)
					mSelectedLeft_jfieldId = JNIEnv.GetFieldID (class_ref, "mSelectedLeft", "I");
				JNIEnv.SetField (Handle, mSelectedLeft_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mSelectedRight.
		/// </summary>
		static IntPtr mSelectedRight_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mSelectedRight']"
		[Register ("mSelectedRight")]
		protected int MSelectedRight {
			get {
				if (mSelectedRight_jfieldId == IntPtr.Zero)
					mSelectedRight_jfieldId = JNIEnv.GetFieldID (class_ref, "mSelectedRight", "I");
				return JNIEnv.GetIntField (Handle, mSelectedRight_jfieldId);
			} set {
				if (mSelectedRight_jfieldId == IntPtr.Zero)
					mSelectedRight_jfieldId = JNIEnv.GetFieldID (class_ref, "mSelectedRight", "I");
				JNIEnv.SetField (Handle, mSelectedRight_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mToday.
		/// </summary>
		static IntPtr mToday_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mToday']"
		[Register ("mToday")]
		protected int MToday {
			get {
				if (mToday_jfieldId == IntPtr.Zero)
					mToday_jfieldId = JNIEnv.GetFieldID (class_ref, "mToday", "I");
				return JNIEnv.GetIntField (Handle, mToday_jfieldId);
			} set {
				if (mToday_jfieldId == IntPtr.Zero)
					mToday_jfieldId = JNIEnv.GetFieldID (class_ref, "mToday", "I");
				JNIEnv.SetField (Handle, mToday_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mTodayNumberColor.
		/// </summary>
		static IntPtr mTodayNumberColor_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mTodayNumberColor']"
		[Register ("mTodayNumberColor")]
		protected int MTodayNumberColor {
			get {
				if (mTodayNumberColor_jfieldId == IntPtr.Zero)
					mTodayNumberColor_jfieldId = JNIEnv.GetFieldID (class_ref, "mTodayNumberColor", "I");
				return JNIEnv.GetIntField (Handle, mTodayNumberColor_jfieldId);
			} set {
				if (mTodayNumberColor_jfieldId == IntPtr.Zero)
					mTodayNumberColor_jfieldId = JNIEnv.GetFieldID (class_ref, "mTodayNumberColor", "I");
				JNIEnv.SetField (Handle, mTodayNumberColor_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mWeekStart. Unlike the DefaultWeekStart const, this is
		/// the live per-object value.
		/// </summary>
		static IntPtr mWeekStart_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mWeekStart']"
		[Register ("mWeekStart")]
		protected int MWeekStart {
			get {
				if (mWeekStart_jfieldId == IntPtr.Zero)
					mWeekStart_jfieldId = JNIEnv.GetFieldID (class_ref, "mWeekStart", "I");
				return JNIEnv.GetIntField (Handle, mWeekStart_jfieldId);
			} set {
				if (mWeekStart_jfieldId == IntPtr.Zero)
					mWeekStart_jfieldId = JNIEnv.GetFieldID (class_ref, "mWeekStart", "I");
				JNIEnv.SetField (Handle, mWeekStart_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mWidth.
		/// </summary>
		static IntPtr mWidth_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mWidth']"
		[Register ("mWidth")]
		protected int MWidth {
			get {
				if (mWidth_jfieldId == IntPtr.Zero)
					mWidth_jfieldId = JNIEnv.GetFieldID (class_ref, "mWidth", "I");
				return JNIEnv.GetIntField (Handle, mWidth_jfieldId);
			} set {
				if (mWidth_jfieldId == IntPtr.Zero)
					mWidth_jfieldId = JNIEnv.GetFieldID (class_ref, "mWidth", "I");
				JNIEnv.SetField (Handle, mWidth_jfieldId, value);
			}
		}

		/// <summary>
		/// Field ID cache for the int field mYear, read directly rather than through the getYear
		/// method behind the Year property.
		/// </summary>
		static IntPtr mYear_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/field[@name='mYear']"
		[Register ("mYear")]
		protected int MYear {
			get {
				if (mYear_jfieldId == IntPtr.Zero)
					mYear_jfieldId = JNIEnv.GetFieldID (class_ref, "mYear", "I");
				return JNIEnv.GetIntField (Handle, mYear_jfieldId);
			} set {
				if (mYear_jfieldId == IntPtr.Zero)
					mYear_jfieldId = JNIEnv.GetFieldID (class_ref, "mYear", "I");
				JNIEnv.SetField (Handle, mYear_jfieldId, value);
			}
		}

		/// <summary>
		/// Cached jclass handle for com/android/datetimepicker/date/MonthView. The new modifier
		/// hides the inherited member of the same name, so this class looks up its own Java class
		/// rather than the base one.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// JNIEnv.FindClass with a ref argument fills java_class_handle on first use and
				// returns the cached handle after that, so every field, method and constructor
				// lookup in this class resolves against one class reference.
				return JNIEnv.FindClass ("com/android/datetimepicker/date/MonthView", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where managed overriding stops. Each method
		/// wrapper compares GetType() with ThresholdType to choose between a virtual and a
		/// nonvirtual JNI call on this class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MonthView); }
		}

		/// <summary>
		/// Used when a Java MonthView already exists and only a managed wrapper is needed. The
		/// transfer argument says whether the wrapper takes over the given reference or leaves it
		/// with the caller.
		/// </summary>
		protected MonthView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor ID for the Java (Context, AttributeSet) constructor, looked up on the path
		/// where the runtime type is exactly MonthView.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/constructor[@name='MonthView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe MonthView (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle at this point means a Java object is already attached to this peer.
			// Creating another would leave two Java objects for one managed instance.
			if (Handle != IntPtr.Zero)
				return;
			// For a C# subclass, the Java object must be an instance of that subclass's own Java
			// peer class so that Java calls to overridden methods reach the C# overrides.
			// StartCreateInstance therefore takes the managed type and a signature string instead
			// of MonthView's class and cached ID.
			if (GetType () != typeof (MonthView)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", new JValue (p0), new JValue (p1)),
						JniHandleOwnership.TransferLocalRef);
				// Creation is split in two. StartCreateInstance allocates the Java object, and
				// SetHandle binds it to this peer before FinishCreateInstance runs the Java
				// constructor, so callbacks made from inside that constructor already find this
				// managed object.
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", new JValue (p0), new JValue (p1));
				// Returns so the code below does not allocate a second Java object.
				return;
			}

			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, new JValue (p0), new JValue (p1)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Constructor ID for the single-argument (Context) Java constructor. The constructor below
		/// takes the same steps as the two-argument one.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/constructor[@name='MonthView' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe MonthView (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;
			if (GetType () != typeof (MonthView)) {
				// Subclass path again: the Java peer of the runtime type is allocated and bound
				// before its constructor runs.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", new JValue (p0));
				return;
			}

			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, new JValue (p0));
		}

		/// <summary>
		/// Cached callback delegate for getAccessibilityFocus. The Register attribute on the
		/// property names GetGetAccessibilityFocusHandler, which the runtime calls to get this
		/// delegate when it binds the Java method to n_GetAccessibilityFocus.
		/// </summary>
		static Delegate cb_getAccessibilityFocus;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once and reuses it afterwards; JNINativeWrapper.CreateDelegate wraps
		/// n_GetAccessibilityFocus so it can be used as the native side of the Java method.
		/// </summary>
		static Delegate GetGetAccessibilityFocusHandler ()
		{
			if (cb_getAccessibilityFocus == null)
				cb_getAccessibilityFocus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAccessibilityFocus);
			return cb_getAccessibilityFocus;
		}

		/// <summary>
		/// Entry point when Java calls getAccessibilityFocus on the Java peer of a C# subclass. It
		/// finds the managed object for native__this and reads the virtual property, so Java gets
		/// the C# override's result.
		/// </summary>
		static IntPtr n_GetAccessibilityFocus (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the JNI call that passed it,
			// and the lookup must not delete it.
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference as the return value. The managed
			// CalendarDay wrapper is not consumed by this.
			return JNIEnv.ToLocalJniHandle (__this.AccessibilityFocus);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for getAccessibilityFocus, which takes no arguments and returns a
		/// MonthAdapter$CalendarDay.
		/// </summary>
		static IntPtr id_getAccessibilityFocus;
		/// <summary>
		/// Read-only property over the Java getter. Overriding it in C# changes what C# callers get
		/// and also what Java callers receive through n_GetAccessibilityFocus.
		/// </summary>
		public virtual unsafe global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay AccessibilityFocus {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='getAccessibilityFocus' and count(parameter)=0]"
			[Register ("getAccessibilityFocus", "()Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;", "GetGetAccessibilityFocusHandler")]
			get {
				if (id_getAccessibilityFocus == IntPtr.Zero)
					id_getAccessibilityFocus = JNIEnv.GetMethodID (class_ref, "getAccessibilityFocus", "()Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;");
				// When the object is exactly the threshold type, an ordinary virtual call lets
				// Java choose the implementation. For a subclass, CallNonvirtualObjectMethod runs
				// the ThresholdClass implementation directly. A C# override that calls base lands
				// here, and a virtual call would go to the subclass's Java peer, back into the
				// override, and recurse without end. The method ID on this path is looked up again
				// on every call instead of being cached.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay> (JNIEnv.CallObjectMethod (Handle, id_getAccessibilityFocus), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAccessibilityFocus", "()Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate cache for getMonth, filled by GetGetMonthHandler the first time the
		/// runtime asks for it.
		/// </summary>
		static Delegate cb_getMonth;
#pragma warning disable 0169
		static Delegate GetGetMonthHandler ()
		{
			if (cb_getMonth == null)
				cb_getMonth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMonth);
			return cb_getMonth;
		}

		/// <summary>
		/// Java-to-managed path for getMonth. The int result crosses JNI unchanged, with no
		/// reference to release.
		/// </summary>
		static int n_GetMonth (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Month;
		}
#pragma warning restore 0169

		static IntPtr id_getMonth;
		/// <summary>
		/// Returns the value the Java getMonth computes; nothing here checks its range.
		/// </summary>
		public virtual unsafe int Month {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='getMonth' and count(parameter)=0]"
			[Register ("getMonth", "()I", "GetGetMonthHandler")]
			get {
				if (id_getMonth == IntPtr.Zero)
					id_getMonth = JNIEnv.GetMethodID (class_ref, "getMonth", "()I");
				// Same virtual-versus-nonvirtual choice as AccessibilityFocus. An int return needs
				// no wrapper and no reference cleanup.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getMonth);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMonth", "()I"));
			}
		}

		/// <summary>
		/// Callback delegate cache for getMonthHeaderSize.
		/// </summary>
		static Delegate cb_getMonthHeaderSize;
#pragma warning disable 0169
		static Delegate GetGetMonthHeaderSizeHandler ()
		{
			if (cb_getMonthHeaderSize == null)
				cb_getMonthHeaderSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMonthHeaderSize);
			return cb_getMonthHeaderSize;
		}

		static int n_GetMonthHeaderSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MonthHeaderSize;
		}
#pragma warning restore 0169

		static IntPtr id_getMonthHeaderSize;
		/// <summary>
		/// Protected, so only subclasses can read it. Overriding it in C# also changes the value
		/// Java code gets back through n_GetMonthHeaderSize.
		/// </summary>
		protected virtual unsafe int MonthHeaderSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='getMonthHeaderSize' and count(parameter)=0]"
			[Register ("getMonthHeaderSize", "()I", "GetGetMonthHeaderSizeHandler")]
			get {
				if (id_getMonthHeaderSize == IntPtr.Zero)
					id_getMonthHeaderSize = JNIEnv.GetMethodID (class_ref, "getMonthHeaderSize", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getMonthHeaderSize);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMonthHeaderSize", "()I"));
			}
		}

		/// <summary>
		/// Callback delegate cache for getYear.
		/// </summary>
		static Delegate cb_getYear;
#pragma warning disable 0169
		static Delegate GetGetYearHandler ()
		{
			if (cb_getYear == null)
				cb_getYear = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetYear);
			return cb_getYear;
		}

		static int n_GetYear (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Year;
		}
#pragma warning restore 0169

		static IntPtr id_getYear;
		/// <summary>
		/// Year works like Month: read-only, with an int returned straight from the Java method and
		/// no managed setter.
		/// </summary>
		public virtual unsafe int Year {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='getYear' and count(parameter)=0]"
			[Register ("getYear", "()I", "GetGetYearHandler")]
			get {
				if (id_getYear == IntPtr.Zero)
					id_getYear = JNIEnv.GetMethodID (class_ref, "getYear", "()I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getYear);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getYear", "()I"));
			}
		}

		/// <summary>
		/// Callback delegate for clearAccessibilityFocus. It uses Action rather than Func because
		/// the Java method returns void.
		/// </summary>
		static Delegate cb_clearAccessibilityFocus;
#pragma warning disable 0169
		static Delegate GetClearAccessibilityFocusHandler ()
		{
			if (cb_clearAccessibilityFocus == null)
				cb_clearAccessibilityFocus = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearAccessibilityFocus);
			return cb_clearAccessibilityFocus;
		}

		/// <summary>
		/// Called from Java. It forwards to the virtual ClearAccessibilityFocus, so a C# override
		/// runs in place of the Java body.
		/// </summary>
		static void n_ClearAccessibilityFocus (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearAccessibilityFocus ();
		}
#pragma warning restore 0169

		static IntPtr id_clearAccessibilityFocus;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='clearAccessibilityFocus' and count(parameter)=0]"
		[Register ("clearAccessibilityFocus", "()V", "GetClearAccessibilityFocusHandler")]
		public virtual unsafe void ClearAccessibilityFocus ()
		{
			if (id_clearAccessibilityFocus == IntPtr.Zero)
				id_clearAccessibilityFocus = JNIEnv.GetMethodID (class_ref, "clearAccessibilityFocus", "()V");
			// For a void call only the dispatch choice matters; there is no result to convert.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_clearAccessibilityFocus);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clearAccessibilityFocus", "()V"));
		}

		/// <summary>
		/// Callback delegate cache for dispatchHoverEvent(MotionEvent), which returns a Java
		/// boolean.
		/// </summary>
		static Delegate cb_dispatchHoverEvent_Landroid_view_MotionEvent_;
#pragma warning disable 0169
		static Delegate GetDispatchHoverEvent_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_dispatchHoverEvent_Landroid_view_MotionEvent_ == null)
				cb_dispatchHoverEvent_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_DispatchHoverEvent_Landroid_view_MotionEvent_);
			return cb_dispatchHoverEvent_Landroid_view_MotionEvent_;
		}

		static bool n_DispatchHoverEvent_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The MotionEvent arrives as a raw handle and is wrapped with DoNotTransfer, because
			// Java keeps ownership of that reference for the length of the call.
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The bool from the C# override is returned to Java as the result of
			// dispatchHoverEvent.
			bool __ret = __this.DispatchHoverEvent (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for dispatchHoverEvent, with signature (MotionEvent)Z.
		/// </summary>
		static IntPtr id_dispatchHoverEvent_Landroid_view_MotionEvent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='dispatchHoverEvent' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("dispatchHoverEvent", "(Landroid/view/MotionEvent;)Z", "GetDispatchHoverEvent_Landroid_view_MotionEvent_Handler")]
		public virtual unsafe bool DispatchHoverEvent (global::Android.Views.MotionEvent p0)
		{
			if (id_dispatchHoverEvent_Landroid_view_MotionEvent_ == IntPtr.Zero)
				id_dispatchHoverEvent_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "dispatchHoverEvent", "(Landroid/view/MotionEvent;)Z");
			bool __ret;
			// p0 is passed as a JValue that carries the MotionEvent's handle. The Java boolean
			// result is kept in __ret and returned after either branch.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod (Handle, id_dispatchHoverEvent_Landroid_view_MotionEvent_, new JValue (p0));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "dispatchHoverEvent", "(Landroid/view/MotionEvent;)Z"), new JValue (p0));
			return __ret;
		}

		/// <summary>
		/// Callback delegate cache for the abstract drawMonthDay. The managed method is abstract,
		/// so there is no wrapper that calls into Java, only this Java-to-managed route.
		/// </summary>
		static Delegate cb_drawMonthDay_Landroid_graphics_Canvas_IIIIIIIII;
#pragma warning disable 0169
		static Delegate GetDrawMonthDay_Landroid_graphics_Canvas_IIIIIIIIIHandler ()
		{
			if (cb_drawMonthDay_Landroid_graphics_Canvas_IIIIIIIII == null)
				cb_drawMonthDay_Landroid_graphics_Canvas_IIIIIIIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int, int, int, int, int, int, int>) n_DrawMonthDay_Landroid_graphics_Canvas_IIIIIIIII);
			return cb_drawMonthDay_Landroid_graphics_Canvas_IIIIIIIII;
		}

		/// <summary>
		/// Java calls this with a Canvas handle and nine ints. The ints arrive as plain values and
		/// are passed on to DrawMonthDay in the same order; only the Canvas needs wrapping.
		/// </summary>
		static void n_DrawMonthDay_Landroid_graphics_Canvas_IIIIIIIII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Every concrete C# subclass must implement DrawMonthDay, and this callback is the
			// only place in this class that calls it.
			__this.DrawMonthDay (p0, p1, p2, p3, p4, p5, p6, p7, p8, p9);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='drawMonthDay' and count(parameter)=10 and parameter[1][@type='android.graphics.Canvas'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='int'] and parameter[8][@type='int'] and parameter[9][@type='int'] and parameter[10][@type='int']]"
		[Register ("drawMonthDay", "(Landroid/graphics/Canvas;IIIIIIIII)V", "GetDrawMonthDay_Landroid_graphics_Canvas_IIIIIIIIIHandler")]
		public abstract void DrawMonthDay (global::Android.Graphics.Canvas p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9);

		/// <summary>
		/// Callback delegate cache for drawMonthDayLabels(Canvas).
		/// </summary>
		static Delegate cb_drawMonthDayLabels_Landroid_graphics_Canvas_;
#pragma warning disable 0169
		static Delegate GetDrawMonthDayLabels_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_drawMonthDayLabels_Landroid_graphics_Canvas_ == null)
				cb_drawMonthDayLabels_Landroid_graphics_Canvas_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DrawMonthDayLabels_Landroid_graphics_Canvas_);
			return cb_drawMonthDayLabels_Landroid_graphics_Canvas_;
		}

		static void n_DrawMonthDayLabels_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DrawMonthDayLabels (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for drawMonthDayLabels. Like drawMonthNums and drawMonthTitle, it is a
		/// protected Canvas-drawing method that a subclass may override.
		/// </summary>
		static IntPtr id_drawMonthDayLabels_Landroid_graphics_Canvas_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='drawMonthDayLabels' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		[Register ("drawMonthDayLabels", "(Landroid/graphics/Canvas;)V", "GetDrawMonthDayLabels_Landroid_graphics_Canvas_Handler")]
		protected virtual unsafe void DrawMonthDayLabels (global::Android.Graphics.Canvas p0)
		{
			if (id_drawMonthDayLabels_Landroid_graphics_Canvas_ == IntPtr.Zero)
				id_drawMonthDayLabels_Landroid_graphics_Canvas_ = JNIEnv.GetMethodID (class_ref, "drawMonthDayLabels", "(Landroid/graphics/Canvas;)V");
			// For a subclass, the nonvirtual call runs the Java drawing code of the threshold
			// class. That is what a C# override gets when it calls base.DrawMonthDayLabels.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_drawMonthDayLabels_Landroid_graphics_Canvas_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "drawMonthDayLabels", "(Landroid/graphics/Canvas;)V"), new JValue (p0));
		}

		/// <summary>
		/// Callback delegate cache for drawMonthNums(Canvas).
		/// </summary>
		static Delegate cb_drawMonthNums_Landroid_graphics_Canvas_;
#pragma warning disable 0169
		static Delegate GetDrawMonthNums_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_drawMonthNums_Landroid_graphics_Canvas_ == null)
				cb_drawMonthNums_Landroid_graphics_Canvas_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DrawMonthNums_Landroid_graphics_Canvas_);
			return cb_drawMonthNums_Landroid_graphics_Canvas_;
		}

		static void n_DrawMonthNums_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DrawMonthNums (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for drawMonthNums, with signature (Canvas)V.
		/// </summary>
		static IntPtr id_drawMonthNums_Landroid_graphics_Canvas_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='drawMonthNums' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		[Register ("drawMonthNums", "(Landroid/graphics/Canvas;)V", "GetDrawMonthNums_Landroid_graphics_Canvas_Handler")]
		protected virtual unsafe void DrawMonthNums (global::Android.Graphics.Canvas p0)
		{
			if (id_drawMonthNums_Landroid_graphics_Canvas_ == IntPtr.Zero)
				id_drawMonthNums_Landroid_graphics_Canvas_ = JNIEnv.GetMethodID (class_ref, "drawMonthNums", "(Landroid/graphics/Canvas;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_drawMonthNums_Landroid_graphics_Canvas_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "drawMonthNums", "(Landroid/graphics/Canvas;)V"), new JValue (p0));
		}

		/// <summary>
		/// Callback delegate cache for drawMonthTitle(Canvas).
		/// </summary>
		static Delegate cb_drawMonthTitle_Landroid_graphics_Canvas_;
#pragma warning disable 0169
		static Delegate GetDrawMonthTitle_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_drawMonthTitle_Landroid_graphics_Canvas_ == null)
				cb_drawMonthTitle_Landroid_graphics_Canvas_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DrawMonthTitle_Landroid_graphics_Canvas_);
			return cb_drawMonthTitle_Landroid_graphics_Canvas_;
		}

		static void n_DrawMonthTitle_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DrawMonthTitle (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for drawMonthTitle, with signature (Canvas)V.
		/// </summary>
		static IntPtr id_drawMonthTitle_Landroid_graphics_Canvas_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='drawMonthTitle' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		[Register ("drawMonthTitle", "(Landroid/graphics/Canvas;)V", "GetDrawMonthTitle_Landroid_graphics_Canvas_Handler")]
		protected virtual unsafe void DrawMonthTitle (global::Android.Graphics.Canvas p0)
		{
			if (id_drawMonthTitle_Landroid_graphics_Canvas_ == IntPtr.Zero)
				id_drawMonthTitle_Landroid_graphics_Canvas_ = JNIEnv.GetMethodID (class_ref, "drawMonthTitle", "(Landroid/graphics/Canvas;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_drawMonthTitle_Landroid_graphics_Canvas_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "drawMonthTitle", "(Landroid/graphics/Canvas;)V"), new JValue (p0));
		}

		/// <summary>
		/// Callback delegate cache for findDayOffset, an int-returning method with no arguments.
		/// </summary>
		static Delegate cb_findDayOffset;
#pragma warning disable 0169
		static Delegate GetFindDayOffsetHandler ()
		{
			if (cb_findDayOffset == null)
				cb_findDayOffset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_FindDayOffset);
			return cb_findDayOffset;
		}

		static int n_FindDayOffset (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the C# FindDayOffset result to Java, so an override here changes the int
			// that Java code receives.
			return __this.FindDayOffset ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for findDayOffset, with signature ()I.
		/// </summary>
		static IntPtr id_findDayOffset;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='findDayOffset' and count(parameter)=0]"
		[Register ("findDayOffset", "()I", "GetFindDayOffsetHandler")]
		protected virtual unsafe int FindDayOffset ()
		{
			if (id_findDayOffset == IntPtr.Zero)
				id_findDayOffset = JNIEnv.GetMethodID (class_ref, "findDayOffset", "()I");
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod (Handle, id_findDayOffset);
			else
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "findDayOffset", "()I"));
		}

		/// <summary>
		/// Callback delegate cache for getDayFromLocation, which takes two Java floats and returns
		/// an int.
		/// </summary>
		static Delegate cb_getDayFromLocation_FF;
#pragma warning disable 0169
		static Delegate GetGetDayFromLocation_FFHandler ()
		{
			if (cb_getDayFromLocation_FF == null)
				cb_getDayFromLocation_FF = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float, int>) n_GetDayFromLocation_FF);
			return cb_getDayFromLocation_FF;
		}

		/// <summary>
		/// The two floats arrive as plain values and go straight to the virtual GetDayFromLocation.
		/// </summary>
		static int n_GetDayFromLocation_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetDayFromLocation (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for getDayFromLocation, with signature (FF)I.
		/// </summary>
		static IntPtr id_getDayFromLocation_FF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='getDayFromLocation' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("getDayFromLocation", "(FF)I", "GetGetDayFromLocation_FFHandler")]
		public virtual unsafe int GetDayFromLocation (float p0, float p1)
		{
			if (id_getDayFromLocation_FF == IntPtr.Zero)
				id_getDayFromLocation_FF = JNIEnv.GetMethodID (class_ref, "getDayFromLocation", "(FF)I");
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod (Handle, id_getDayFromLocation_FF, new JValue (p0), new JValue (p1));
			else
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDayFromLocation", "(FF)I"), new JValue (p0), new JValue (p1));
		}

		static Delegate cb_getInternalDayFromLocation_FF;
#pragma warning disable 0169
		static Delegate GetGetInternalDayFromLocation_FFHandler ()
		{
			if (cb_getInternalDayFromLocation_FF == null)
				cb_getInternalDayFromLocation_FF = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float, int>) n_GetInternalDayFromLocation_FF);
			return cb_getInternalDayFromLocation_FF;
		}

		static int n_GetInternalDayFromLocation_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetInternalDayFromLocation (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for getInternalDayFromLocation.
		/// </summary>
		static IntPtr id_getInternalDayFromLocation_FF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='getInternalDayFromLocation' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[Register ("getInternalDayFromLocation", "(FF)I", "GetGetInternalDayFromLocation_FFHandler")]
		protected virtual unsafe int GetInternalDayFromLocation (float p0, float p1)
		{
			if (id_getInternalDayFromLocation_FF == IntPtr.Zero)
				id_getInternalDayFromLocation_FF = JNIEnv.GetMethodID (class_ref, "getInternalDayFromLocation", "(FF)I");
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod (Handle, id_getInternalDayFromLocation_FF, new JValue (p0), new JValue (p1));
			else
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInternalDayFromLocation", "(FF)I"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Callback delegate cache for getMonthViewTouchHelper, which returns the nested
		/// MonthViewTouchHelper type.
		/// </summary>
		static Delegate cb_getMonthViewTouchHelper;
#pragma warning disable 0169
		static Delegate GetGetMonthViewTouchHelperHandler ()
		{
			if (cb_getMonthViewTouchHelper == null)
				cb_getMonthViewTouchHelper = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMonthViewTouchHelper);
			return cb_getMonthViewTouchHelper;
		}

		static IntPtr n_GetMonthViewTouchHelper (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A C# override can return its own MonthViewTouchHelper subclass. ToLocalJniHandle
			// turns that object into the reference Java receives as the result.
			return JNIEnv.ToLocalJniHandle (__this.GetMonthViewTouchHelper ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for getMonthViewTouchHelper.
		/// </summary>
		static IntPtr id_getMonthViewTouchHelper;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='getMonthViewTouchHelper' and count(parameter)=0]"
		[Register ("getMonthViewTouchHelper", "()Lcom/android/datetimepicker/date/MonthView$MonthViewTouchHelper;", "GetGetMonthViewTouchHelperHandler")]
		protected virtual unsafe global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper GetMonthViewTouchHelper ()
		{
			if (id_getMonthViewTouchHelper == IntPtr.Zero)
				id_getMonthViewTouchHelper = JNIEnv.GetMethodID (class_ref, "getMonthViewTouchHelper", "()Lcom/android/datetimepicker/date/MonthView$MonthViewTouchHelper;");
			// The local reference Java returns is passed to GetObject with TransferLocalRef, which
			// releases it and gives back the managed MonthViewTouchHelper for that object.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper> (JNIEnv.CallObjectMethod (Handle, id_getMonthViewTouchHelper), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMonthViewTouchHelper", "()Lcom/android/datetimepicker/date/MonthView$MonthViewTouchHelper;")), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Callback delegate cache for initView.
		/// </summary>
		static Delegate cb_initView;
#pragma warning disable 0169
		static Delegate GetInitViewHandler ()
		{
			if (cb_initView == null)
				cb_initView = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_InitView);
			return cb_initView;
		}

		static void n_InitView (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.InitView ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for initView, a no-argument void method.
		/// </summary>
		static IntPtr id_initView;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='initView' and count(parameter)=0]"
		[Register ("initView", "()V", "GetInitViewHandler")]
		protected virtual unsafe void InitView ()
		{
			if (id_initView == IntPtr.Zero)
				id_initView = JNIEnv.GetMethodID (class_ref, "initView", "()V");
			// A subclass override that calls base reaches the Java initView of the threshold class
			// through the nonvirtual branch.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_initView);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "initView", "()V"));
		}

		/// <summary>
		/// Callback delegate cache for isOutOfRange, which takes three ints and returns a boolean.
		/// </summary>
		static Delegate cb_isOutOfRange_III;
#pragma warning disable 0169
		static Delegate GetIsOutOfRange_IIIHandler ()
		{
			if (cb_isOutOfRange_III == null)
				cb_isOutOfRange_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, bool>) n_IsOutOfRange_III);
			return cb_isOutOfRange_III;
		}

		/// <summary>
		/// The three ints are passed to IsOutOfRange in the order Java supplied them.
		/// </summary>
		static bool n_IsOutOfRange_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsOutOfRange (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for isOutOfRange, with signature (III)Z.
		/// </summary>
		static IntPtr id_isOutOfRange_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='isOutOfRange' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("isOutOfRange", "(III)Z", "GetIsOutOfRange_IIIHandler")]
		protected virtual unsafe bool IsOutOfRange (int p0, int p1, int p2)
		{
			if (id_isOutOfRange_III == IntPtr.Zero)
				id_isOutOfRange_III = JNIEnv.GetMethodID (class_ref, "isOutOfRange", "(III)Z");
			// Three JValues in argument order; reordering them would mismatch the (III)Z signature
			// without any error being raised here.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_isOutOfRange_III, new JValue (p0), new JValue (p1), new JValue (p2));
			else
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOutOfRange", "(III)Z"), new JValue (p0), new JValue (p1), new JValue (p2));
		}

		/// <summary>
		/// Callback delegate cache for restoreAccessibilityFocus(CalendarDay), which returns a
		/// boolean.
		/// </summary>
		static Delegate cb_restoreAccessibilityFocus_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_;
#pragma warning disable 0169
		static Delegate GetRestoreAccessibilityFocus_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_Handler ()
		{
			if (cb_restoreAccessibilityFocus_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ == null)
				cb_restoreAccessibilityFocus_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RestoreAccessibilityFocus_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_);
			return cb_restoreAccessibilityFocus_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_;
		}

		static bool n_RestoreAccessibilityFocus_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The CalendarDay handle is wrapped with DoNotTransfer. If the object came from C#,
			// the wrapper returned is its existing managed peer.
			global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.RestoreAccessibilityFocus (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for restoreAccessibilityFocus.
		/// </summary>
		static IntPtr id_restoreAccessibilityFocus_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='restoreAccessibilityFocus' and count(parameter)=1 and parameter[1][@type='com.android.datetimepicker.date.MonthAdapter.CalendarDay']]"
		[Register ("restoreAccessibilityFocus", "(Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;)Z", "GetRestoreAccessibilityFocus_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_Handler")]
		public virtual unsafe bool RestoreAccessibilityFocus (global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay p0)
		{
			if (id_restoreAccessibilityFocus_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ == IntPtr.Zero)
				id_restoreAccessibilityFocus_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "restoreAccessibilityFocus", "(Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;)Z");
			bool __ret;
			// The boolean result from either branch is held in __ret and returned unchanged.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod (Handle, id_restoreAccessibilityFocus_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_, new JValue (p0));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "restoreAccessibilityFocus", "(Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;)Z"), new JValue (p0));
			return __ret;
		}

		/// <summary>
		/// Callback delegate cache for reuse().
		/// </summary>
		static Delegate cb_reuse;
#pragma warning disable 0169
		static Delegate GetReuseHandler ()
		{
			if (cb_reuse == null)
				cb_reuse = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Reuse);
			return cb_reuse;
		}

		static void n_Reuse (IntPtr jnienv, IntPtr native__this)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Reuse ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for reuse, a no-argument void method.
		/// </summary>
		static IntPtr id_reuse;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='reuse' and count(parameter)=0]"
		[Register ("reuse", "()V", "GetReuseHandler")]
		public virtual unsafe void Reuse ()
		{
			if (id_reuse == IntPtr.Zero)
				id_reuse = JNIEnv.GetMethodID (class_ref, "reuse", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_reuse);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "reuse", "()V"));
		}

		/// <summary>
		/// Callback delegate cache for setDatePickerController.
		/// </summary>
		static Delegate cb_setDatePickerController_Lcom_android_datetimepicker_date_DatePickerController_;
#pragma warning disable 0169
		static Delegate GetSetDatePickerController_Lcom_android_datetimepicker_date_DatePickerController_Handler ()
		{
			if (cb_setDatePickerController_Lcom_android_datetimepicker_date_DatePickerController_ == null)
				cb_setDatePickerController_Lcom_android_datetimepicker_date_DatePickerController_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDatePickerController_Lcom_android_datetimepicker_date_DatePickerController_);
			return cb_setDatePickerController_Lcom_android_datetimepicker_date_DatePickerController_;
		}

		static void n_SetDatePickerController_Lcom_android_datetimepicker_date_DatePickerController_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The controller handle is wrapped as IDatePickerController; GetObject returns the
			// managed peer if one exists, or an interface wrapper otherwise.
			global::Android.LollipopDateTimePicker.Date.IDatePickerController p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDatePickerController (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setDatePickerController.
		/// </summary>
		static IntPtr id_setDatePickerController_Lcom_android_datetimepicker_date_DatePickerController_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='setDatePickerController' and count(parameter)=1 and parameter[1][@type='com.android.datetimepicker.date.DatePickerController']]"
		[Register ("setDatePickerController", "(Lcom/android/datetimepicker/date/DatePickerController;)V", "GetSetDatePickerController_Lcom_android_datetimepicker_date_DatePickerController_Handler")]
		public virtual unsafe void SetDatePickerController (global::Android.LollipopDateTimePicker.Date.IDatePickerController p0)
		{
			if (id_setDatePickerController_Lcom_android_datetimepicker_date_DatePickerController_ == IntPtr.Zero)
				id_setDatePickerController_Lcom_android_datetimepicker_date_DatePickerController_ = JNIEnv.GetMethodID (class_ref, "setDatePickerController", "(Lcom/android/datetimepicker/date/DatePickerController;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setDatePickerController_Lcom_android_datetimepicker_date_DatePickerController_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDatePickerController", "(Lcom/android/datetimepicker/date/DatePickerController;)V"), new JValue (p0));
		}

		/// <summary>
		/// Callback delegate cache for setMonthParams, whose Java parameter is a HashMap of String
		/// to Integer.
		/// </summary>
		static Delegate cb_setMonthParams_Ljava_util_HashMap_;
#pragma warning disable 0169
		static Delegate GetSetMonthParams_Ljava_util_HashMap_Handler ()
		{
			if (cb_setMonthParams_Ljava_util_HashMap_ == null)
				cb_setMonthParams_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMonthParams_Ljava_util_HashMap_);
			return cb_setMonthParams_Ljava_util_HashMap_;
		}

		static void n_SetMonthParams_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle wraps the Java HashMap as an IDictionary without taking over its
			// reference, which stays with the JNI call.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Integer> p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Integer>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetMonthParams (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setMonthParams. The JNI signature names HashMap, so the object
		/// passed in must be a Java HashMap.
		/// </summary>
		static IntPtr id_setMonthParams_Ljava_util_HashMap_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='setMonthParams' and count(parameter)=1 and parameter[1][@type='java.util.HashMap&lt;java.lang.String, java.lang.Integer&gt;']]"
		[Register ("setMonthParams", "(Ljava/util/HashMap;)V", "GetSetMonthParams_Ljava_util_HashMap_Handler")]
		public virtual unsafe void SetMonthParams (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Integer> p0)
		{
			if (id_setMonthParams_Ljava_util_HashMap_ == IntPtr.Zero)
				id_setMonthParams_Ljava_util_HashMap_ = JNIEnv.GetMethodID (class_ref, "setMonthParams", "(Ljava/util/HashMap;)V");
			// Converts the managed dictionary into a JNI local reference to a Java map so it can
			// be passed as the single argument.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Integer>.ToLocalJniHandle (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setMonthParams_Ljava_util_HashMap_, new JValue (native_p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMonthParams", "(Ljava/util/HashMap;)V"), new JValue (native_p0));
			// The local reference is freed after either call branch, so repeated calls do not
			// build up local references in the current frame.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Callback delegate cache for setOnDayClickListener.
		/// </summary>
		static Delegate cb_setOnDayClickListener_Lcom_android_datetimepicker_date_MonthView_OnDayClickListener_;
#pragma warning disable 0169
		static Delegate GetSetOnDayClickListener_Lcom_android_datetimepicker_date_MonthView_OnDayClickListener_Handler ()
		{
			if (cb_setOnDayClickListener_Lcom_android_datetimepicker_date_MonthView_OnDayClickListener_ == null)
				cb_setOnDayClickListener_Lcom_android_datetimepicker_date_MonthView_OnDayClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnDayClickListener_Lcom_android_datetimepicker_date_MonthView_OnDayClickListener_);
			return cb_setOnDayClickListener_Lcom_android_datetimepicker_date_MonthView_OnDayClickListener_;
		}

		static void n_SetOnDayClickListener_Lcom_android_datetimepicker_date_MonthView_OnDayClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener may be a Java object, wrapped through IOnDayClickListenerInvoker, or a
			// managed implementation such as the DayClick event's implementor.
			global::Android.LollipopDateTimePicker.Date.MonthView.IOnDayClickListener p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView.IOnDayClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnDayClickListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setOnDayClickListener. The DayClick event also goes through this
		/// method.
		/// </summary>
		static IntPtr id_setOnDayClickListener_Lcom_android_datetimepicker_date_MonthView_OnDayClickListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='setOnDayClickListener' and count(parameter)=1 and parameter[1][@type='com.android.datetimepicker.date.MonthView.OnDayClickListener']]"
		[Register ("setOnDayClickListener", "(Lcom/android/datetimepicker/date/MonthView$OnDayClickListener;)V", "GetSetOnDayClickListener_Lcom_android_datetimepicker_date_MonthView_OnDayClickListener_Handler")]
		public virtual unsafe void SetOnDayClickListener (global::Android.LollipopDateTimePicker.Date.MonthView.IOnDayClickListener p0)
		{
			if (id_setOnDayClickListener_Lcom_android_datetimepicker_date_MonthView_OnDayClickListener_ == IntPtr.Zero)
				id_setOnDayClickListener_Lcom_android_datetimepicker_date_MonthView_OnDayClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnDayClickListener", "(Lcom/android/datetimepicker/date/MonthView$OnDayClickListener;)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setOnDayClickListener_Lcom_android_datetimepicker_date_MonthView_OnDayClickListener_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOnDayClickListener", "(Lcom/android/datetimepicker/date/MonthView$OnDayClickListener;)V"), new JValue (p0));
		}

		/// <summary>
		/// Callback delegate cache for setSelectedDay(int).
		/// </summary>
		static Delegate cb_setSelectedDay_I;
#pragma warning disable 0169
		static Delegate GetSetSelectedDay_IHandler ()
		{
			if (cb_setSelectedDay_I == null)
				cb_setSelectedDay_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSelectedDay_I);
			return cb_setSelectedDay_I;
		}

		/// <summary>
		/// The int is passed through unchanged to the virtual SetSelectedDay.
		/// </summary>
		static void n_SetSelectedDay_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Android.LollipopDateTimePicker.Date.MonthView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSelectedDay (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for setSelectedDay, with signature (I)V.
		/// </summary>
		static IntPtr id_setSelectedDay_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView']/method[@name='setSelectedDay' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setSelectedDay", "(I)V", "GetSetSelectedDay_IHandler")]
		public virtual unsafe void SetSelectedDay (int p0)
		{
			if (id_setSelectedDay_I == IntPtr.Zero)
				id_setSelectedDay_I = JNIEnv.GetMethodID (class_ref, "setSelectedDay", "(I)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setSelectedDay_I, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSelectedDay", "(I)V"), new JValue (p0));
		}

		/// <summary>
		/// Weak reference to the IOnDayClickListenerImplementor that backs DayClick. It lets the
		/// add and remove accessors find the same implementor without this view holding it strongly
		/// on the managed side.
		/// </summary>
		global::System.WeakReference weak_implementor_SetOnDayClickListener;

		/// <summary>
		/// Factory used by the event's add accessor. It passes this view as the sender, so DayClick
		/// handlers receive this MonthView as their sender argument.
		/// </summary>
		IOnDayClickListenerImplementor __CreateIOnDayClickListenerImplementor ()
		{
			return new IOnDayClickListenerImplementor (this);
		}

		/// <summary>
		/// Managed event form of the day-click listener. Every subscription goes through
		/// SetOnDayClickListener, the same method a caller can use directly.
		/// </summary>
		public event EventHandler<DayClickEventArgs> DayClick {
			add {
				// AddEventHandler reuses the implementor from the weak reference if it is still
				// alive; otherwise it creates one with the factory and registers it through
				// SetOnDayClickListener. It then adds value to the implementor's Handler delegate.
				global::Java.Interop.EventHelper.AddEventHandler<IOnDayClickListener, IOnDayClickListenerImplementor>(
						ref weak_implementor_SetOnDayClickListener,
						__CreateIOnDayClickListenerImplementor,
						SetOnDayClickListener,
						__h => __h.Handler += value);
			}
			remove {
				// RemoveEventHandler takes value off the implementor's Handler. When __IsEmpty
				// reports that no handlers are left, it clears the Java listener by calling
				// SetOnDayClickListener with null.
				global::Java.Interop.EventHelper.RemoveEventHandler<IOnDayClickListener, IOnDayClickListenerImplementor>(
						ref weak_implementor_SetOnDayClickListener,
						IOnDayClickListenerImplementor.__IsEmpty,
						__v => SetOnDayClickListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Managed view of the Java OnDayClickListener interface. The third Register argument names
		/// IOnDayClickListenerInvoker, the type used to wrap Java objects that implement it.
		/// </summary>
		[Register ("com/android/datetimepicker/date/MonthView$OnDayClickListener", "", "Android.LollipopDateTimePicker.Date.MonthView/IOnDayClickListenerInvoker")]
		public interface IOnDayClickListener : IJavaObject, IDisposable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView.OnDayClickListener']/method[@name='onDayClick' and count(parameter)=2 and parameter[1][@type='com.android.datetimepicker.date.MonthView'] and parameter[2][@type='com.android.datetimepicker.date.MonthAdapter.CalendarDay']]"
			[Register ("onDayClick", "(Lcom/android/datetimepicker/date/MonthView;Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;)V", "GetOnDayClick_Lcom_android_datetimepicker_date_MonthView_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_Handler:Android.LollipopDateTimePicker.Date.MonthView/IOnDayClickListenerInvoker, Android.LollipopDateTimePicker")]
			void OnDayClick (global::Android.LollipopDateTimePicker.Date.MonthView p0, global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay p1);

		}

		/// <summary>
		/// Event arguments for DayClick, holding the two values passed to onDayClick: P0 is the
		/// MonthView and P1 is the CalendarDay.
		/// </summary>
		public class DayClickEventArgs : EventArgs {

			/// <summary>
			/// Stores both references as given; a null argument is accepted and comes back as null
			/// from P0 or P1.
			/// </summary>
			public DayClickEventArgs (global::Android.LollipopDateTimePicker.Date.MonthView p0, global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			global::Android.LollipopDateTimePicker.Date.MonthView p0;
			public global::Android.LollipopDateTimePicker.Date.MonthView P0 {
				get { return p0; }
			}

			global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay p1;
			public global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Wraps a Java object that implements OnDayClickListener so C# can call onDayClick on it.
		/// DoNotGenerateAcw means no Java peer class is made for this wrapper.
		/// </summary>
		[Register ("com/android/datetimepicker/date/MonthView$OnDayClickListener", DoNotGenerateAcw=true)]
		internal class IOnDayClickListenerInvoker : Java.Lang.Object, IOnDayClickListener {
			/// <summary>
			/// Global reference to the wrapped object's own Java class. It is held per instance
			/// because different implementations of the interface have different classes.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Lookup helper that returns the managed peer for handle as an IOnDayClickListener,
			/// creating a wrapper when none exists.
			/// </summary>
			public static IOnDayClickListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnDayClickListener> (handle, transfer);
			}

			/// <summary>
			/// Runs from the constructor initializer, before the base constructor, so a handle that
			/// does not implement the interface is rejected with InvalidCastException before any
			/// wrapper is set up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// The error message names the handle's actual Java class next to the interface
				// that was expected.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.android.datetimepicker.date.MonthView.OnDayClickListener"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference, then sets the field to zero so a second Dispose
			/// does not delete it twice. The base Dispose runs in every case.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			/// <summary>
			/// Validate runs first. The constructor then turns the temporary class reference from
			/// GetObjectClass into a global one, because local references are only valid during the
			/// current JNI frame.
			/// </summary>
			public IOnDayClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				// The local class reference is no longer needed once the global copy exists.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// ThresholdClass here is the object's concrete class, not the interface, so OnDayClick
			/// looks up its method against the implementing class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IOnDayClickListenerInvoker); }
			}

			/// <summary>
			/// Class reference for the interface itself, resolved when the type is first
			/// initialized. Validate's instance check is the only place that uses it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/android/datetimepicker/date/MonthView$OnDayClickListener");

			/// <summary>
			/// Callback delegate cache for onDayClick, used when Java calls the interface method on
			/// an object implemented in C#.
			/// </summary>
			static Delegate cb_onDayClick_Lcom_android_datetimepicker_date_MonthView_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_;
#pragma warning disable 0169
			static Delegate GetOnDayClick_Lcom_android_datetimepicker_date_MonthView_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_Handler ()
			{
				if (cb_onDayClick_Lcom_android_datetimepicker_date_MonthView_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ == null)
					cb_onDayClick_Lcom_android_datetimepicker_date_MonthView_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnDayClick_Lcom_android_datetimepicker_date_MonthView_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_);
				return cb_onDayClick_Lcom_android_datetimepicker_date_MonthView_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_;
			}

			/// <summary>
			/// Finds the managed listener for native__this and wraps both arguments with
			/// DoNotTransfer, then calls its OnDayClick.
			/// </summary>
			static void n_OnDayClick_Lcom_android_datetimepicker_date_MonthView_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Android.LollipopDateTimePicker.Date.MonthView.IOnDayClickListener __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView.IOnDayClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.LollipopDateTimePicker.Date.MonthView p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay p1 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnDayClick (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cache kept per instance rather than static, because it is looked up on
			/// this invoker's own class_ref, which can differ between wrapped objects.
			/// </summary>
			IntPtr id_onDayClick_Lcom_android_datetimepicker_date_MonthView_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_;
			public unsafe void OnDayClick (global::Android.LollipopDateTimePicker.Date.MonthView p0, global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay p1)
			{
				if (id_onDayClick_Lcom_android_datetimepicker_date_MonthView_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ == IntPtr.Zero)
					id_onDayClick_Lcom_android_datetimepicker_date_MonthView_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "onDayClick", "(Lcom/android/datetimepicker/date/MonthView;Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;)V");
				// Always a virtual call, so the implementing Java class's onDayClick runs. Both
				// arguments are passed as JValues that carry their handles.
				JNIEnv.CallVoidMethod  (Handle, id_onDayClick_Lcom_android_datetimepicker_date_MonthView_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_, new JValue (p0), new JValue (p1));
			}

		}

		/// <summary>
		/// Managed half of a Java peer class in the mono/ package. An instance is registered as the
		/// Java listener, and Java's onDayClick calls arrive at OnDayClick below, which raises
		/// Handler.
		/// </summary>
		[Register ("mono/com/android/datetimepicker/date/MonthView_OnDayClickListenerImplementor")]
		internal sealed class IOnDayClickListenerImplementor : Object, IOnDayClickListener {

			/// <summary>
			/// The object reported as the event sender. It is set once in the constructor and never
			/// changed.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java peer through its no-argument constructor. The object is allocated
			/// and bound to the handle before FinishCreateInstance runs that constructor.
			/// </summary>
			public IOnDayClickListenerImplementor (object sender)
				: base (
					JNIEnv.StartCreateInstance ("mono/com/android/datetimepicker/date/MonthView_OnDayClickListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0649
			/// <summary>
			/// Multicast delegate of DayClick subscribers. The event accessors add and remove
			/// handlers on it, and a null value is how __IsEmpty tells that the listener can be
			/// cleared.
			/// </summary>
			public EventHandler<DayClickEventArgs> Handler;
#pragma warning restore 0649

			public void OnDayClick (global::Android.LollipopDateTimePicker.Date.MonthView p0, global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay p1)
			{
				// The delegate is copied into a local first, so a handler removed on another
				// thread between the null check and the call cannot cause a
				// NullReferenceException.
				var __handlers = Handler;
				// With no subscribers the click is dropped without error.
				if (__handlers != null)
					__handlers (this.sender, new DayClickEventArgs (p0, p1));
			}
			/// <summary>
			/// Predicate passed to RemoveEventHandler. It returns true once the last handler has
			/// been removed.
			/// </summary>
			internal static bool __IsEmpty (IOnDayClickListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		[Register ("com/android/datetimepicker/date/MonthView$MonthViewTouchHelper", DoNotGenerateAcw=true)]
		protected internal partial class MonthViewTouchHelper : global::Android.Support.V4.Widget.ExploreByTouchHelper {
			/// <summary>
			/// Cached jclass for the nested Java class MonthView$MonthViewTouchHelper. The new
			/// modifier hides the member inherited from ExploreByTouchHelper.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/android/datetimepicker/date/MonthView$MonthViewTouchHelper", ref java_class_handle);
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType for the helper. The method wrappers below use them
			/// to make the same virtual-versus-nonvirtual choice as on MonthView.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (MonthViewTouchHelper); }
			}

			/// <summary>
			/// Wraps an existing Java helper object without creating a new one.
			/// </summary>
			protected MonthViewTouchHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Constructor ID for the Java constructor whose first argument is a MonthView (__self
			/// below) and whose second is a View.
			/// </summary>
			static IntPtr id_ctor_Lcom_android_datetimepicker_date_MonthView_Landroid_view_View_;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView.MonthViewTouchHelper']/constructor[@name='MonthView.MonthViewTouchHelper' and count(parameter)=2 and parameter[1][@type='com.android.datetimepicker.date.MonthView'] and parameter[2][@type='android.view.View']]"
			[Register (".ctor", "(Lcom/android/datetimepicker/date/MonthView;Landroid/view/View;)V", "")]
			public unsafe MonthViewTouchHelper (global::Android.LollipopDateTimePicker.Date.MonthView __self, global::Android.Views.View p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same guard as in the MonthView constructors: a Java object already attached to
				// this peer must not be created a second time.
				if (Handle != IntPtr.Zero)
					return;
				if (GetType () != typeof (MonthViewTouchHelper)) {
					// For a subclass the JNI signature is built at run time. Its first parameter
					// type is the JNI name of the type that declares the runtime subclass,
					// followed by android.view.View.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (((global::System.Reflection.MemberInfo) GetType ()).DeclaringType) + ";Landroid/view/View;)V", new JValue (__self), new JValue (p1)),
							JniHandleOwnership.TransferLocalRef);
					// The same computed signature is used again to run the Java constructor, so
					// the allocation step and the constructor step match.
					JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (((global::System.Reflection.MemberInfo) GetType ()).DeclaringType) + ";Landroid/view/View;)V", new JValue (__self), new JValue (p1));
					return;
				}

				// Exact-type path: the constructor ID is looked up once against class_ref and then
				// reused.
				if (id_ctor_Lcom_android_datetimepicker_date_MonthView_Landroid_view_View_ == IntPtr.Zero)
					id_ctor_Lcom_android_datetimepicker_date_MonthView_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/android/datetimepicker/date/MonthView;Landroid/view/View;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_android_datetimepicker_date_MonthView_Landroid_view_View_, new JValue (__self), new JValue (p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_android_datetimepicker_date_MonthView_Landroid_view_View_, new JValue (__self), new JValue (p1));
			}

			/// <summary>
			/// Callback delegate cache for clearFocusedVirtualView.
			/// </summary>
			static Delegate cb_clearFocusedVirtualView;
#pragma warning disable 0169
			static Delegate GetClearFocusedVirtualViewHandler ()
			{
				if (cb_clearFocusedVirtualView == null)
					cb_clearFocusedVirtualView = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearFocusedVirtualView);
				return cb_clearFocusedVirtualView;
			}

			static void n_ClearFocusedVirtualView (IntPtr jnienv, IntPtr native__this)
			{
				global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ClearFocusedVirtualView ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cache for clearFocusedVirtualView, a no-argument void method.
			/// </summary>
			static IntPtr id_clearFocusedVirtualView;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView.MonthViewTouchHelper']/method[@name='clearFocusedVirtualView' and count(parameter)=0]"
			[Register ("clearFocusedVirtualView", "()V", "GetClearFocusedVirtualViewHandler")]
			public virtual unsafe void ClearFocusedVirtualView ()
			{
				if (id_clearFocusedVirtualView == IntPtr.Zero)
					id_clearFocusedVirtualView = JNIEnv.GetMethodID (class_ref, "clearFocusedVirtualView", "()V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_clearFocusedVirtualView);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clearFocusedVirtualView", "()V"));
			}

			/// <summary>
			/// Callback delegate cache for getItemBounds, a void method taking an int and a Rect.
			/// </summary>
			static Delegate cb_getItemBounds_ILandroid_graphics_Rect_;
#pragma warning disable 0169
			static Delegate GetGetItemBounds_ILandroid_graphics_Rect_Handler ()
			{
				if (cb_getItemBounds_ILandroid_graphics_Rect_ == null)
					cb_getItemBounds_ILandroid_graphics_Rect_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_GetItemBounds_ILandroid_graphics_Rect_);
				return cb_getItemBounds_ILandroid_graphics_Rect_;
			}

			static void n_GetItemBounds_ILandroid_graphics_Rect_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Rect is wrapped with DoNotTransfer. The wrapper refers to the Java Rect the
				// caller passed, so changes a C# override makes to it are seen by Java after the
				// call returns.
				global::Android.Graphics.Rect p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.GetItemBounds (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cache for getItemBounds, with signature (ILandroid/graphics/Rect;)V.
			/// </summary>
			static IntPtr id_getItemBounds_ILandroid_graphics_Rect_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView.MonthViewTouchHelper']/method[@name='getItemBounds' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.graphics.Rect']]"
			[Register ("getItemBounds", "(ILandroid/graphics/Rect;)V", "GetGetItemBounds_ILandroid_graphics_Rect_Handler")]
			protected virtual unsafe void GetItemBounds (int p0, global::Android.Graphics.Rect p1)
			{
				if (id_getItemBounds_ILandroid_graphics_Rect_ == IntPtr.Zero)
					id_getItemBounds_ILandroid_graphics_Rect_ = JNIEnv.GetMethodID (class_ref, "getItemBounds", "(ILandroid/graphics/Rect;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_getItemBounds_ILandroid_graphics_Rect_, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getItemBounds", "(ILandroid/graphics/Rect;)V"), new JValue (p0), new JValue (p1));
			}

			/// <summary>
			/// Callback delegate cache for getItemDescription, which returns a Java CharSequence.
			/// </summary>
			static Delegate cb_getItemDescription_I;
#pragma warning disable 0169
			static Delegate GetGetItemDescription_IHandler ()
			{
				if (cb_getItemDescription_I == null)
					cb_getItemDescription_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetItemDescription_I);
				return cb_getItemDescription_I;
			}

			static IntPtr n_GetItemDescription_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Java calls reach GetItemDescriptionFormatted, not the string-returning
				// GetItemDescription, so overriding the formatted method is what changes the text
				// Java receives. CharSequence.ToLocalJniHandle turns the result into a local
				// reference for the return.
				return CharSequence.ToLocalJniHandle (__this.GetItemDescriptionFormatted (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cache for getItemDescription, with signature (I)Ljava/lang/CharSequence;.
			/// </summary>
			static IntPtr id_getItemDescription_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView.MonthViewTouchHelper']/method[@name='getItemDescription' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getItemDescription", "(I)Ljava/lang/CharSequence;", "GetGetItemDescription_IHandler")]
			protected virtual unsafe global::Java.Lang.ICharSequence GetItemDescriptionFormatted (int p0)
			{
				if (id_getItemDescription_I == IntPtr.Zero)
					id_getItemDescription_I = JNIEnv.GetMethodID (class_ref, "getItemDescription", "(I)Ljava/lang/CharSequence;");
				// The returned Java CharSequence is wrapped as an ICharSequence with
				// TransferLocalRef, so the wrapper takes over the local reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (JNIEnv.CallObjectMethod (Handle, id_getItemDescription_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.ICharSequence> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getItemDescription", "(I)Ljava/lang/CharSequence;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Convenience form that is neither virtual nor called by Java. It calls
			/// GetItemDescriptionFormatted and converts the result; a null CharSequence gives a
			/// null string.
			/// </summary>
			protected string GetItemDescription (int p0)
			{
				global::Java.Lang.ICharSequence __r = GetItemDescriptionFormatted (p0);
				return __r == null ? null : __r.ToString ();
			}

			/// <summary>
			/// Callback delegate cache for getVirtualViewAt, which takes two floats and returns an
			/// int.
			/// </summary>
			static Delegate cb_getVirtualViewAt_FF;
#pragma warning disable 0169
			static Delegate GetGetVirtualViewAt_FFHandler ()
			{
				if (cb_getVirtualViewAt_FF == null)
					cb_getVirtualViewAt_FF = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, float, int>) n_GetVirtualViewAt_FF);
				return cb_getVirtualViewAt_FF;
			}

			static int n_GetVirtualViewAt_FF (IntPtr jnienv, IntPtr native__this, float p0, float p1)
			{
				global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.GetVirtualViewAt (p0, p1);
			}
#pragma warning restore 0169

			static IntPtr id_getVirtualViewAt_FF;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView.MonthViewTouchHelper']/method[@name='getVirtualViewAt' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
			[Register ("getVirtualViewAt", "(FF)I", "GetGetVirtualViewAt_FFHandler")]
			protected override unsafe int GetVirtualViewAt (float p0, float p1)
			{
				// This method and the next three override members of ExploreByTouchHelper, so
				// their C# signatures must stay matched to those base members.
				if (id_getVirtualViewAt_FF == IntPtr.Zero)
					id_getVirtualViewAt_FF = JNIEnv.GetMethodID (class_ref, "getVirtualViewAt", "(FF)I");
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getVirtualViewAt_FF, new JValue (p0), new JValue (p1));
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getVirtualViewAt", "(FF)I"), new JValue (p0), new JValue (p1));
			}

			/// <summary>
			/// Callback delegate cache for onPerformActionForVirtualView(int, int, Bundle), which
			/// returns a boolean.
			/// </summary>
			static Delegate cb_onPerformActionForVirtualView_IILandroid_os_Bundle_;
#pragma warning disable 0169
			static Delegate GetOnPerformActionForVirtualView_IILandroid_os_Bundle_Handler ()
			{
				if (cb_onPerformActionForVirtualView_IILandroid_os_Bundle_ == null)
					cb_onPerformActionForVirtualView_IILandroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr, bool>) n_OnPerformActionForVirtualView_IILandroid_os_Bundle_);
				return cb_onPerformActionForVirtualView_IILandroid_os_Bundle_;
			}

			static bool n_OnPerformActionForVirtualView_IILandroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, IntPtr native_p2)
			{
				global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Bundle argument is wrapped with DoNotTransfer; the two ints pass through
				// unchanged.
				global::Android.OS.Bundle p2 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p2, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.OnPerformActionForVirtualView (p0, p1, p2);
				return __ret;
			}
#pragma warning restore 0169

			static IntPtr id_onPerformActionForVirtualView_IILandroid_os_Bundle_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView.MonthViewTouchHelper']/method[@name='onPerformActionForVirtualView' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='android.os.Bundle']]"
			[Register ("onPerformActionForVirtualView", "(IILandroid/os/Bundle;)Z", "GetOnPerformActionForVirtualView_IILandroid_os_Bundle_Handler")]
			protected override unsafe bool OnPerformActionForVirtualView (int p0, int p1, global::Android.OS.Bundle p2)
			{
				if (id_onPerformActionForVirtualView_IILandroid_os_Bundle_ == IntPtr.Zero)
					id_onPerformActionForVirtualView_IILandroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "onPerformActionForVirtualView", "(IILandroid/os/Bundle;)Z");
				bool __ret;
				// The boolean from either branch goes into __ret and is returned, reporting the
				// Java method's result.
				if (GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_onPerformActionForVirtualView_IILandroid_os_Bundle_, new JValue (p0), new JValue (p1), new JValue (p2));
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onPerformActionForVirtualView", "(IILandroid/os/Bundle;)Z"), new JValue (p0), new JValue (p1), new JValue (p2));
				return __ret;
			}

			/// <summary>
			/// Callback delegate cache for onPopulateEventForVirtualView(int, AccessibilityEvent).
			/// </summary>
			static Delegate cb_onPopulateEventForVirtualView_ILandroid_view_accessibility_AccessibilityEvent_;
#pragma warning disable 0169
			static Delegate GetOnPopulateEventForVirtualView_ILandroid_view_accessibility_AccessibilityEvent_Handler ()
			{
				if (cb_onPopulateEventForVirtualView_ILandroid_view_accessibility_AccessibilityEvent_ == null)
					cb_onPopulateEventForVirtualView_ILandroid_view_accessibility_AccessibilityEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnPopulateEventForVirtualView_ILandroid_view_accessibility_AccessibilityEvent_);
				return cb_onPopulateEventForVirtualView_ILandroid_view_accessibility_AccessibilityEvent_;
			}

			static void n_OnPopulateEventForVirtualView_ILandroid_view_accessibility_AccessibilityEvent_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.Accessibility.AccessibilityEvent p1 = global::Java.Lang.Object.GetObject<global::Android.Views.Accessibility.AccessibilityEvent> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnPopulateEventForVirtualView (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cache for onPopulateEventForVirtualView, a void method.
			/// </summary>
			static IntPtr id_onPopulateEventForVirtualView_ILandroid_view_accessibility_AccessibilityEvent_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView.MonthViewTouchHelper']/method[@name='onPopulateEventForVirtualView' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.view.accessibility.AccessibilityEvent']]"
			[Register ("onPopulateEventForVirtualView", "(ILandroid/view/accessibility/AccessibilityEvent;)V", "GetOnPopulateEventForVirtualView_ILandroid_view_accessibility_AccessibilityEvent_Handler")]
			protected override unsafe void OnPopulateEventForVirtualView (int p0, global::Android.Views.Accessibility.AccessibilityEvent p1)
			{
				if (id_onPopulateEventForVirtualView_ILandroid_view_accessibility_AccessibilityEvent_ == IntPtr.Zero)
					id_onPopulateEventForVirtualView_ILandroid_view_accessibility_AccessibilityEvent_ = JNIEnv.GetMethodID (class_ref, "onPopulateEventForVirtualView", "(ILandroid/view/accessibility/AccessibilityEvent;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onPopulateEventForVirtualView_ILandroid_view_accessibility_AccessibilityEvent_, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onPopulateEventForVirtualView", "(ILandroid/view/accessibility/AccessibilityEvent;)V"), new JValue (p0), new JValue (p1));
			}

			/// <summary>
			/// Callback delegate cache for onPopulateNodeForVirtualView, whose node argument uses
			/// the support library's AccessibilityNodeInfoCompat type.
			/// </summary>
			static Delegate cb_onPopulateNodeForVirtualView_ILandroid_support_v4_view_accessibility_AccessibilityNodeInfoCompat_;
#pragma warning disable 0169
			static Delegate GetOnPopulateNodeForVirtualView_ILandroid_support_v4_view_accessibility_AccessibilityNodeInfoCompat_Handler ()
			{
				if (cb_onPopulateNodeForVirtualView_ILandroid_support_v4_view_accessibility_AccessibilityNodeInfoCompat_ == null)
					cb_onPopulateNodeForVirtualView_ILandroid_support_v4_view_accessibility_AccessibilityNodeInfoCompat_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnPopulateNodeForVirtualView_ILandroid_support_v4_view_accessibility_AccessibilityNodeInfoCompat_);
				return cb_onPopulateNodeForVirtualView_ILandroid_support_v4_view_accessibility_AccessibilityNodeInfoCompat_;
			}

			static void n_OnPopulateNodeForVirtualView_ILandroid_support_v4_view_accessibility_AccessibilityNodeInfoCompat_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Support.V4.View.Accessibility.AccessibilityNodeInfoCompat p1 = global::Java.Lang.Object.GetObject<global::Android.Support.V4.View.Accessibility.AccessibilityNodeInfoCompat> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnPopulateNodeForVirtualView (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cache for onPopulateNodeForVirtualView. Its JNI signature names the
			/// support-library class, which must be present at run time for the lookup to succeed.
			/// </summary>
			static IntPtr id_onPopulateNodeForVirtualView_ILandroid_support_v4_view_accessibility_AccessibilityNodeInfoCompat_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView.MonthViewTouchHelper']/method[@name='onPopulateNodeForVirtualView' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.support.v4.view.accessibility.AccessibilityNodeInfoCompat']]"
			[Register ("onPopulateNodeForVirtualView", "(ILandroid/support/v4/view/accessibility/AccessibilityNodeInfoCompat;)V", "GetOnPopulateNodeForVirtualView_ILandroid_support_v4_view_accessibility_AccessibilityNodeInfoCompat_Handler")]
			protected override unsafe void OnPopulateNodeForVirtualView (int p0, global::Android.Support.V4.View.Accessibility.AccessibilityNodeInfoCompat p1)
			{
				if (id_onPopulateNodeForVirtualView_ILandroid_support_v4_view_accessibility_AccessibilityNodeInfoCompat_ == IntPtr.Zero)
					id_onPopulateNodeForVirtualView_ILandroid_support_v4_view_accessibility_AccessibilityNodeInfoCompat_ = JNIEnv.GetMethodID (class_ref, "onPopulateNodeForVirtualView", "(ILandroid/support/v4/view/accessibility/AccessibilityNodeInfoCompat;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_onPopulateNodeForVirtualView_ILandroid_support_v4_view_accessibility_AccessibilityNodeInfoCompat_, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onPopulateNodeForVirtualView", "(ILandroid/support/v4/view/accessibility/AccessibilityNodeInfoCompat;)V"), new JValue (p0), new JValue (p1));
			}

			/// <summary>
			/// Callback delegate cache for setFocusedVirtualView(int).
			/// </summary>
			static Delegate cb_setFocusedVirtualView_I;
#pragma warning disable 0169
			static Delegate GetSetFocusedVirtualView_IHandler ()
			{
				if (cb_setFocusedVirtualView_I == null)
					cb_setFocusedVirtualView_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetFocusedVirtualView_I);
				return cb_setFocusedVirtualView_I;
			}

			static void n_SetFocusedVirtualView_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthView.MonthViewTouchHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.SetFocusedVirtualView (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cache for setFocusedVirtualView, with signature (I)V.
			/// </summary>
			static IntPtr id_setFocusedVirtualView_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='MonthView.MonthViewTouchHelper']/method[@name='setFocusedVirtualView' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setFocusedVirtualView", "(I)V", "GetSetFocusedVirtualView_IHandler")]
			public virtual unsafe void SetFocusedVirtualView (int p0)
			{
				if (id_setFocusedVirtualView_I == IntPtr.Zero)
					id_setFocusedVirtualView_I = JNIEnv.GetMethodID (class_ref, "setFocusedVirtualView", "(I)V");
				// The int passes through unchanged, and the usual threshold check picks between a
				// virtual and a nonvirtual call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setFocusedVirtualView_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setFocusedVirtualView", "(I)V"), new JValue (p0));
			}

		}

	}
}

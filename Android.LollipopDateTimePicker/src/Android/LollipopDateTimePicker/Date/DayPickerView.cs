/*
 * Makes a Java list-based day picker usable from C#, with every member forwarding over JNI to the
 * matching Java field, constructor or method, so the state lives in the Java object and the C#
 * object holds only its handle. Field properties look up a JNI field ID on first use, cache it in
 * a static, and then read or write the Java field on each access. Bound methods call into Java
 * virtually for the exact bound type and non-virtually for managed subclasses. Static connector
 * delegates let Java call back into managed overrides, including the abstract CreateMonthAdapter.
 * The nested ScrollStateRunnable follows the same pattern and is built around an existing
 * DayPickerView.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.LollipopDateTimePicker.Date {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']"
    [global::Android.Runtime.Register("com/android/datetimepicker/date/DayPickerView", DoNotGenerateAcw=true)]
    public abstract class DayPickerView : global::Android.Widget.ListView, global::Android.Widget.AbsListView.IOnScrollListener, global::Android.LollipopDateTimePicker.Date.DatePickerDialog.IOnDateChangedListener {
        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='DAYS_PER_WEEK']"
        [Register("DAYS_PER_WEEK")]
        public const int DaysPerWeek = (int) 7;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='GOTO_SCROLL_DURATION']"
        [Register("GOTO_SCROLL_DURATION")]
        protected const int GotoScrollDuration = (int) 250;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='LIST_TOP_OFFSET']"
        [Register("LIST_TOP_OFFSET")]
        public static int ListTopOffset {
            // The getter keeps no managed copy of the value. Each read makes a JNI call against
            // the class reference, so it always reports the current Java static, including changes
            // made from Java code.
            get {
                // IntPtr.Zero means the field ID has not been looked up yet. After the first
                // lookup the cached ID is reused, so later reads skip the name and signature
                // search.
                if (LIST_TOP_OFFSET_jfieldId == IntPtr.Zero)
                    LIST_TOP_OFFSET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIST_TOP_OFFSET", "I");
                // "I" is the JNI signature for a Java int. It must match the field's declared
                // type, or the field lookup fails.
                return JNIEnv.GetStaticIntField (class_ref, LIST_TOP_OFFSET_jfieldId);
            }
            // This writes the one Java static field, so every DayPickerView instance in the
            // process sees the new offset, not only the object the caller has in hand.
            set {
                // The setter repeats the lazy ID lookup because either accessor may be the first
                // to touch the field.
                if (LIST_TOP_OFFSET_jfieldId == IntPtr.Zero)
                    LIST_TOP_OFFSET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIST_TOP_OFFSET", "I");
                // The int is stored as given, with no range check on the managed side.
                JNIEnv.SetStaticField (class_ref, LIST_TOP_OFFSET_jfieldId, value);
            }
        }

        /// <summary>
        /// Shared by the getter and setter of ListTopOffset. It holds the JNI field ID, not the
        /// offset itself.
        /// </summary>
        static IntPtr LIST_TOP_OFFSET_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='SCROLL_CHANGE_DELAY']"
        [Register("SCROLL_CHANGE_DELAY")]
        protected const int ScrollChangeDelay = (int) 40;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='SCROLL_HYST_WEEKS']"
        [Register("SCROLL_HYST_WEEKS")]
        protected const int ScrollHystWeeks = (int) 2;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mAdapter']"
        [Register("mAdapter")]
        protected Android.LollipopDateTimePicker.Date.MonthAdapter MAdapter {
            // Object-typed fields come back as a local JNI reference, and that reference is
            // wrapped as a managed peer. A Java null in the field yields IntPtr.Zero, and
            // GetObject turns that into a null managed reference.
            get {
                // The field ID is resolved against this class with the exact JNI type signature of
                // MonthAdapter. Once found, it is kept in mAdapter_jfieldId for all instances.
                if (mAdapter_jfieldId == IntPtr.Zero)
                    mAdapter_jfieldId = JNIEnv.GetFieldID (class_ref, "mAdapter", "Lcom/android/datetimepicker/date/MonthAdapter;");
                // Handle is this wrapper's reference to the Java DayPickerView, so the read goes
                // to that particular instance.
                IntPtr __ret = JNIEnv.GetObjectField (Handle, mAdapter_jfieldId);
                // TransferLocalRef passes the local reference to GetObject, which disposes of it.
                // The caller must not delete __ret again.
                return global::Java.Lang.Object.GetObject<Android.LollipopDateTimePicker.Date.MonthAdapter> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            // The setter creates a temporary local reference for the value, stores it in the
            // field, and then deletes it. The Java field keeps its own reference, so deleting the
            // temporary one does not drop the adapter.
            set {
                if (mAdapter_jfieldId == IntPtr.Zero)
                    mAdapter_jfieldId = JNIEnv.GetFieldID (class_ref, "mAdapter", "Lcom/android/datetimepicker/date/MonthAdapter;");
                // A null value becomes IntPtr.Zero, which stores a Java null in the field.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetField (Handle, mAdapter_jfieldId, native_value);
                // Without this delete, each assignment would hold one more local reference until
                // control returns to Java. Frequent sets on a managed thread would keep growing
                // the local reference table.
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mContext']"
        [Register("mContext")]
        protected global::Android.Content.Context MContext {
            // The read follows the same steps as MAdapter, with the field typed as
            // android.content.Context, so the result is exposed through the Context wrapper.
            get {
                if (mContext_jfieldId == IntPtr.Zero)
                    mContext_jfieldId = JNIEnv.GetFieldID (class_ref, "mContext", "Landroid/content/Context;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, mContext_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            // The setter uses the same create, store and delete order for the local reference as
            // MAdapter.
            set {
                if (mContext_jfieldId == IntPtr.Zero)
                    mContext_jfieldId = JNIEnv.GetFieldID (class_ref, "mContext", "Landroid/content/Context;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetField (Handle, mContext_jfieldId, native_value);
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mCurrentMonthDisplayed']"
        [Register("mCurrentMonthDisplayed")]
        protected int MCurrentMonthDisplayed {
            // Primitive fields need no reference handling: the int is copied out of the Java
            // object on each read.
            get {
                if (mCurrentMonthDisplayed_jfieldId == IntPtr.Zero)
                    mCurrentMonthDisplayed_jfieldId = JNIEnv.GetFieldID (class_ref, "mCurrentMonthDisplayed", "I");
                // GetIntField returns the value directly, so nothing has to be released
                // afterwards.
                return JNIEnv.GetIntField (Handle, mCurrentMonthDisplayed_jfieldId);
            }
            set {
                if (mCurrentMonthDisplayed_jfieldId == IntPtr.Zero)
                    mCurrentMonthDisplayed_jfieldId = JNIEnv.GetFieldID (class_ref, "mCurrentMonthDisplayed", "I");
                // Whatever int the caller passes is stored unchanged; there is no check on the
                // managed side.
                JNIEnv.SetField (Handle, mCurrentMonthDisplayed_jfieldId, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mCurrentScrollState']"
        [Register("mCurrentScrollState")]
        protected int MCurrentScrollState {
            // The current scroll state is exposed as a plain int, while OnScrollStateChanged takes
            // Android.Widget.ScrollState. Code that mixes the two needs an explicit cast.
            get {
                if (mCurrentScrollState_jfieldId == IntPtr.Zero)
                    mCurrentScrollState_jfieldId = JNIEnv.GetFieldID (class_ref, "mCurrentScrollState", "I");
                return JNIEnv.GetIntField (Handle, mCurrentScrollState_jfieldId);
            }
            set {
                if (mCurrentScrollState_jfieldId == IntPtr.Zero)
                    mCurrentScrollState_jfieldId = JNIEnv.GetFieldID (class_ref, "mCurrentScrollState", "I");
                // The value is written straight into the Java field. No scroll callback is
                // triggered from here.
                JNIEnv.SetField (Handle, mCurrentScrollState_jfieldId, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mDaysPerWeek']"
        [Register("mDaysPerWeek")]
        protected int MDaysPerWeek {
            // This is an instance field on the Java object, separate from the DaysPerWeek
            // constant. Reading it makes a JNI call, while DaysPerWeek is a compile-time 7 read
            // without any call.
            get {
                if (mDaysPerWeek_jfieldId == IntPtr.Zero)
                    mDaysPerWeek_jfieldId = JNIEnv.GetFieldID (class_ref, "mDaysPerWeek", "I");
                return JNIEnv.GetIntField (Handle, mDaysPerWeek_jfieldId);
            }
            set {
                if (mDaysPerWeek_jfieldId == IntPtr.Zero)
                    mDaysPerWeek_jfieldId = JNIEnv.GetFieldID (class_ref, "mDaysPerWeek", "I");
                // Changing this value only updates the field. Any views that depend on it are not
                // refreshed by the setter.
                JNIEnv.SetField (Handle, mDaysPerWeek_jfieldId, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mFirstDayOfWeek']"
        [Register("mFirstDayOfWeek")]
        protected int MFirstDayOfWeek {
            // The int is read from the Java instance each time, with the same lazy field-ID
            // caching as the other properties.
            get {
                if (mFirstDayOfWeek_jfieldId == IntPtr.Zero)
                    mFirstDayOfWeek_jfieldId = JNIEnv.GetFieldID (class_ref, "mFirstDayOfWeek", "I");
                return JNIEnv.GetIntField (Handle, mFirstDayOfWeek_jfieldId);
            }
            set {
                if (mFirstDayOfWeek_jfieldId == IntPtr.Zero)
                    mFirstDayOfWeek_jfieldId = JNIEnv.GetFieldID (class_ref, "mFirstDayOfWeek", "I");
                JNIEnv.SetField (Handle, mFirstDayOfWeek_jfieldId, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mFriction']"
        [Register("mFriction")]
        protected float MFriction {
            // "F" is the JNI float signature. A 32-bit Java float maps exactly to a C# float, so
            // no conversion is lost.
            get {
                if (mFriction_jfieldId == IntPtr.Zero)
                    mFriction_jfieldId = JNIEnv.GetFieldID (class_ref, "mFriction", "F");
                return JNIEnv.GetFloatField (Handle, mFriction_jfieldId);
            }
            set {
                if (mFriction_jfieldId == IntPtr.Zero)
                    mFriction_jfieldId = JNIEnv.GetFieldID (class_ref, "mFriction", "F");
                // The float is stored without clamping or validation.
                JNIEnv.SetField (Handle, mFriction_jfieldId, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mHandler']"
        [Register("mHandler")]
        protected global::Android.OS.Handler MHandler {
            // The Handler wrapper is read through a local reference that GetObject takes over, as
            // with MAdapter.
            get {
                if (mHandler_jfieldId == IntPtr.Zero)
                    mHandler_jfieldId = JNIEnv.GetFieldID (class_ref, "mHandler", "Landroid/os/Handler;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, mHandler_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (mHandler_jfieldId == IntPtr.Zero)
                    mHandler_jfieldId = JNIEnv.GetFieldID (class_ref, "mHandler", "Landroid/os/Handler;");
                // A temporary local reference carries the Handler into SetField and is deleted
                // right after.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetField (Handle, mHandler_jfieldId, native_value);
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mNumWeeks']"
        [Register("mNumWeeks")]
        protected int MNumWeeks {
            get {
                if (mNumWeeks_jfieldId == IntPtr.Zero)
                    mNumWeeks_jfieldId = JNIEnv.GetFieldID (class_ref, "mNumWeeks", "I");
                return JNIEnv.GetIntField (Handle, mNumWeeks_jfieldId);
            }
            set {
                if (mNumWeeks_jfieldId == IntPtr.Zero)
                    mNumWeeks_jfieldId = JNIEnv.GetFieldID (class_ref, "mNumWeeks", "I");
                JNIEnv.SetField (Handle, mNumWeeks_jfieldId, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mPrevMonthName']"
        [Register("mPrevMonthName")]
        protected global::Java.Lang.ICharSequence MPrevMonthName {
            // The field is typed as Java CharSequence, so the getter returns an ICharSequence
            // wrapper, not a System.String. ToString() on the wrapper gives managed text.
            get {
                if (mPrevMonthName_jfieldId == IntPtr.Zero)
                    mPrevMonthName_jfieldId = JNIEnv.GetFieldID (class_ref, "mPrevMonthName", "Ljava/lang/CharSequence;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, mPrevMonthName_jfieldId);
                return global::Java.Lang.Object.GetObject<Java.Lang.ICharSequence> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (mPrevMonthName_jfieldId == IntPtr.Zero)
                    mPrevMonthName_jfieldId = JNIEnv.GetFieldID (class_ref, "mPrevMonthName", "Ljava/lang/CharSequence;");
                // This uses CharSequence.ToLocalJniHandle because the value is an interface that
                // must be turned into a Java CharSequence handle. The store and delete steps then
                // match the other object setters.
                IntPtr native_value = CharSequence.ToLocalJniHandle (value);
                JNIEnv.SetField (Handle, mPrevMonthName_jfieldId, native_value);
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mPreviousScrollPosition']"
        [Register("mPreviousScrollPosition")]
        protected long MPreviousScrollPosition {
            // "J" is the JNI signature for a 64-bit Java long, which matches C# long with no
            // narrowing.
            get {
                if (mPreviousScrollPosition_jfieldId == IntPtr.Zero)
                    mPreviousScrollPosition_jfieldId = JNIEnv.GetFieldID (class_ref, "mPreviousScrollPosition", "J");
                return JNIEnv.GetLongField (Handle, mPreviousScrollPosition_jfieldId);
            }
            set {
                if (mPreviousScrollPosition_jfieldId == IntPtr.Zero)
                    mPreviousScrollPosition_jfieldId = JNIEnv.GetFieldID (class_ref, "mPreviousScrollPosition", "J");
                JNIEnv.SetField (Handle, mPreviousScrollPosition_jfieldId, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mPreviousScrollState']"
        [Register("mPreviousScrollState")]
        protected int MPreviousScrollState {
            // This is a second int scroll-state field, read and written the same way as
            // MCurrentScrollState but kept in its own Java field.
            get {
                if (mPreviousScrollState_jfieldId == IntPtr.Zero)
                    mPreviousScrollState_jfieldId = JNIEnv.GetFieldID (class_ref, "mPreviousScrollState", "I");
                return JNIEnv.GetIntField (Handle, mPreviousScrollState_jfieldId);
            }
            set {
                if (mPreviousScrollState_jfieldId == IntPtr.Zero)
                    mPreviousScrollState_jfieldId = JNIEnv.GetFieldID (class_ref, "mPreviousScrollState", "I");
                JNIEnv.SetField (Handle, mPreviousScrollState_jfieldId, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mScrollStateChangedRunnable']"
        [Register("mScrollStateChangedRunnable")]
        protected global::Android.LollipopDateTimePicker.Date.DayPickerView.ScrollStateRunnable MScrollStateChangedRunnable {
            // The field's JNI type is the nested DayPickerView$ScrollStateRunnable. The result is
            // wrapped as the ScrollStateRunnable class declared below, which exposes Run and
            // DoScrollStateChange.
            get {
                if (mScrollStateChangedRunnable_jfieldId == IntPtr.Zero)
                    mScrollStateChangedRunnable_jfieldId = JNIEnv.GetFieldID (class_ref, "mScrollStateChangedRunnable", "Lcom/android/datetimepicker/date/DayPickerView$ScrollStateRunnable;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, mScrollStateChangedRunnable_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView.ScrollStateRunnable> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (mScrollStateChangedRunnable_jfieldId == IntPtr.Zero)
                    mScrollStateChangedRunnable_jfieldId = JNIEnv.GetFieldID (class_ref, "mScrollStateChangedRunnable", "Lcom/android/datetimepicker/date/DayPickerView$ScrollStateRunnable;");
                // Assigning null clears the Java field, because ToLocalJniHandle gives IntPtr.Zero
                // for null.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetField (Handle, mScrollStateChangedRunnable_jfieldId, native_value);
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mSelectedDay']"
        [Register("mSelectedDay")]
        protected global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay MSelectedDay {
            // The getter wraps the CalendarDay reference held in mSelectedDay, resolved with the
            // $-separated name of MonthAdapter's nested Java class.
            get {
                if (mSelectedDay_jfieldId == IntPtr.Zero)
                    mSelectedDay_jfieldId = JNIEnv.GetFieldID (class_ref, "mSelectedDay", "Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, mSelectedDay_jfieldId);
                return global::Java.Lang.Object.GetObject<Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (mSelectedDay_jfieldId == IntPtr.Zero)
                    mSelectedDay_jfieldId = JNIEnv.GetFieldID (class_ref, "mSelectedDay", "Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;");
                // The selected-day reference is replaced in the Java object. The old CalendarDay
                // is no longer referenced by this field.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetField (Handle, mSelectedDay_jfieldId, native_value);
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mShowWeekNumber']"
        [Register("mShowWeekNumber")]
        protected bool MShowWeekNumber {
            // "Z" is the JNI boolean signature, and GetBooleanField converts the jboolean to a C#
            // bool.
            get {
                if (mShowWeekNumber_jfieldId == IntPtr.Zero)
                    mShowWeekNumber_jfieldId = JNIEnv.GetFieldID (class_ref, "mShowWeekNumber", "Z");
                return JNIEnv.GetBooleanField (Handle, mShowWeekNumber_jfieldId);
            }
            set {
                if (mShowWeekNumber_jfieldId == IntPtr.Zero)
                    mShowWeekNumber_jfieldId = JNIEnv.GetFieldID (class_ref, "mShowWeekNumber", "Z");
                JNIEnv.SetField (Handle, mShowWeekNumber_jfieldId, value);
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/field[@name='mTempDay']"
        [Register("mTempDay")]
        protected global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay MTempDay {
            // The getter reads mTempDay, a second CalendarDay-typed field kept apart from
            // mSelectedDay by its own field ID and cache.
            get {
                if (mTempDay_jfieldId == IntPtr.Zero)
                    mTempDay_jfieldId = JNIEnv.GetFieldID (class_ref, "mTempDay", "Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, mTempDay_jfieldId);
                return global::Java.Lang.Object.GetObject<Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (mTempDay_jfieldId == IntPtr.Zero)
                    mTempDay_jfieldId = JNIEnv.GetFieldID (class_ref, "mTempDay", "Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;");
                // Same local-reference round trip as MSelectedDay: create, store, delete.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                JNIEnv.SetField (Handle, mTempDay_jfieldId, native_value);
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        /// <summary>
        /// The field-ID caches, one per bound instance field, are shared by all DayPickerView
        /// objects. Each starts as IntPtr.Zero and is filled the first time its property is read or
        /// written.
        /// </summary>
        static IntPtr mAdapter_jfieldId;

        static IntPtr mContext_jfieldId;

        static IntPtr mCurrentMonthDisplayed_jfieldId;

        static IntPtr mCurrentScrollState_jfieldId;

        static IntPtr mDaysPerWeek_jfieldId;

        static IntPtr mFirstDayOfWeek_jfieldId;

        static IntPtr mFriction_jfieldId;

        static IntPtr mHandler_jfieldId;

        static IntPtr mNumWeeks_jfieldId;

        static IntPtr mPrevMonthName_jfieldId;

        static IntPtr mPreviousScrollPosition_jfieldId;

        static IntPtr mPreviousScrollState_jfieldId;

        static IntPtr mScrollStateChangedRunnable_jfieldId;

        static IntPtr mSelectedDay_jfieldId;

        static IntPtr mShowWeekNumber_jfieldId;

        /// <summary>
        /// This is the last of the per-field ID caches. No code here resets them, so once filled
        /// they keep their IDs for the rest of the process.
        /// </summary>
        static IntPtr mTempDay_jfieldId;

        // Metadata.xml XPath class reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView.ScrollStateRunnable']"
        [global::Android.Runtime.Register ("com/android/datetimepicker/date/DayPickerView$ScrollStateRunnable", DoNotGenerateAcw=true)]
        protected internal class ScrollStateRunnable : global::Java.Lang.Object, global::Java.Lang.IRunnable {

            /// <summary>
            /// Holds the class reference that JNIEnv.FindClass fills through the ref argument in
            /// class_ref.
            /// </summary>
            internal static IntPtr java_class_handle;
            /// <summary>
            /// The nested class is found by its JNI binary name, where '$' separates the outer and
            /// inner class. After the first call the stored handle is reused.
            /// </summary>
            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/android/datetimepicker/date/DayPickerView$ScrollStateRunnable", ref java_class_handle);
                }
            }

            /// <summary>
            /// ThresholdClass and ThresholdType decide how Run and DoScrollStateChange dispatch:
            /// the runtime type is compared with ThresholdType, and ThresholdClass is the target of
            /// the non-virtual call.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            /// <summary>
            /// This returns the exact nested type, so any managed subclass of ScrollStateRunnable
            /// fails the equality test and takes the non-virtual path.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get { return typeof (DayPickerView.ScrollStateRunnable); }
            }

            /// <summary>
            /// The runtime uses this constructor to wrap a Java object that already exists;
            /// transfer says whether the wrapper takes over the given reference.
            /// </summary>
            protected ScrollStateRunnable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// Caches the ID of the Java constructor whose signature takes a DayPickerView.
            /// </summary>
            static IntPtr id_ctor_Lcom_android_datetimepicker_date_DayPickerView_;
            /// <summary>
            /// The Java constructor signature takes a DayPickerView, and __self supplies it.
            /// AdjustParameters marks that parameter, so a runnable is always created for a
            /// specific picker.
            /// </summary>
            [global::Android.Runtime.Register (".ctor", "(Lcom/android/datetimepicker/date/DayPickerView;)V", "", AdjustParameters=true)]
            protected ScrollStateRunnable (global::Android.LollipopDateTimePicker.Date.DayPickerView __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // A non-zero Handle means a Java object is already attached to this peer.
                // Returning here avoids creating a second Java instance.
                if (Handle != IntPtr.Zero)
                    return;

                try {
                    // A managed subclass has its own Java type, so the instance is created from
                    // GetType(). The constructor signature is built from the JNI name of that
                    // type's declaring type, not from the fixed bound signature.
                    if (GetType () != typeof (DayPickerView.ScrollStateRunnable)) {
                        // StartCreateInstance allocates the object and SetHandle attaches it
                        // before FinishCreateInstance runs the Java constructor. Any virtual call
                        // the constructor makes can then already reach this managed peer.
                        SetHandle (
                                JNIEnv.StartCreateInstance (GetType (), "(L" + JNIEnv.GetJniName (global::System.Reflection.IntrospectionExtensions.GetTypeInfo (GetType ()).DeclaringType) + ";)V", new JValue (__self)),
                                JniHandleOwnership.TransferLocalRef);
                        JNIEnv.FinishCreateInstance (Handle, "(L" + JNIEnv.GetJniName (global::System.Reflection.IntrospectionExtensions.GetTypeInfo (GetType ()).DeclaringType) + ";)V", new JValue (__self));
                        return;
                    }

                    // The exact bound type resolves the constructor ID once and reuses it. The
                    // subclass branch above builds its lookup from the signature string on every
                    // construction.
                    if (id_ctor_Lcom_android_datetimepicker_date_DayPickerView_ == IntPtr.Zero)
                        id_ctor_Lcom_android_datetimepicker_date_DayPickerView_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/android/datetimepicker/date/DayPickerView;)V");
                    SetHandle (
                            JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_android_datetimepicker_date_DayPickerView_, new JValue (__self)),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_android_datetimepicker_date_DayPickerView_, new JValue (__self));
                } finally {
                }
            }

            /// <summary>
            /// Holds the delegate Java invokes when a managed subclass overrides
            /// DoScrollStateChange. The handler below creates it on first request and reuses it
            /// afterwards.
            /// </summary>
            static Delegate cb_doScrollStateChange_Landroid_widget_AbsListView_I;
#pragma warning disable 0169
            /// <summary>
            /// Its name matches the third argument of the Register attribute on
            /// DoScrollStateChange, and that is how the runtime finds the connector for the Java
            /// method.
            /// </summary>
            static Delegate GetDoScrollStateChange_Landroid_widget_AbsListView_IHandler ()
            {
                if (cb_doScrollStateChange_Landroid_widget_AbsListView_I == null)
                    cb_doScrollStateChange_Landroid_widget_AbsListView_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_DoScrollStateChange_Landroid_widget_AbsListView_I);
                return cb_doScrollStateChange_Landroid_widget_AbsListView_I;
            }

            /// <summary>
            /// This is where Java enters. native__this and native_p0 belong to the calling JNI
            /// frame, so they are wrapped with DoNotTransfer and not deleted here, and the call
            /// then goes to the managed virtual method.
            /// </summary>
            static void n_DoScrollStateChange_Landroid_widget_AbsListView_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
            {
                global::Android.LollipopDateTimePicker.Date.DayPickerView.ScrollStateRunnable __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView.ScrollStateRunnable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Android.Widget.AbsListView p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.AbsListView> (native_p0, JniHandleOwnership.DoNotTransfer);
                // Dispatching through __this runs the most-derived managed override. If none
                // exists, the base method below calls back into Java.
                __this.DoScrollStateChange (p0, p1);
            }
#pragma warning restore 0169

            static IntPtr id_doScrollStateChange_Landroid_widget_AbsListView_I;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView.ScrollStateRunnable']/method[@name='doScrollStateChange' and count(parameter)=2 and parameter[1][@type='android.widget.AbsListView'] and parameter[2][@type='int']]"
            [Register ("doScrollStateChange", "(Landroid/widget/AbsListView;I)V", "GetDoScrollStateChange_Landroid_widget_AbsListView_IHandler")]
            public virtual unsafe void DoScrollStateChange (global::Android.Widget.AbsListView p0, int p1)
            {
                // This caches the method ID for the virtual path. The non-virtual branch looks up
                // its ID again on every call.
                if (id_doScrollStateChange_Landroid_widget_AbsListView_I == IntPtr.Zero)
                    id_doScrollStateChange_Landroid_widget_AbsListView_I = JNIEnv.GetMethodID (class_ref, "doScrollStateChange", "(Landroid/widget/AbsListView;I)V");
                // The exact type gets a virtual JNI call. A managed subclass gets a non-virtual
                // call instead, because a virtual call would route back into its own override
                // through the connector and make a base call recurse.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_doScrollStateChange_Landroid_widget_AbsListView_I, new JValue (p0), new JValue (p1));
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "doScrollStateChange", "(Landroid/widget/AbsListView;I)V"), new JValue (p0), new JValue (p1));
            }

            static Delegate cb_run;
#pragma warning disable 0169
            /// <summary>
            /// This is the connector lookup for run, registered through GetRunHandler in the
            /// Register attribute on Run.
            /// </summary>
            static Delegate GetRunHandler ()
            {
                if (cb_run == null)
                    cb_run = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Run);
                return cb_run;
            }

            /// <summary>
            /// Java's run() on an instance whose Java type has a managed override arrives here and
            /// is forwarded to the managed Run.
            /// </summary>
            static void n_Run (IntPtr jnienv, IntPtr native__this)
            {
                global::Android.LollipopDateTimePicker.Date.DayPickerView.ScrollStateRunnable __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView.ScrollStateRunnable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.Run ();
            }
#pragma warning restore 0169

            static IntPtr id_run;
            // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView.ScrollStateRunnable']/method[@name='run' and count(parameter)=0]"
            [Register ("run", "()V", "GetRunHandler")]
            public virtual unsafe void Run ()
            {
                // Run has the JNI signature "()V": no arguments and a void return.
                if (id_run == IntPtr.Zero)
                    id_run = JNIEnv.GetMethodID (class_ref, "run", "()V");
                // The same type test as DoScrollStateChange prevents a managed override that calls
                // base.Run() from looping back into itself.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_run);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "run", "()V"));
            }

        }

        /// <summary>
        /// The new modifier hides the inherited field of the same name, so this class caches its
        /// own Java class reference, not ListView's.
        /// </summary>
        internal static new IntPtr java_class_handle;
        /// <summary>
        /// This resolves the Java DayPickerView class once. Every field and method ID in this class
        /// is looked up through it.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/android/datetimepicker/date/DayPickerView", ref java_class_handle);
            }
        }

        /// <summary>
        /// Used as the non-virtual call target when a managed subclass calls one of the bound
        /// methods.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// The type equality check in each method compares against this, so only an object whose
        /// runtime type is exactly DayPickerView takes the virtual path.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (DayPickerView); }
        }

        /// <summary>
        /// The runtime uses this when Java hands over an existing DayPickerView instance; no Java
        /// constructor runs.
        /// </summary>
        protected DayPickerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Caches the ID of the Java constructor that takes a Context and a DatePickerController.
        /// </summary>
        static IntPtr id_ctor_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/constructor[@name='DayPickerView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.android.datetimepicker.date.DatePickerController']]"
        [Register (".ctor", "(Landroid/content/Context;Lcom/android/datetimepicker/date/DatePickerController;)V", "")]
        public unsafe DayPickerView (global::Android.Content.Context p0, global::Android.LollipopDateTimePicker.Date.IDatePickerController p1)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A Handle that is already set means the Java side created this object and is now
            // attaching the managed peer. Constructing again would create a second Java view.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // A managed subclass takes this branch. Its Java type is found from GetType() and
                // the constructor is chosen by the signature string.
                if (GetType () != typeof (DayPickerView)) {
                    // The signature string must list the same parameter types as the Java
                    // constructor being matched, or the lookup by signature fails.
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Lcom/android/datetimepicker/date/DatePickerController;)V", new JValue (p0), new JValue (p1)),
                            JniHandleOwnership.TransferLocalRef);
                    // The handle is already attached when the Java constructor runs, so an
                    // override such as CreateMonthAdapter that the constructor calls can already
                    // be dispatched to the managed subclass.
                    JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Lcom/android/datetimepicker/date/DatePickerController;)V", new JValue (p0), new JValue (p1));
                    return;
                }

                // The exact bound type uses the cached constructor ID on class_ref.
                if (id_ctor_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_ == IntPtr.Zero)
                    id_ctor_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Lcom/android/datetimepicker/date/DatePickerController;)V");
                SetHandle (
                        JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_, new JValue (p0), new JValue (p1)),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_, new JValue (p0), new JValue (p1));
            } finally {
            }
        }

        /// <summary>
        /// Caches the ID of the (Context, AttributeSet) constructor, the shape Android's layout
        /// inflater uses when building views from XML.
        /// </summary>
        static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/constructor[@name='DayPickerView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
        [Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
        public unsafe DayPickerView (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // This constructor checks for an attached handle in the same way as the controller
            // constructor.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // The subclass path passes the Context and attribute set to the Java constructor
                // of the runtime type.
                if (GetType () != typeof (DayPickerView)) {
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", new JValue (p0), new JValue (p1)),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", new JValue (p0), new JValue (p1));
                    return;
                }

                if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
                    id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
                SetHandle (
                        JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, new JValue (p0), new JValue (p1)),
                        JniHandleOwnership.TransferLocalRef);
                // The Java constructor runs only after the handle is set, as in the other
                // constructors.
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, new JValue (p0), new JValue (p1));
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='getMostVisiblePosition' and count(parameter)=0]"
        public virtual unsafe int MostVisiblePosition {
            // The Register attribute sits on the getter, so Java's getMostVisiblePosition can
            // reach a managed override through GetGetMostVisiblePositionHandler.
            [Register ("getMostVisiblePosition", "()I", "GetGetMostVisiblePositionHandler")]
            get {
                // The getter caches the method ID for the virtual call, with the signature "()I"
                // for no arguments and an int result.
                if (id_getMostVisiblePosition == IntPtr.Zero)
                    id_getMostVisiblePosition = JNIEnv.GetMethodID (class_ref, "getMostVisiblePosition", "()I");
                // The getter dispatches on the type check; a subclass gets a non-virtual call so
                // its own override is not re-entered.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallIntMethod  (Handle, id_getMostVisiblePosition);
                else
                    return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMostVisiblePosition", "()I"));
            }
        }

        static IntPtr id_getMostVisiblePosition;
        static Delegate cb_getMostVisiblePosition;
#pragma warning disable 0169
        static Delegate GetGetMostVisiblePositionHandler ()
        {
            if (cb_getMostVisiblePosition == null)
                cb_getMostVisiblePosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMostVisiblePosition);
            return cb_getMostVisiblePosition;
        }

        /// <summary>
        /// Java's call lands here and returns the managed property value as a plain int, with no
        /// references to release.
        /// </summary>
        static int n_GetMostVisiblePosition (IntPtr jnienv, IntPtr native__this)
        {
            global::Android.LollipopDateTimePicker.Date.DayPickerView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.MostVisiblePosition;
        }
#pragma warning restore 0169

        /// <summary>
        /// Holds the connector for the abstract CreateMonthAdapter. It is filled when Java first
        /// needs the managed implementation.
        /// </summary>
        static Delegate cb_createMonthAdapter_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_;
#pragma warning disable 0169
        static Delegate GetCreateMonthAdapter_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_Handler ()
        {
            if (cb_createMonthAdapter_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_ == null)
                cb_createMonthAdapter_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateMonthAdapter_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_);
            return cb_createMonthAdapter_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_;
        }

        /// <summary>
        /// Java reaches a subclass's CreateMonthAdapter only through this entry point, because the
        /// abstract member has no JNI-calling body in C#.
        /// </summary>
        static IntPtr n_CreateMonthAdapter_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Android.LollipopDateTimePicker.Date.DayPickerView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Android.LollipopDateTimePicker.Date.IDatePickerController p1 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController> (native_p1, JniHandleOwnership.DoNotTransfer);
            // The returned adapter becomes a new local reference, which JNI passes back to the
            // Java caller as the method result. A null adapter becomes IntPtr.Zero.
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.CreateMonthAdapter (p0, p1));
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='createMonthAdapter' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.android.datetimepicker.date.DatePickerController']]"
        [Register ("createMonthAdapter", "(Landroid/content/Context;Lcom/android/datetimepicker/date/DatePickerController;)Lcom/android/datetimepicker/date/MonthAdapter;", "GetCreateMonthAdapter_Landroid_content_Context_Lcom_android_datetimepicker_date_DatePickerController_Handler")]
        public abstract Android.LollipopDateTimePicker.Date.MonthAdapter CreateMonthAdapter (global::Android.Content.Context p0, global::Android.LollipopDateTimePicker.Date.IDatePickerController p1);

        /// <summary>
        /// Holds the connector for GoTo, whose JNI signature takes a CalendarDay and three booleans
        /// and returns a boolean.
        /// </summary>
        static Delegate cb_goTo_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ZZZ;
#pragma warning disable 0169
        static Delegate GetGoTo_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ZZZHandler ()
        {
            if (cb_goTo_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ZZZ == null)
                cb_goTo_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ZZZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, bool, bool, bool>) n_GoTo_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ZZZ);
            return cb_goTo_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ZZZ;
        }

        /// <summary>
        /// The three bools arrive already converted and are passed on in the same order. The
        /// managed result is returned to Java unchanged.
        /// </summary>
        static bool n_GoTo_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ZZZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, bool p2, bool p3)
        {
            global::Android.LollipopDateTimePicker.Date.DayPickerView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.GoTo (p0, p1, p2, p3);
            return __ret;
        }
#pragma warning restore 0169

        static IntPtr id_goTo_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ZZZ;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='goTo' and count(parameter)=4 and parameter[1][@type='com.android.datetimepicker.date.MonthAdapter.CalendarDay'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='boolean']]"
        [Register ("goTo", "(Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;ZZZ)Z", "GetGoTo_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ZZZHandler")]
        public virtual unsafe bool GoTo (global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay p0, bool p1, bool p2, bool p3)
        {
            // This caches the ID of the four-argument goTo method on the Java DayPickerView.
            if (id_goTo_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ZZZ == IntPtr.Zero)
                id_goTo_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ZZZ = JNIEnv.GetMethodID (class_ref, "goTo", "(Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;ZZZ)Z");
            try {
                // Exact type: the call is virtual and returns the Java boolean result. Subclass:
                // the call is non-virtual so base.GoTo from an override does not loop.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallBooleanMethod  (Handle, id_goTo_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ZZZ, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
                else
                    return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "goTo", "(Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;ZZZ)Z"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
            } finally {
            }
        }

        /// <summary>
        /// Holds the connector for Init, which takes a single Context.
        /// </summary>
        static Delegate cb_init_Landroid_content_Context_;
#pragma warning disable 0169
        static Delegate GetInit_Landroid_content_Context_Handler ()
        {
            if (cb_init_Landroid_content_Context_ == null)
                cb_init_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Init_Landroid_content_Context_);
            return cb_init_Landroid_content_Context_;
        }

        /// <summary>
        /// The Context reference belongs to the JNI caller, so it is wrapped with DoNotTransfer
        /// before being passed to the managed Init.
        /// </summary>
        static void n_Init_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Android.LollipopDateTimePicker.Date.DayPickerView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Init (p0);
        }
#pragma warning restore 0169

        static IntPtr id_init_Landroid_content_Context_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='init' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [Register ("init", "(Landroid/content/Context;)V", "GetInit_Landroid_content_Context_Handler")]
        public virtual unsafe void Init (global::Android.Content.Context p0)
        {
            // The method ID is resolved with the signature "(Landroid/content/Context;)V".
            if (id_init_Landroid_content_Context_ == IntPtr.Zero)
                id_init_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "init", "(Landroid/content/Context;)V");
            try {
                // The type check chooses between a virtual call and a direct call of the Java
                // implementation, the same as for the other methods.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_init_Landroid_content_Context_, new JValue (p0));
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Landroid/content/Context;)V"), new JValue (p0));
            } finally {
            }
        }

        /// <summary>
        /// Holds the connector for the argument-less onChange.
        /// </summary>
        static Delegate cb_onChange;
#pragma warning disable 0169
        static Delegate GetOnChangeHandler ()
        {
            if (cb_onChange == null)
                cb_onChange = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnChange);
            return cb_onChange;
        }

        /// <summary>
        /// The only conversion is wrapping this object's own reference. OnChange has no parameters
        /// to convert.
        /// </summary>
        static void n_OnChange (IntPtr jnienv, IntPtr native__this)
        {
            global::Android.LollipopDateTimePicker.Date.DayPickerView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnChange ();
        }
#pragma warning restore 0169

        static IntPtr id_onChange;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='onChange' and count(parameter)=0]"
        [Register ("onChange", "()V", "GetOnChangeHandler")]
        public virtual unsafe void OnChange ()
        {
            // OnChange is resolved as "()V" on the Java DayPickerView class.
            if (id_onChange == IntPtr.Zero)
                id_onChange = JNIEnv.GetMethodID (class_ref, "onChange", "()V");
            try {
                // The exact type calls onChange virtually. A subclass reaches the Java
                // implementation without going through its override.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_onChange);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onChange", "()V"));
            } finally {
            }
        }

        /// <summary>
        /// Holds the connector for OnDateChanged, the callback of the DatePickerDialog listener
        /// interface this class implements.
        /// </summary>
        static Delegate cb_onDateChanged;
#pragma warning disable 0169
        static Delegate GetOnDateChangedHandler ()
        {
            if (cb_onDateChanged == null)
                cb_onDateChanged = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDateChanged);
            return cb_onDateChanged;
        }

        /// <summary>
        /// The call is forwarded to the managed OnDateChanged, so an override in a subclass runs
        /// when Java invokes the listener method.
        /// </summary>
        static void n_OnDateChanged (IntPtr jnienv, IntPtr native__this)
        {
            global::Android.LollipopDateTimePicker.Date.DayPickerView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnDateChanged ();
        }
#pragma warning restore 0169

        static IntPtr id_onDateChanged;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='onDateChanged' and count(parameter)=0]"
        [Register ("onDateChanged", "()V", "GetOnDateChangedHandler")]
        public virtual unsafe void OnDateChanged ()
        {
            // The method ID for onDateChanged is found by name and the "()V" signature.
            if (id_onDateChanged == IntPtr.Zero)
                id_onDateChanged = JNIEnv.GetMethodID (class_ref, "onDateChanged", "()V");
            try {
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_onDateChanged);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDateChanged", "()V"));
            } finally {
            }
        }

        /// <summary>
        /// Holds the connector for OnScroll from AbsListView.IOnScrollListener, which this class
        /// also implements.
        /// </summary>
        static Delegate cb_onScroll_Landroid_widget_AbsListView_III;
#pragma warning disable 0169
        static Delegate GetOnScroll_Landroid_widget_AbsListView_IIIHandler ()
        {
            if (cb_onScroll_Landroid_widget_AbsListView_III == null)
                cb_onScroll_Landroid_widget_AbsListView_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int>) n_OnScroll_Landroid_widget_AbsListView_III);
            return cb_onScroll_Landroid_widget_AbsListView_III;
        }

        /// <summary>
        /// The three int arguments pass through unchanged. Only the AbsListView reference is
        /// wrapped, using DoNotTransfer.
        /// </summary>
        static void n_OnScroll_Landroid_widget_AbsListView_III (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3)
        {
            global::Android.LollipopDateTimePicker.Date.DayPickerView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Widget.AbsListView p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.AbsListView> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnScroll (p0, p1, p2, p3);
        }
#pragma warning restore 0169

        static IntPtr id_onScroll_Landroid_widget_AbsListView_III;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='onScroll' and count(parameter)=4 and parameter[1][@type='android.widget.AbsListView'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
        [Register ("onScroll", "(Landroid/widget/AbsListView;III)V", "GetOnScroll_Landroid_widget_AbsListView_IIIHandler")]
        public virtual unsafe void OnScroll (global::Android.Widget.AbsListView p0, int p1, int p2, int p3)
        {
            // OnScroll's signature is "(Landroid/widget/AbsListView;III)V", one list view followed
            // by three ints.
            if (id_onScroll_Landroid_widget_AbsListView_III == IntPtr.Zero)
                id_onScroll_Landroid_widget_AbsListView_III = JNIEnv.GetMethodID (class_ref, "onScroll", "(Landroid/widget/AbsListView;III)V");
            try {
                // p1 to p3 are sent to Java as int JValues in the same order they were received.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_onScroll_Landroid_widget_AbsListView_III, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onScroll", "(Landroid/widget/AbsListView;III)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
            } finally {
            }
        }

        /// <summary>
        /// Holds the connector for OnScrollStateChanged from the scroll listener interface.
        /// </summary>
        static Delegate cb_onScrollStateChanged_Landroid_widget_AbsListView_I;
#pragma warning disable 0169
        static Delegate GetOnScrollStateChanged_Landroid_widget_AbsListView_IHandler ()
        {
            if (cb_onScrollStateChanged_Landroid_widget_AbsListView_I == null)
                cb_onScrollStateChanged_Landroid_widget_AbsListView_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnScrollStateChanged_Landroid_widget_AbsListView_I);
            return cb_onScrollStateChanged_Landroid_widget_AbsListView_I;
        }

        /// <summary>
        /// The scroll state arrives as a raw int, so native_p1 is kept separate from the enum value
        /// that is built from it.
        /// </summary>
        static void n_OnScrollStateChanged_Landroid_widget_AbsListView_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1)
        {
            global::Android.LollipopDateTimePicker.Date.DayPickerView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Widget.AbsListView p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.AbsListView> (native_p0, JniHandleOwnership.DoNotTransfer);
            // The int is cast to ScrollState without a range check. A value outside the named
            // members stays an unnamed enum value, not an error.
            global::Android.Widget.ScrollState p1 = (global::Android.Widget.ScrollState) native_p1;
            __this.OnScrollStateChanged (p0, p1);
        }
#pragma warning restore 0169

        static IntPtr id_onScrollStateChanged_Landroid_widget_AbsListView_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='onScrollStateChanged' and count(parameter)=2 and parameter[1][@type='android.widget.AbsListView'] and parameter[2][@type='int']]"
        [Register ("onScrollStateChanged", "(Landroid/widget/AbsListView;I)V", "GetOnScrollStateChanged_Landroid_widget_AbsListView_IHandler")]
        public virtual unsafe void OnScrollStateChanged (global::Android.Widget.AbsListView p0, [global::Android.Runtime.GeneratedEnum] global::Android.Widget.ScrollState p1)
        {
            // The Java method is found with the signature "(Landroid/widget/AbsListView;I)V".
            if (id_onScrollStateChanged_Landroid_widget_AbsListView_I == IntPtr.Zero)
                id_onScrollStateChanged_Landroid_widget_AbsListView_I = JNIEnv.GetMethodID (class_ref, "onScrollStateChanged", "(Landroid/widget/AbsListView;I)V");
            try {
                // The enum is cast back to int for JNI, so the Java side receives the same number
                // that produced it.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_onScrollStateChanged_Landroid_widget_AbsListView_I, new JValue (p0), new JValue ((int) p1));
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onScrollStateChanged", "(Landroid/widget/AbsListView;I)V"), new JValue (p0), new JValue ((int) p1));
            } finally {
            }
        }

        /// <summary>
        /// Holds the connector for PostSetSelection, which takes one int position.
        /// </summary>
        static Delegate cb_postSetSelection_I;
#pragma warning disable 0169
        static Delegate GetPostSetSelection_IHandler ()
        {
            if (cb_postSetSelection_I == null)
                cb_postSetSelection_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_PostSetSelection_I);
            return cb_postSetSelection_I;
        }

        /// <summary>
        /// The int is passed straight to the managed PostSetSelection. There are no references to
        /// wrap apart from this object.
        /// </summary>
        static void n_PostSetSelection_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Android.LollipopDateTimePicker.Date.DayPickerView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.PostSetSelection (p0);
        }
#pragma warning restore 0169

        static IntPtr id_postSetSelection_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='postSetSelection' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("postSetSelection", "(I)V", "GetPostSetSelection_IHandler")]
        public virtual unsafe void PostSetSelection (int p0)
        {
            // The method ID is looked up with the signature "(I)V".
            if (id_postSetSelection_I == IntPtr.Zero)
                id_postSetSelection_I = JNIEnv.GetMethodID (class_ref, "postSetSelection", "(I)V");
            try {
                // The position is sent to Java unchanged; no bounds check happens on the managed
                // side.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_postSetSelection_I, new JValue (p0));
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "postSetSelection", "(I)V"), new JValue (p0));
            } finally {
            }
        }

        /// <summary>
        /// Holds the connector for the protected RefreshAdapter.
        /// </summary>
        static Delegate cb_refreshAdapter;
#pragma warning disable 0169
        static Delegate GetRefreshAdapterHandler ()
        {
            if (cb_refreshAdapter == null)
                cb_refreshAdapter = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RefreshAdapter);
            return cb_refreshAdapter;
        }

        /// <summary>
        /// Being protected in C# does not stop Java from calling it: Java reaches the managed
        /// override through this static entry point.
        /// </summary>
        static void n_RefreshAdapter (IntPtr jnienv, IntPtr native__this)
        {
            global::Android.LollipopDateTimePicker.Date.DayPickerView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.RefreshAdapter ();
        }
#pragma warning restore 0169

        static IntPtr id_refreshAdapter;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='refreshAdapter' and count(parameter)=0]"
        [Register ("refreshAdapter", "()V", "GetRefreshAdapterHandler")]
        protected virtual unsafe void RefreshAdapter ()
        {
            // The method ID for refreshAdapter is resolved and cached on first call.
            if (id_refreshAdapter == IntPtr.Zero)
                id_refreshAdapter = JNIEnv.GetMethodID (class_ref, "refreshAdapter", "()V");
            try {
                // A subclass override that calls base.RefreshAdapter() takes the non-virtual path
                // and runs the Java body.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_refreshAdapter);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "refreshAdapter", "()V"));
            } finally {
            }
        }

        /// <summary>
        /// Holds the connector for SetController, whose argument is typed by the
        /// DatePickerController interface.
        /// </summary>
        static Delegate cb_setController_Lcom_android_datetimepicker_date_DatePickerController_;
#pragma warning disable 0169
        static Delegate GetSetController_Lcom_android_datetimepicker_date_DatePickerController_Handler ()
        {
            if (cb_setController_Lcom_android_datetimepicker_date_DatePickerController_ == null)
                cb_setController_Lcom_android_datetimepicker_date_DatePickerController_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetController_Lcom_android_datetimepicker_date_DatePickerController_);
            return cb_setController_Lcom_android_datetimepicker_date_DatePickerController_;
        }

        /// <summary>
        /// The controller reference is wrapped as IDatePickerController with DoNotTransfer, since
        /// the Java caller still owns it.
        /// </summary>
        static void n_SetController_Lcom_android_datetimepicker_date_DatePickerController_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Android.LollipopDateTimePicker.Date.DayPickerView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.LollipopDateTimePicker.Date.IDatePickerController p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.IDatePickerController> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetController (p0);
        }
#pragma warning restore 0169

        static IntPtr id_setController_Lcom_android_datetimepicker_date_DatePickerController_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='setController' and count(parameter)=1 and parameter[1][@type='com.android.datetimepicker.date.DatePickerController']]"
        [Register ("setController", "(Lcom/android/datetimepicker/date/DatePickerController;)V", "GetSetController_Lcom_android_datetimepicker_date_DatePickerController_Handler")]
        public virtual unsafe void SetController (global::Android.LollipopDateTimePicker.Date.IDatePickerController p0)
        {
            // The method ID uses the controller interface's JNI name in the signature.
            if (id_setController_Lcom_android_datetimepicker_date_DatePickerController_ == IntPtr.Zero)
                id_setController_Lcom_android_datetimepicker_date_DatePickerController_ = JNIEnv.GetMethodID (class_ref, "setController", "(Lcom/android/datetimepicker/date/DatePickerController;)V");
            try {
                // The controller is passed to Java as its object reference.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setController_Lcom_android_datetimepicker_date_DatePickerController_, new JValue (p0));
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setController", "(Lcom/android/datetimepicker/date/DatePickerController;)V"), new JValue (p0));
            } finally {
            }
        }

        /// <summary>
        /// Holds the connector for the protected SetMonthDisplayed, which takes a CalendarDay.
        /// </summary>
        static Delegate cb_setMonthDisplayed_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_;
#pragma warning disable 0169
        static Delegate GetSetMonthDisplayed_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_Handler ()
        {
            if (cb_setMonthDisplayed_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ == null)
                cb_setMonthDisplayed_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMonthDisplayed_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_);
            return cb_setMonthDisplayed_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_;
        }

        /// <summary>
        /// The CalendarDay reference is wrapped without taking ownership and handed to the managed
        /// override.
        /// </summary>
        static void n_SetMonthDisplayed_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Android.LollipopDateTimePicker.Date.DayPickerView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay p0 = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetMonthDisplayed (p0);
        }
#pragma warning restore 0169

        static IntPtr id_setMonthDisplayed_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='setMonthDisplayed' and count(parameter)=1 and parameter[1][@type='com.android.datetimepicker.date.MonthAdapter.CalendarDay']]"
        [Register ("setMonthDisplayed", "(Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;)V", "GetSetMonthDisplayed_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_Handler")]
        protected virtual unsafe void SetMonthDisplayed (global::Android.LollipopDateTimePicker.Date.MonthAdapter.CalendarDay p0)
        {
            // The lookup uses the $-separated name of the nested CalendarDay class in the
            // signature.
            if (id_setMonthDisplayed_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ == IntPtr.Zero)
                id_setMonthDisplayed_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_ = JNIEnv.GetMethodID (class_ref, "setMonthDisplayed", "(Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;)V");
            try {
                // The CalendarDay is passed to Java as its reference. The type check picks virtual
                // or non-virtual dispatch.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setMonthDisplayed_Lcom_android_datetimepicker_date_MonthAdapter_CalendarDay_, new JValue (p0));
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMonthDisplayed", "(Lcom/android/datetimepicker/date/MonthAdapter$CalendarDay;)V"), new JValue (p0));
            } finally {
            }
        }

        /// <summary>
        /// Holds the connector for the protected SetUpListView.
        /// </summary>
        static Delegate cb_setUpListView;
#pragma warning disable 0169
        static Delegate GetSetUpListViewHandler ()
        {
            if (cb_setUpListView == null)
                cb_setUpListView = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetUpListView);
            return cb_setUpListView;
        }

        /// <summary>
        /// Java reaches a managed SetUpListView override through this entry point.
        /// </summary>
        static void n_SetUpListView (IntPtr jnienv, IntPtr native__this)
        {
            global::Android.LollipopDateTimePicker.Date.DayPickerView __this = global::Java.Lang.Object.GetObject<global::Android.LollipopDateTimePicker.Date.DayPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetUpListView ();
        }
#pragma warning restore 0169

        static IntPtr id_setUpListView;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.android.datetimepicker.date']/class[@name='DayPickerView']/method[@name='setUpListView' and count(parameter)=0]"
        [Register ("setUpListView", "()V", "GetSetUpListViewHandler")]
        protected virtual unsafe void SetUpListView ()
        {
            // The method ID for setUpListView is resolved with the "()V" signature.
            if (id_setUpListView == IntPtr.Zero)
                id_setUpListView = JNIEnv.GetMethodID (class_ref, "setUpListView", "()V");
            try {
                // The exact type calls setUpListView virtually. A subclass override calling base
                // reaches the Java body directly.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setUpListView);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setUpListView", "()V"));
            } finally {
            }
        }

    }
}

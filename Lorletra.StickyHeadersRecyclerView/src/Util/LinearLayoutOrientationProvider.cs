/*
 * Wraps an existing Java class that maps a RecyclerView to an int. Static fields lazily cache the
 * class handle, constructor and method IDs, and the native callback delegate. The .NET constructor
 * creates the Java peer. GetOrientation calls into Java, and calls from Java reach .NET overrides
 * through the registered handler.
 */
using Android.Runtime;
using Android.Support.V7.Widget;
using System;
using Object = Java.Lang.Object;

namespace Lorletra.StickyHeadersRecyclerView.Util
{
    /// <summary>
    /// DoNotGenerateAcw stops the build from generating a Java callable wrapper, so the registered
    /// Java class must already exist.
    /// </summary>
    [Register("com/lorletra/stickyheadersrecyclerview/util/LinearLayoutOrientationProvider", DoNotGenerateAcw = true)]
    public class LinearLayoutOrientationProvider : Object, IOrientationProvider
    {
        private const string JniClassName = "com/lorletra/stickyheadersrecyclerview/util/LinearLayoutOrientationProvider";
        private const string GetOrientationSignature = "(Landroid/support/v7/widget/RecyclerView;)I";

        internal static IntPtr java_class_handle;
        private static IntPtr id_ctor;
        private static Delegate cb_getOrientation_Landroid_support_v7_widget_RecyclerView_;
        private static IntPtr id_getOrientation_Landroid_support_v7_widget_RecyclerView_;

        /// <summary>
        /// FindClass takes the cached handle by ref, so the class lookup happens once and later
        /// reads reuse java_class_handle.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return JNIEnv.FindClass(JniClassName, ref java_class_handle); }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType let GetOrientation tell an exact instance from a .NET
        /// subclass.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return typeof(LinearLayoutOrientationProvider); }
        }

        /// <summary>
        /// The runtime uses this constructor to wrap a Java reference that already exists.
        /// </summary>
        protected LinearLayoutOrientationProvider(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public LinearLayoutOrientationProvider()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle is already set, so a Java object exists and none must be created here.
            if (Handle != IntPtr.Zero)
                return;

            // For a .NET subclass, the instance is created by the subclass type so that its own
            // Java peer is built instead of the base class.
            if (GetType() != typeof(LinearLayoutOrientationProvider))
            {
                SetHandle(
                    JNIEnv.StartCreateInstance(GetType(), "()V", new JValue[0]),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "()V", new JValue[0]);
                return;
            }

            // The constructor ID is looked up only on first use and then cached in a static field.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");

            SetHandle(
                JNIEnv.StartCreateInstance(class_ref, id_ctor, new JValue[0]),
                JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, new JValue[0]);
        }

        /// <summary>
        /// This is named in GetOrientation's Register attribute; it builds the callback delegate
        /// once and returns the cached one afterwards.
        /// </summary>
        private static Delegate GetGetOrientation_Landroid_support_v7_widget_RecyclerView_Handler()
        {
            if (cb_getOrientation_Landroid_support_v7_widget_RecyclerView_ == null)
            {
                cb_getOrientation_Landroid_support_v7_widget_RecyclerView_ = JNINativeWrapper.CreateDelegate(
                    new Func<IntPtr, IntPtr, IntPtr, int>(n_GetOrientation_Landroid_support_v7_widget_RecyclerView_));
            }
            return cb_getOrientation_Landroid_support_v7_widget_RecyclerView_;
        }

        /// <summary>
        /// Wraps both handles without taking ownership, then calls the virtual GetOrientation so
        /// any .NET override runs.
        /// </summary>
        private static int n_GetOrientation_Landroid_support_v7_widget_RecyclerView_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var provider = GetObject<LinearLayoutOrientationProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var recyclerView = GetObject<RecyclerView>(native_p0, JniHandleOwnership.DoNotTransfer);
            return provider.GetOrientation(recyclerView);
        }

        [Register("getOrientation", "(Landroid/support/v7/widget/RecyclerView;)I", "GetGetOrientation_Landroid_support_v7_widget_RecyclerView_Handler")]
        public virtual int GetOrientation(RecyclerView p0)
        {
            if (id_getOrientation_Landroid_support_v7_widget_RecyclerView_ == IntPtr.Zero)
            {
                id_getOrientation_Landroid_support_v7_widget_RecyclerView_ =
                    JNIEnv.GetMethodID(class_ref, "getOrientation", GetOrientationSignature);
            }

            var args = new JValue[] { new JValue(p0) };

            // An exact instance gets a plain virtual Java call. A subclass is routed through a
            // nonvirtual call to the base Java method, so it does not loop back into the .NET
            // override.
            if (GetType() == ThresholdType)
                return JNIEnv.CallIntMethod(Handle, id_getOrientation_Landroid_support_v7_widget_RecyclerView_, args);

            // Unlike the virtual path, this method ID is looked up on every call.
            IntPtr methodId = JNIEnv.GetMethodID(ThresholdClass, "getOrientation", GetOrientationSignature);
            return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, methodId, args);
        }
    }
}

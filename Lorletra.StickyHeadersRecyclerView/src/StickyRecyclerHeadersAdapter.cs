/*
 * Defines the adapter contract the sticky-header code depends on: an item count, a header ID per
 * position, and creating and binding header view holders. It also supplies an invoker that lets C#
 * call these members on a Java object implementing the matching Java interface. The invoker checks
 * the handle's type, keeps a global reference to the object's concrete class, and resolves each
 * method ID against that class on first call. Static n_ callbacks run the other way and turn a JNI
 * handle into the C# implementation when Java calls in.
 */
using System;
using Android.Support.V7.Widget;
using Android.Graphics;
using Android.Support.V7.Widget.Helper;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Lorletra.StickyHeadersRecyclerView;

namespace Lorletra.StickyHeadersRecyclerView {
    /// <summary>
    /// Implementers must be Java objects as well (IJavaObject) so they can be passed through JNI,
    /// for example to the HeaderPositionCalculator constructor.
    /// </summary>
    public interface IStickyRecyclerHeadersAdapter : IJavaObject {
        int ItemCount { get; }
        RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent);

        void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder, int position);
        long GetHeaderId(int position);
    }

    /// <summary>
    /// Wraps a Java object that implements the Java interface so it can be used as
    /// IStickyRecyclerHeadersAdapter from C#.
    /// </summary>
    [Register("com/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersAdapter", DoNotGenerateAcw = true)]
    internal class IStickyRecyclerHeadersAdapterInvoker : Java.Lang.Object, IStickyRecyclerHeadersAdapter {
        /// <summary>
        /// Used only in the error message when a handle fails validation.
        /// </summary>
        const string JavaTypeName = "com.lorletra.stickyheadersrecyclerview.StickyRecyclerHeadersAdapter";
        const string OnBindHeaderViewHolderSignature = "(Landroid/support/v7/widget/RecyclerView$ViewHolder;I)V";
        const string OnCreateHeaderViewHolderSignature = "(Landroid/view/ViewGroup;)Landroid/support/v7/widget/RecyclerView$ViewHolder;";

        /// <summary>
        /// Class reference to the interface itself; it is used only for the instance check in
        /// Validate.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass("com/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersAdapter");

        /// <summary>
        /// This is the concrete class of the wrapped object and not the interface; it is held as a
        /// global reference for the life of this invoker.
        /// </summary>
        IntPtr class_ref;

        static Delegate cb_getItemCount;
        /// <summary>
        /// Method IDs are stored per instance because they are resolved against each object's
        /// concrete class, which may differ between invokers.
        /// </summary>
        IntPtr id_getItemCount;
        static Delegate cb_getHeaderId;
        IntPtr id_getHeaderId;
        static Delegate cb_onBindHeaderViewHolder;
        IntPtr id_onBindHeaderViewHolder;
        static Delegate cb_onCreateHeaderViewHolder;
        IntPtr id_onCreateHeaderViewHolder;

        public static IStickyRecyclerHeadersAdapter GetObject(IntPtr handle, JniHandleOwnership transfer) {
            return GetObject<IStickyRecyclerHeadersAdapter>(handle, transfer);
        }

        /// <summary>
        /// Runs before the base constructor takes the handle, so an object of the wrong type fails
        /// at once with an InvalidCastException that names both types.
        /// </summary>
        static IntPtr Validate(IntPtr handle) {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                    JNIEnv.GetClassNameFromInstance(handle), JavaTypeName));
            return handle;
        }

        /// <summary>
        /// Releases the global class reference exactly once; zeroing the field keeps a repeated
        /// Dispose from deleting it again.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// GetObjectClass returns a local reference, which is valid only during the current native
        /// call. It is promoted to a global reference for later calls and the local one is freed at
        /// once.
        /// </summary>
        public IStickyRecyclerHeadersAdapterInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer) {
            IntPtr localClass = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(localClass);
            JNIEnv.DeleteLocalRef(localClass);
        }

        /// <summary>
        /// Method lookups and dispatch use the wrapped object's concrete class.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof(IStickyRecyclerHeadersAdapterInvoker); }
        }

        static Delegate GetGetItemCountHandler() {
            if (cb_getItemCount == null)
                cb_getItemCount = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int>(n_GetItemCount));
            return cb_getItemCount;
        }

        /// <summary>
        /// Runs when Java asks a C# implementation for getItemCount; it finds the C# object behind
        /// the handle and reads its property.
        /// </summary>
        static int n_GetItemCount(IntPtr jnienv, IntPtr native__this) {
            var adapter = GetObject<IStickyRecyclerHeadersAdapter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return adapter.ItemCount;
        }

        public int ItemCount {
            get {
                if (id_getItemCount == IntPtr.Zero)
                    id_getItemCount = JNIEnv.GetMethodID(class_ref, "getItemCount", "()I");
                // The cached method ID is reused; getItemCount takes no arguments and returns a
                // Java int (descriptor ()I).
                return JNIEnv.CallIntMethod(Handle, id_getItemCount);
            }
        }

        static Delegate GetGetHeaderId_IHandler() {
            if (cb_getHeaderId == null)
                cb_getHeaderId = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int, long>(n_GetHeaderId));
            return cb_getHeaderId;
        }

        static long n_GetHeaderId(IntPtr jnienv, IntPtr native__this, int position) {
            var adapter = GetObject<IStickyRecyclerHeadersAdapter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return adapter.GetHeaderId(position);
        }

        public long GetHeaderId(int position) {
            if (id_getHeaderId == IntPtr.Zero)
                id_getHeaderId = JNIEnv.GetMethodID(class_ref, "getHeaderId", "(I)J");
            // The descriptor (I)J takes an int position and returns a Java long, which maps
            // directly to the C# long.
            return JNIEnv.CallLongMethod(Handle, id_getHeaderId, new JValue[] { new JValue(position) });
        }

        static Delegate GetOnBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_IHandler() {
            if (cb_onBindHeaderViewHolder == null)
                cb_onBindHeaderViewHolder = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, int>(n_OnBindHeaderViewHolder));
            return cb_onBindHeaderViewHolder;
        }

        static void n_OnBindHeaderViewHolder(IntPtr jnienv, IntPtr native__this, IntPtr native_holder, int position) {
            var adapter = GetObject<IStickyRecyclerHeadersAdapter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var holder = GetObject<RecyclerView.ViewHolder>(native_holder, JniHandleOwnership.DoNotTransfer);
            adapter.OnBindHeaderViewHolder(holder, position);
        }

        public void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder, int position) {
            if (id_onBindHeaderViewHolder == IntPtr.Zero)
                id_onBindHeaderViewHolder = JNIEnv.GetMethodID(class_ref, "onBindHeaderViewHolder", OnBindHeaderViewHolderSignature);
            // Passes the holder's Java reference and the position; the call returns nothing.
            JNIEnv.CallVoidMethod(Handle, id_onBindHeaderViewHolder, new JValue[] { new JValue(holder), new JValue(position) });
        }

        static Delegate GetOnCreateHeaderViewHolder_Landroid_view_ViewGroup_Handler() {
            if (cb_onCreateHeaderViewHolder == null)
                cb_onCreateHeaderViewHolder = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_OnCreateHeaderViewHolder));
            return cb_onCreateHeaderViewHolder;
        }

        static IntPtr n_OnCreateHeaderViewHolder(IntPtr jnienv, IntPtr native__this, IntPtr native_parent) {
            var adapter = GetObject<IStickyRecyclerHeadersAdapter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var parent = GetObject<ViewGroup>(native_parent, JniHandleOwnership.DoNotTransfer);
            // The returned holder goes back to Java as a new local reference that Java then owns.
            return JNIEnv.ToLocalJniHandle(adapter.OnCreateHeaderViewHolder(parent));
        }

        public RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent) {
            if (id_onCreateHeaderViewHolder == IntPtr.Zero)
                id_onCreateHeaderViewHolder = JNIEnv.GetMethodID(class_ref, "onCreateHeaderViewHolder", OnCreateHeaderViewHolderSignature);
            IntPtr result = JNIEnv.CallObjectMethod(Handle, id_onCreateHeaderViewHolder, new JValue[] { new JValue(parent) });
            // The Java method's local reference result passes to the C# ViewHolder wrapper, which
            // takes ownership of it.
            return GetObject<RecyclerView.ViewHolder>(result, JniHandleOwnership.TransferLocalRef);
        }
    }
}

/*
 * Wraps a Java object that implements StickyRecyclerHeadersAdapter so managed code can call it.
 * Each call resolves its Java method id on first use and invokes it through JNI. The static
 * Get…Handler methods build, once each, delegates that let Java call back into a managed
 * implementation, using Self to find the managed object behind the handle.
 */
using System;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;

namespace Lorletra.StickyHeadersRecyclerView
{
	/// <summary>
	/// Managed view of a Java object that implements StickyRecyclerHeadersAdapter, named by the Register attributes of
	/// IStickyRecyclerHeadersAdapter.
	/// </summary>
	[Register("com/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersAdapter", DoNotGenerateAcw = true)]
	internal class IStickyRecyclerHeadersAdapterInvoker : Java.Lang.Object, IStickyRecyclerHeadersAdapter
	{
		/// <summary>
		/// Resolved once per type and used only by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass("com/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersAdapter");
		static Delegate cb_getItemCount, cb_getHeaderId, cb_onBindHeaderViewHolder, cb_onCreateHeaderViewHolder;
		/// <summary>
		/// class_ref is a per-instance global reference that Dispose releases; the method ids start
		/// at zero and are filled in by Method.
		/// </summary>
		IntPtr class_ref, id_getItemCount, id_getHeaderId, id_onBindHeaderViewHolder, id_onCreateHeaderViewHolder;

		public IStickyRecyclerHeadersAdapterInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
		{
			// The object's own class is used, so method ids resolve on the implementing class; the
			// local reference is freed once a global one is held.
			IntPtr localClass = JNIEnv.GetObjectClass(Handle);
			class_ref = JNIEnv.NewGlobalRef(localClass);
			JNIEnv.DeleteLocalRef(localClass);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle of the wrong type throws before any
		/// wrapper is built.
		/// </summary>
		static IntPtr Validate(IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
				throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance(handle), "com.lorletra.stickyheadersrecyclerview.StickyRecyclerHeadersAdapter"));
			return handle;
		}

		/// <summary>
		/// Releases the global class reference once and zeroes it, so a second Dispose does not
		/// free it again.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef(class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose(disposing);
		}

		protected override IntPtr ThresholdClass => class_ref;

		protected override Type ThresholdType => typeof(IStickyRecyclerHeadersAdapterInvoker);

		static IStickyRecyclerHeadersAdapter Self(IntPtr jnienv, IntPtr native__this) => GetObject<IStickyRecyclerHeadersAdapter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);

		/// <summary>
		/// The delegate is created on the first request and cached in its static field; later
		/// requests return the same one.
		/// </summary>
		static Delegate GetGetItemCountHandler() => cb_getItemCount ??= JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int>((env, self) => Self(env, self).ItemCount));

		static Delegate GetGetHeaderId_IHandler() => cb_getHeaderId ??= JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int, long>((env, self, p0) => Self(env, self).GetHeaderId(p0)));

		static Delegate GetOnBindHeaderViewHolder_Landroid_support_v7_widget_RecyclerView_ViewHolder_IHandler() =>
			cb_onBindHeaderViewHolder ??= JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, int>((env, self, p0, p1) =>
				Self(env, self).OnBindHeaderViewHolder(GetObject<RecyclerView.ViewHolder>(p0, JniHandleOwnership.DoNotTransfer), p1)));

		/// <summary>
		/// The view holder goes back to Java as a local JNI handle.
		/// </summary>
		static Delegate GetOnCreateHeaderViewHolder_Landroid_view_ViewGroup_Handler() =>
			cb_onCreateHeaderViewHolder ??= JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>((env, self, p0) =>
				JNIEnv.ToLocalJniHandle(Self(env, self).OnCreateHeaderViewHolder(GetObject<ViewGroup>(p0, JniHandleOwnership.DoNotTransfer)))));

		/// <summary>
		/// Looks up the id only while it is still zero and stores it through ref, so each method is
		/// resolved once per instance.
		/// </summary>
		IntPtr Method(ref IntPtr id, string name, string signature)
		{
			if (id == IntPtr.Zero)
				id = JNIEnv.GetMethodID(class_ref, name, signature);
			return id;
		}

		public int ItemCount => JNIEnv.CallIntMethod(Handle, Method(ref id_getItemCount, "getItemCount", "()I"));

		public long GetHeaderId(int p0) => JNIEnv.CallLongMethod(Handle, Method(ref id_getHeaderId, "getHeaderId", "(I)J"), new JValue(p0));

		public void OnBindHeaderViewHolder(RecyclerView.ViewHolder p0, int p1) =>
			JNIEnv.CallVoidMethod(Handle, Method(ref id_onBindHeaderViewHolder, "onBindHeaderViewHolder", "(Landroid/support/v7/widget/RecyclerView$ViewHolder;I)V"), new JValue(p0), new JValue(p1));

		/// <summary>
		/// TransferLocalRef hands the local reference from the call to the returned wrapper.
		/// </summary>
		public RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup p0) =>
			GetObject<RecyclerView.ViewHolder>(JNIEnv.CallObjectMethod(Handle, Method(ref id_onCreateHeaderViewHolder, "onCreateHeaderViewHolder", "(Landroid/view/ViewGroup;)Landroid/support/v7/widget/RecyclerView$ViewHolder;"), new JValue(p0)), JniHandleOwnership.TransferLocalRef);
	}
}

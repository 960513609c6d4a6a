/*
 * Gives C# code a Java header renderer that is built from an orientation provider and draws a
 * header view onto a canvas through JNI. The constructor creates the Java peer. DrawHeader caches
 * its method ID and passes the recycler view, canvas, header view and offset rectangle to Java.
 * n_DrawHeader lets Java call back into a C# override, and subclasses reach the Java base method
 * without re-entering their own override.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Lorletra.StickyHeadersRecyclerView;
using Lorletra.StickyHeadersRecyclerView.Util;
using Java.Lang;

namespace Lorletra.StickyHeadersRecyclerView.Rendering
{
	/// <summary>
	/// Maps the type to the existing Java class; no extra Java wrapper class is emitted for it.
	/// </summary>
	[Register("com/lorletra/stickyheadersrecyclerview/rendering/HeaderRenderer", DoNotGenerateAcw = true)]
	public class HeaderRenderer : Java.Lang.Object
	{
		const string ConstructorSignature = "(Lcom/lorletra/stickyheadersrecyclerview/util/OrientationProvider;)V";
		const string DrawHeaderSignature = "(Landroid/support/v7/widget/RecyclerView;Landroid/graphics/Canvas;Landroid/view/View;Landroid/graphics/Rect;)V";

		/// <summary>
		/// The class reference, constructor ID, method ID and callback delegate are process-wide
		/// caches, filled lazily on first use.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		static Delegate cb_drawHeader;
		static IntPtr id_drawHeader;

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass("com/lorletra/stickyheadersrecyclerview/rendering/HeaderRenderer", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override System.Type ThresholdType {
			get { return typeof(HeaderRenderer); }
		}

		/// <summary>
		/// Wraps a Java renderer that already exists; transfer sets ownership of the passed
		/// reference.
		/// </summary>
		protected HeaderRenderer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
		}

		[Register(".ctor", ConstructorSignature, "")]
		public HeaderRenderer(IOrientationProvider orientationProvider) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			// If a Java peer is already attached, the constructor stops here so that a second peer
			// is never created.
			if (Handle != IntPtr.Zero)
				return;

			JValue[] args = { new JValue(orientationProvider) };

			// A C# subclass gets a Java instance of its own Java class so that overrides of
			// drawHeader can be called from Java.
			if (GetType() != typeof(HeaderRenderer)) {
				SetHandle(JNIEnv.StartCreateInstance(GetType(), ConstructorSignature, args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, ConstructorSignature, args);
				return;
			}

			// For the exact type, the constructor ID is looked up once and reused for every later
			// construction.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", ConstructorSignature);
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, args);
		}

		/// <summary>
		/// Named in the Register connector of DrawHeader; it creates the marshalling delegate once
		/// and returns that same delegate afterwards.
		/// </summary>
		static Delegate GetDrawHeader_Landroid_support_v7_widget_RecyclerView_Landroid_graphics_Canvas_Landroid_view_View_Landroid_graphics_Rect_Handler() {
			if (cb_drawHeader == null)
				cb_drawHeader = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>(n_DrawHeader));
			return cb_drawHeader;
		}

		/// <summary>
		/// Converts each handle back into its C# object without taking ownership, since Java still
		/// owns these references, and then calls the virtual DrawHeader.
		/// </summary>
		static void n_DrawHeader(IntPtr jnienv, IntPtr native__this, IntPtr native_recyclerView, IntPtr native_canvas, IntPtr native_header, IntPtr native_offset) {
			var renderer = GetObject<HeaderRenderer>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var recyclerView = GetObject<RecyclerView>(native_recyclerView, JniHandleOwnership.DoNotTransfer);
			var canvas = GetObject<Canvas>(native_canvas, JniHandleOwnership.DoNotTransfer);
			var header = GetObject<View>(native_header, JniHandleOwnership.DoNotTransfer);
			var offset = GetObject<Rect>(native_offset, JniHandleOwnership.DoNotTransfer);
			renderer.DrawHeader(recyclerView, canvas, header, offset);
		}

		[Register("drawHeader", DrawHeaderSignature, "GetDrawHeader_Landroid_support_v7_widget_RecyclerView_Landroid_graphics_Canvas_Landroid_view_View_Landroid_graphics_Rect_Handler")]
		public virtual void DrawHeader(RecyclerView recyclerView, Canvas canvas, View header, Rect offset) {
			if (id_drawHeader == IntPtr.Zero)
				id_drawHeader = JNIEnv.GetMethodID(class_ref, "drawHeader", DrawHeaderSignature);

			JValue[] args = {
				new JValue(recyclerView),
				new JValue(canvas),
				new JValue(header),
				new JValue(offset)
			};

			// A virtual call is used only when the runtime type is exactly this wrapper. For
			// subclasses, a non-virtual call to the Java method keeps a base call inside an
			// override from recursing back into it.
			if (GetType() == ThresholdType) {
				JNIEnv.CallVoidMethod(Handle, id_drawHeader, args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "drawHeader", DrawHeaderSignature), args);
		}
	}
}

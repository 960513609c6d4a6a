/*
 * Gives C# code a Java header-position calculator and forwards each call through JNI to the Java
 * object behind Handle. The constructor builds that Java object from an adapter, a header
 * provider, an orientation provider and a dimension calculator. GetHeaderBounds and HasNewHeader
 * each look up their Java method ID on first use, cache it, and then invoke it. When the object is
 * a C# subclass, calls go non-virtually to the Java base method. The static n_ callbacks let Java
 * reach C# overrides by turning the JNI handle back into its C# peer.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Java.Lang;
using Lorletra.StickyHeadersRecyclerView;
using Lorletra.StickyHeadersRecyclerView.Calculation;
using Lorletra.StickyHeadersRecyclerView.Caching;
using Lorletra.StickyHeadersRecyclerView.Util;

namespace Lorletra.StickyHeadersRecyclerView
{
	/// <summary>
	/// Binds this type to the named Java class; DoNotGenerateAcw stops the build from emitting a
	/// separate Java wrapper class for it, so the existing Java class is used directly.
	/// </summary>
	[Register("com/lorletra/stickyheadersrecyclerview/HeaderPositionCalculator", DoNotGenerateAcw = true)]
	public class HeaderPositionCalculator : Java.Lang.Object
	{
		/// <summary>
		/// JNI descriptors must match the Java signatures exactly, or GetMethodID fails at runtime;
		/// the trailing V, Z and Landroid/graphics/Rect; are the void, boolean and Rect return
		/// types.
		/// </summary>
		const string ConstructorSignature = "(Lcom/lorletra/stickyheadersrecyclerview/StickyRecyclerHeadersAdapter;Lcom/lorletra/stickyheadersrecyclerview/caching/HeaderProvider;Lcom/lorletra/stickyheadersrecyclerview/util/OrientationProvider;Lcom/lorletra/stickyheadersrecyclerview/calculation/DimensionCalculator;)V";
		const string GetHeaderBoundsSignature = "(Landroid/support/v7/widget/RecyclerView;Landroid/view/View;Landroid/view/View;Z)Landroid/graphics/Rect;";
		const string HasNewHeaderSignature = "(I)Z";

		/// <summary>
		/// Filled by class_ref on first access and reused after that, so the class lookup happens
		/// once per process.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// All IDs and delegates start empty and are set lazily on first use; they are static
		/// because every instance shares one Java class.
		/// </summary>
		static IntPtr id_ctor;
		static Delegate cb_getHeaderBounds;
		static IntPtr id_getHeaderBounds;
		static Delegate cb_hasNewHeader;
		static IntPtr id_hasNewHeader;

		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass("com/lorletra/stickyheadersrecyclerview/HeaderPositionCalculator", ref java_class_handle); }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where this wrapper ends and C# subclasses begin;
		/// the methods compare against them to choose virtual or non-virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override System.Type ThresholdType {
			get { return typeof(HeaderPositionCalculator); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java instance that already exists; transfer says whether
		/// this object takes over the passed reference.
		/// </summary>
		protected HeaderPositionCalculator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register(".ctor", ConstructorSignature, "")]
		public HeaderPositionCalculator(IStickyRecyclerHeadersAdapter adapter, IHeaderProvider headerProvider, IOrientationProvider orientationProvider, DimensionCalculator dimensionCalculator)
			: base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already attached, so creating a second one
			// would leave the first unused.
			if (Handle != IntPtr.Zero)
				return;

			JValue[] args = {
				new JValue(adapter),
				new JValue(headerProvider),
				new JValue(orientationProvider),
				new JValue(dimensionCalculator)
			};

			// A C# subclass needs a Java instance of its own Java class so that Java can reach its
			// overrides, so the instance is created from GetType() rather than from the fixed
			// class.
			if (GetType() != typeof(HeaderPositionCalculator)) {
				SetHandle(JNIEnv.StartCreateInstance(GetType(), ConstructorSignature, args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, ConstructorSignature, args);
				return;
			}

			// For the exact type, the known class is constructed with the cached constructor ID;
			// the split into Start and Finish sets the handle before the Java constructor body
			// runs.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", ConstructorSignature);
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor, args);
		}

		/// <summary>
		/// This method is named in the Register connector of GetHeaderBounds, and it hands back one
		/// shared delegate each time it is called.
		/// </summary>
		static Delegate GetGetHeaderBounds_Landroid_support_v7_widget_RecyclerView_Landroid_view_View_Landroid_view_View_ZHandler()
		{
			if (cb_getHeaderBounds == null)
				cb_getHeaderBounds = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool, IntPtr>(n_GetHeaderBounds));
			return cb_getHeaderBounds;
		}

		/// <summary>
		/// Runs when Java calls getHeaderBounds: each raw handle becomes its C# object without
		/// taking ownership, the virtual method runs, and the resulting Rect goes back to Java as a
		/// new local reference.
		/// </summary>
		static IntPtr n_GetHeaderBounds(IntPtr jnienv, IntPtr native__this, IntPtr native_recyclerView, IntPtr native_header, IntPtr native_firstView, bool firstHeader)
		{
			var calculator = GetObject<HeaderPositionCalculator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var recyclerView = GetObject<RecyclerView>(native_recyclerView, JniHandleOwnership.DoNotTransfer);
			var header = GetObject<View>(native_header, JniHandleOwnership.DoNotTransfer);
			var firstView = GetObject<View>(native_firstView, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(calculator.GetHeaderBounds(recyclerView, header, firstView, firstHeader));
		}

		[Register("getHeaderBounds", GetHeaderBoundsSignature, "GetGetHeaderBounds_Landroid_support_v7_widget_RecyclerView_Landroid_view_View_Landroid_view_View_ZHandler")]
		public virtual Rect GetHeaderBounds(RecyclerView recyclerView, View header, View firstView, bool firstHeader)
		{
			if (id_getHeaderBounds == IntPtr.Zero)
				id_getHeaderBounds = JNIEnv.GetMethodID(class_ref, "getHeaderBounds", GetHeaderBoundsSignature);

			JValue[] args = {
				new JValue(recyclerView),
				new JValue(header),
				new JValue(firstView),
				new JValue(firstHeader)
			};

			IntPtr result;
			// For the exact wrapper type, a plain virtual call is correct. For a subclass that
			// overrides this method and calls base, a virtual JNI call would land back in that
			// override and loop, so the Java implementation on ThresholdClass is called
			// non-virtually.
			if (GetType() == ThresholdType)
				result = JNIEnv.CallObjectMethod(Handle, id_getHeaderBounds, args);
			else
				result = JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getHeaderBounds", GetHeaderBoundsSignature), args);
			// TransferLocalRef hands the returned local reference to the C# Rect, which then owns
			// it.
			return GetObject<Rect>(result, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetHasNewHeader_IHandler()
		{
			if (cb_hasNewHeader == null)
				cb_hasNewHeader = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int, bool>(n_HasNewHeader));
			return cb_hasNewHeader;
		}

		/// <summary>
		/// Java-side entry point for hasNewHeader, routed to the C# override through the virtual
		/// call.
		/// </summary>
		static bool n_HasNewHeader(IntPtr jnienv, IntPtr native__this, int position)
		{
			var calculator = GetObject<HeaderPositionCalculator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return calculator.HasNewHeader(position);
		}

		[Register("hasNewHeader", HasNewHeaderSignature, "GetHasNewHeader_IHandler")]
		public virtual bool HasNewHeader(int position)
		{
			if (id_hasNewHeader == IntPtr.Zero)
				id_hasNewHeader = JNIEnv.GetMethodID(class_ref, "hasNewHeader", HasNewHeaderSignature);

			JValue[] args = { new JValue(position) };

			// Same dispatch rule as GetHeaderBounds: virtual for the exact type, non-virtual for
			// subclasses to avoid re-entering an override.
			if (GetType() == ThresholdType)
				return JNIEnv.CallBooleanMethod(Handle, id_hasNewHeader, args);
			return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "hasNewHeader", HasNewHeaderSignature), args);
		}
	}
}

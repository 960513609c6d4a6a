/*
 * Managed peer of the Java DimensionCalculator. It finds the Java class and its no-argument
 * constructor once, then creates the matching Java instance when constructed from .NET.
 */
using System;
using Android.Runtime;

namespace Lorletra.StickyHeadersRecyclerView.Calculation
{
	/// <summary>
	/// Works out the margins and padding around a header view; passed to HeaderPositionCalculator.
	/// </summary>
	[Register("com/lorletra/stickyheadersrecyclerview/calculation/DimensionCalculator", DoNotGenerateAcw = true)]
	public class DimensionCalculator : Java.Lang.Object
	{
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;

		/// <summary>
		/// Looks up the class the first time and keeps it in java_class_handle for later calls.
		/// </summary>
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass("com/lorletra/stickyheadersrecyclerview/calculation/DimensionCalculator", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof(DimensionCalculator); }
		}

		protected DimensionCalculator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register(".ctor", "()V", "")]
		public DimensionCalculator() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java object is already attached, so none is created.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass gets a Java instance of its own registered type rather than of
			// the base class.
			if (GetType() != typeof(DimensionCalculator)) {
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "()V");
				return;
			}

			// The constructor id is looked up once and reused by every later instance.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
		}
	}
}

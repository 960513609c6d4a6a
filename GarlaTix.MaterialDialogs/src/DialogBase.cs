using System;
using Android.Content;
using Android.Runtime;

namespace GarlaTix.MaterialDialogs
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='DialogBase']"
	[Register ("com/garlatix/materialdialogs/DialogBase", DoNotGenerateAcw=true)]
	public class DialogBase : global::Android.App.Dialog
	{
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The Java class is looked up on first use and kept in java_class_handle; later
				// reads reuse that handle.
				return JNIEnv.FindClass ("com/garlatix/materialdialogs/DialogBase", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DialogBase); }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java object that already exists; transfer says who owns
		/// the reference.
		/// </summary>
		protected DialogBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='DialogBase']/constructor[@name='DialogBase' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;I)V", "")]
		protected DialogBase (Context context, int theme) : base (context, theme) {}
	}
}

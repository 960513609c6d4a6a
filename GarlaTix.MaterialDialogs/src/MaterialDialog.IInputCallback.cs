using Android.Runtime;
using Java.Lang;

namespace GarlaTix.MaterialDialogs
{
	public partial class MaterialDialog
	{
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.garlatix.materialdialogs']/interface[@name='MaterialDialog.InputCallback']"
		[Register ("com/garlatix/materialdialogs/MaterialDialog$InputCallback", "", "GarlaTix.MaterialDialogs.MaterialDialog/IInputCallbackInvoker")]
		public partial interface IInputCallback : IJavaObject
		{
			/// <summary>
			/// Register ties this method to Java's onInput; the handler named before the colon is
			/// found on IInputCallbackInvoker in this assembly.
			/// </summary>
			[Register ("onInput", "(Lcom/garlatix/materialdialogs/MaterialDialog;Ljava/lang/CharSequence;)V", "GetOnInput_Lcom_garlatix_materialdialogs_MaterialDialog_Ljava_lang_CharSequence_Handler:GarlaTix.MaterialDialogs.MaterialDialog/IInputCallbackInvoker, GarlaTix.MaterialDialogs")]
			void OnInput (global::GarlaTix.MaterialDialogs.MaterialDialog p0, ICharSequence p1);
		}
	}
}

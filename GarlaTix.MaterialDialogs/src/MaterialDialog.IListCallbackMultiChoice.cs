using Android.Runtime;
using Java.Lang;

namespace GarlaTix.MaterialDialogs
{
	public partial class MaterialDialog
	{
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.garlatix.materialdialogs']/interface[@name='MaterialDialog.ListCallbackMultiChoice']"
		[Register ("com/garlatix/materialdialogs/MaterialDialog$ListCallbackMultiChoice", "", "GarlaTix.MaterialDialogs.MaterialDialog/IListCallbackMultiChoiceInvoker")]
		public partial interface IListCallbackMultiChoice : IJavaObject
		{
			/// <summary>
			/// Takes arrays of boxed Integer and of CharSequence, in the signature's order; the
			/// trailing Z becomes the bool returned to Java.
			/// </summary>
			[Register ("onSelection", "(Lcom/garlatix/materialdialogs/MaterialDialog;[Ljava/lang/Integer;[Ljava/lang/CharSequence;)Z", "GetOnSelection_Lcom_garlatix_materialdialogs_MaterialDialog_arrayLjava_lang_Integer_arrayLjava_lang_CharSequence_Handler:GarlaTix.MaterialDialogs.MaterialDialog/IListCallbackMultiChoiceInvoker, GarlaTix.MaterialDialogs")]
			bool OnSelection (global::GarlaTix.MaterialDialogs.MaterialDialog p0, Integer[] p1, ICharSequence[] p2);
		}
	}
}

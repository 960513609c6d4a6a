using Android.Runtime;
using Java.Lang;

namespace GarlaTix.MaterialDialogs
{
	public partial class MaterialDialog
	{
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.garlatix.materialdialogs']/interface[@name='MaterialDialog.ListCallback']"
		[Register ("com/garlatix/materialdialogs/MaterialDialog$ListCallback", "", "GarlaTix.MaterialDialogs.MaterialDialog/IListCallbackInvoker")]
		public partial interface IListCallback : IJavaObject
		{
			/// <summary>
			/// p1, p2 and p3 follow the JNI signature's View, int and CharSequence; the trailing V
			/// means Java expects no answer.
			/// </summary>
			[Register ("onSelection", "(Lcom/garlatix/materialdialogs/MaterialDialog;Landroid/view/View;ILjava/lang/CharSequence;)V", "GetOnSelection_Lcom_garlatix_materialdialogs_MaterialDialog_Landroid_view_View_ILjava_lang_CharSequence_Handler:GarlaTix.MaterialDialogs.MaterialDialog/IListCallbackInvoker, GarlaTix.MaterialDialogs")]
			void OnSelection (global::GarlaTix.MaterialDialogs.MaterialDialog p0, global::Android.Views.View p1, int p2, ICharSequence p3);
		}
	}
}

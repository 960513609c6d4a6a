using System;
using Android.Runtime;

namespace GarlaTix.MaterialDialogs
{
	public partial class MaterialDialog
	{
		public abstract partial class ButtonCallback
		{
			/// <summary>
			/// One JNI signature for all three buttons: takes a MaterialDialog and returns void.
			/// </summary>
			const string SelectionSignature = "(Lcom/garlatix/materialdialogs/MaterialDialog;)V";

			// Java's onPositive/onNegative/onNeutral do nothing; a subclass overrides the ones it needs.
			unsafe void Call (ref IntPtr id, string name, MaterialDialog p0)
			{
				// The method ID is looked up once and kept in the field the caller passes by ref.
				if (id == IntPtr.Zero)
					id = JNIEnv.GetMethodID (class_ref, name, SelectionSignature);
				// The one-argument array lives on the stack only for this call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// A managed subclass must call Java's method nonvirtually, because a virtual call
				// would dispatch back into its own override and never reach Java.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, name, SelectionSignature), __args);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.ButtonCallback']/method[@name='onPositive' and count(parameter)=1 and parameter[1][@type='com.garlatix.materialdialogs.MaterialDialog']]"
			[Register ("onPositive", "(Lcom/garlatix/materialdialogs/MaterialDialog;)V", "GetOnPositive_Lcom_garlatix_materialdialogs_MaterialDialog_Handler")]
			public virtual void OnPositive (MaterialDialog p0) => Call (ref id_onPositive_Lcom_garlatix_materialdialogs_MaterialDialog_, "onPositive", p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.ButtonCallback']/method[@name='onNegative' and count(parameter)=1 and parameter[1][@type='com.garlatix.materialdialogs.MaterialDialog']]"
			[Register ("onNegative", "(Lcom/garlatix/materialdialogs/MaterialDialog;)V", "GetOnNegative_Lcom_garlatix_materialdialogs_MaterialDialog_Handler")]
			public virtual void OnNegative (MaterialDialog p0) => Call (ref id_onNegative_Lcom_garlatix_materialdialogs_MaterialDialog_, "onNegative", p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garlatix.materialdialogs']/class[@name='MaterialDialog.ButtonCallback']/method[@name='onNeutral' and count(parameter)=1 and parameter[1][@type='com.garlatix.materialdialogs.MaterialDialog']]"
			[Register ("onNeutral", "(Lcom/garlatix/materialdialogs/MaterialDialog;)V", "GetOnNeutral_Lcom_garlatix_materialdialogs_MaterialDialog_Handler")]
			public virtual void OnNeutral (MaterialDialog p0) => Call (ref id_onNeutral_Lcom_garlatix_materialdialogs_MaterialDialog_, "onNeutral", p0);
		}
	}
}

using System;
using Android.Runtime;
using Java.Lang;

namespace GarlaTix.MaterialDialogs
{
	public partial class MaterialDialog
	{
		// Carries a managed delegate as a ListCallbackSingleChoice, for Builder.ItemsCallbackSingleChoice (int, Func<...>).
		[Register ("mono/com/garlatix/materialdialogs/MaterialDialog_ListCallbackSingleChoiceImplementor")]
		internal sealed class IListCallbackSingleChoiceImplementor : global::Java.Lang.Object, IListCallbackSingleChoice
		{
			readonly Func<MaterialDialog, global::Android.Views.View, int, ICharSequence, bool> handler;

			/// <summary>
			/// The Java peer is created before the handler is stored; a null handler is accepted
			/// here and only fails on the first selection.
			/// </summary>
			public IListCallbackSingleChoiceImplementor (Func<MaterialDialog, global::Android.Views.View, int, ICharSequence, bool> handler)
				: base (JNIEnv.StartCreateInstance ("mono/com/garlatix/materialdialogs/MaterialDialog_ListCallbackSingleChoiceImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
			{
				JNIEnv.FinishCreateInstance (Handle, "()V");
				this.handler = handler;
			}

			public bool OnSelection (MaterialDialog p0, global::Android.Views.View p1, int p2, ICharSequence p3)
			{
				// Whatever the delegate returns goes back to Java as the callback's result.
				return handler (p0, p1, p2, p3);
			}
		}
	}
}

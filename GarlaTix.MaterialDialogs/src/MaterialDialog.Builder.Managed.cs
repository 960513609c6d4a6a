using System;
using Android.Runtime;
using Java.Lang;

namespace GarlaTix.MaterialDialogs
{
	public partial class MaterialDialog
	{
		public partial class Builder
		{
			// Java's build() is new MaterialDialog(this) and show() is build() then show(); without the Java library
			// they are given these bodies. The other Builder calls keep their arguments on the Java object.
			static Builder ()
			{
				JNIEnv.RegisterNatives ("com/garlatix/materialdialogs/MaterialDialog$Builder", "build", (self, args) => new MaterialDialog (GetObject<Builder> (self, JniHandleOwnership.DoNotTransfer)));
				JNIEnv.RegisterNatives ("com/garlatix/materialdialogs/MaterialDialog$Builder", "show", (self, args) => {
					var dialog = new MaterialDialog (GetObject<Builder> (self, JniHandleOwnership.DoNotTransfer));
					dialog.Show ();
					return dialog;
				});
			}

			public MaterialDialog.Builder ItemsCallbackSingleChoice (int p0, Func<MaterialDialog, global::Android.Views.View, int, ICharSequence, bool> p1)
			{
				return ItemsCallbackSingleChoice (p0, new IListCallbackSingleChoiceImplementor (p1));
			}
		}
	}
}

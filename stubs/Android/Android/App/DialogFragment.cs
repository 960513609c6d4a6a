// Stands in for Android.App.DialogFragment (Mono.Android), the framework dialog fragment (the date/time picker binding builds on
// it): Show adds it to the activity's fragment manager and shows the dialog OnCreateDialog makes.
using System;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public class DialogFragment : Fragment
    {
        public DialogFragment()
        {
        }

        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Dialog Dialog { get; private set; }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public void Show(FragmentManager manager, string tag)
        {
            manager.Add(this, tag);
            Dialog = OnCreateDialog(null);
            Dialog.DismissEvent += (s, e) => manager.Remove(this);
            Dialog.Show();
        }

        public void Dismiss() => Dialog?.Dismiss();

        public void DismissAllowingStateLoss() => Dismiss();
    }
}

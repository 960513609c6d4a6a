// Stands in for AndroidX.Fragment.App.DialogFragment (Xamarin.AndroidX.Fragment): a fragment shown in its own
// dialog; Show adds it to the manager, which makes the dialog (OnCreateDialog, then the view from OnCreateView) and
// shows it; Dismiss takes it away again.
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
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

        public bool Cancelable { get; set; } = true;

        public bool ShowsDialog { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        internal void CreateDialog(ViewGroup container)
        {
            Dialog = OnCreateDialog(null);
            Dialog.SetCancelable(Cancelable);
            View = OnCreateView(Activity.LayoutInflater, container, null);
            if (View != null)
            {
                Dialog.SetContentView(View);
                OnViewCreated(View, null);
            }
            Dialog.DismissEvent += (s, e) => FragmentManager?.Remove(this);
            Dialog.Show();
        }

        public virtual void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();

        public virtual void Dismiss()
        {
            var dialog = Dialog;
            FragmentManager?.Remove(this);
            dialog?.Dismiss();
        }

        public virtual void DismissAllowingStateLoss() => Dismiss();

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            Dialog?.Dismiss();
        }
    }
}

// Stands in for AndroidX.Fragment.App.FragmentActivity (Xamarin.AndroidX.Fragment): an activity with a fragment
// manager; its options menu takes in the items of its fragments (created after the activity's, then prepared), and an
// item the activity does not handle goes to them.
using System;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        FragmentManager _supportFragmentManager;

        public FragmentActivity()
        {
        }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentManager SupportFragmentManager => _supportFragmentManager ??= new FragmentManager(this);

        public override bool OnCreatePanelMenu(int featureId, IMenu menu) => base.OnCreatePanelMenu(featureId, menu) | SupportFragmentManager.CreateOptionsMenu(menu, MenuInflater);

        public override bool OnPreparePanel(int featureId, View view, IMenu menu) => base.OnPreparePanel(featureId, view, menu) | SupportFragmentManager.PrepareOptionsMenu(menu);

        public override bool OnMenuItemSelected(int featureId, IMenuItem item) => base.OnMenuItemSelected(featureId, item) || SupportFragmentManager.OptionsItemSelected(item);
    }
}

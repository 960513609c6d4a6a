// Stands in for AndroidX.Fragment.App.FragmentActivity (Xamarin.AndroidX.Fragment): an activity with a fragment
// manager; its options menu takes in the items of its fragments.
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

        public override void InvalidateOptionsMenu()
        {
            base.InvalidateOptionsMenu();
            SupportFragmentManager.CreateOptionsMenu(Menu, MenuInflater);
        }

        public override bool OnOptionsItemSelected(IMenuItem item) => SupportFragmentManager.OptionsItemSelected(item);
    }
}

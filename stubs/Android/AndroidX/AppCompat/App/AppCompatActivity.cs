// Stands in for AndroidX.AppCompat.App.AppCompatActivity (Xamarin.AndroidX.AppCompat): a fragment activity with a
// support action bar, which is the toolbar given to SetSupportActionBar (or one of its own); that toolbar's menu is then
// the options menu.
using System;
using Android.Runtime;
using AndroidX.Fragment.App;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : FragmentActivity
    {
        ActionBar _supportActionBar;
        Widget.Toolbar _toolbar;

        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ActionBar SupportActionBar => _supportActionBar ??= new ActionBar(this, null);

        public void SetSupportActionBar(Widget.Toolbar toolbar)
        {
            _supportActionBar = new ActionBar(this, toolbar);
            _toolbar = toolbar;
        }

        internal override Android.Views.Menu OptionsMenu => (Android.Views.Menu)_toolbar?.Menu ?? base.OptionsMenu;
    }
}

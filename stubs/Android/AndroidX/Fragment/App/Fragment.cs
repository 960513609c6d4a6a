// Stands in for AndroidX.Fragment.App.Fragment (Xamarin.AndroidX.Fragment). Its FragmentManager runs the lifecycle
// (attach, create, create view, resume ... detach) when a transaction is committed.
using System;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class Fragment : Java.Lang.Object
    {
        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentActivity Activity { get; internal set; }

        public Context Context => Activity;

        /// <summary>
        /// With no activity set, this falls back to Resources.App in this stub, whereas the real
        /// Fragment throws IllegalStateException when it is not attached to a context.
        /// </summary>
        public Resources Resources => Context?.Resources ?? Resources.App;

        public View View { get; internal set; }

        public Bundle Arguments { get; set; }

        public string Tag { get; internal set; }

        public int Id { get; internal set; }

        public bool IsAdded => Activity != null;

        public bool IsResumed { get; internal set; }

        public bool IsVisible => IsAdded && View != null && View.Visibility == ViewStates.Visible;

        public bool HasOptionsMenu { get; set; }

        public bool RetainInstance { get; set; }

        public FragmentManager FragmentManager { get; internal set; }

        public Fragment ParentFragment { get; internal set; }

        public string GetString(int resId) => Resources.GetString(resId);

        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public void SetHasOptionsMenu(bool hasMenu) => HasOptionsMenu = hasMenu;

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public virtual void OnPrepareOptionsMenu(IMenu menu)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        /// <summary>
        /// With no activity this throws a NullReferenceException here, while the real Fragment
        /// throws IllegalStateException because it is not attached to an activity.
        /// </summary>
        public void StartActivity(Intent intent) => Activity.StartActivity(intent);

        public void StartActivityForResult(Intent intent, int requestCode) => Activity.StartActivityForResult(intent, requestCode);
    }
}

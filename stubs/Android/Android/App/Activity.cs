// Stands in for Android.App.Activity (Mono.Android). The host drives the lifecycle through the Perform* calls, as
// Android would; the activity keeps its content in its Window, and its menu, result and finishing state. Its OnCreate,
// OnResume and OnDestroy tell the application's activity lifecycle callbacks. A destroyed activity's dialogs go with
// its windows.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Activity : ContextThemeWrapper
    {
        Window _window;
        FragmentManager _fragmentManager;

        public Activity()
        {
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Intent Intent { get; set; } = new Intent();

        /// <summary>
        /// Returns the Application created last, or a new plain one if none exists, so it need not
        /// be the application that started this activity, as it is on Android.
        /// </summary>
        public Application Application => (Application)Application.Context;

        public Window Window => _window ??= new Window(this);

        public FragmentManager FragmentManager => _fragmentManager ??= new FragmentManager(this);

        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public virtual MenuInflater MenuInflater => new MenuInflater(this);

        public View CurrentFocus { get; internal set; }

        public string Title { get; set; }

        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        public IWindowManager WindowManager { get; } = new WindowManagerImpl();

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed { get; private set; }

        public Result ResultCode { get; private set; } = Result.Canceled;

        public Intent ResultData { get; private set; }

        public IMenu Menu { get; private set; }

        // lifecycle, called by the host

        public void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
            OnPostCreate(savedInstanceState);
        }

        public void PerformStart() => OnStart();

        public void PerformRestart() => OnRestart();

        public void PerformResume()
        {
            OnResume();
            InvalidateOptionsMenu();
        }

        public void PerformPause() => OnPause();

        public void PerformStop() => OnStop();

        public void PerformDestroy()
        {
            OnDestroy();
            IsDestroyed = true;
            Dialog.Shown.RemoveAll(d => d.Context == this);
        }

        public void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        public void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        public Bundle PerformSaveInstanceState()
        {
            var outState = new Bundle();
            OnSaveInstanceState(outState);
            return outState;
        }

        protected virtual void OnCreate(Bundle savedInstanceState) => Application.DispatchActivityLifecycle(c => c.OnActivityCreated(this, savedInstanceState));

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume() => Application.DispatchActivityLifecycle(c => c.OnActivityResumed(this));

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy() => Application.DispatchActivityLifecycle(c => c.OnActivityDestroyed(this));

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        public virtual void OnBackPressed() => Finish();

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnConfigurationChanged(Content.Res.Configuration newConfig)
        {
        }

        public virtual void OnActionModeStarted(ActionMode mode)
        {
        }

        public virtual void OnActionModeFinished(ActionMode mode)
        {
        }

        public virtual void SetContentView(int layoutResID) => SetContentView(LayoutInflater.Inflate(layoutResID, null));

        public virtual void SetContentView(View view) => Window.SetContentView(view);

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);

        /// <summary>
        /// Only marks the activity as finishing; Android then pauses, stops and destroys it, but
        /// here the host must call the Perform methods.
        /// </summary>
        public virtual void Finish() => IsFinishing = true;

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper?.IsCurrentThread == false)
                new Handler(Looper.MainLooper).Post(action);
            else
                action();
        }

        /// <summary>
        /// Builds the options menu again from empty, as Android does when the menu is next shown: created, then prepared
        /// when it is to be shown. A tap on one of its items (Menu.PerformIdentifierAction) reaches OnMenuItemSelected.
        /// </summary>
        public virtual void InvalidateOptionsMenu()
        {
            var menu = OptionsMenu;
            menu.Clear();
            menu.ItemSelected = item => OnMenuItemSelected(0, item);
            Menu = menu;
            if (OnCreatePanelMenu(0, menu))
                OnPreparePanel(0, null, menu);
        }

        Menu _optionsMenu;

        /// <summary>The menu the options go into: the activity's own, or its action bar's toolbar's.</summary>
        internal virtual Menu OptionsMenu => _optionsMenu ??= new Menu(this);

        public virtual bool OnCreatePanelMenu(int featureId, IMenu menu) => OnCreateOptionsMenu(menu);

        public virtual bool OnPreparePanel(int featureId, View view, IMenu menu) => OnPrepareOptionsMenu(menu);

        public virtual bool OnMenuItemSelected(int featureId, IMenuItem item) => OnOptionsItemSelected(item);

        /// <summary>
        /// The request code is dropped, so no result reaches OnActivityResult unless the host calls
        /// PerformActivityResult; Android delivers the result there with that code.
        /// </summary>
        public virtual void StartActivityForResult(Intent intent, int requestCode) => StartActivity(intent);
    }
}

/*
 * Raises an event around each Android lifecycle callback so MvvmCross listeners can react to the
 * activity. Create, destroy, pause, stop, save state, start-for-result and activity result are
 * raised before the base call, while new intent, resume, start and restart are raised after it.
 * Create has events on both sides of base.OnCreate.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Droid.Views;

namespace FenleDor.Droid.Common
{
    public abstract class MvxEventSourceAppCompatActivity : AppCompatActivity, IMvxEventSourceActivity
    {
        protected MvxEventSourceAppCompatActivity() { }

        protected override void OnCreate(Bundle bundle)
        {
            // Listeners get the bundle before the base activity restores its state, and again
            // through CreateCalled afterward.
            CreateWillBeCalled?.Raise(this, bundle);

            base.OnCreate(bundle);

            CreateCalled?.Raise(this, bundle);
        }

        protected override void OnDestroy()
        {
            // Teardown events fire while the activity is still intact, before the base call.
            DestroyCalled?.Raise(this);

            base.OnDestroy();
        }

        protected override void OnNewIntent(Intent intent)
        {
            // Arrival events fire after the base call, so the activity has already processed them.
            base.OnNewIntent(intent);

            NewIntentCalled?.Raise(this, intent);
        }

        protected override void OnResume()
        {
            base.OnResume();

            ResumeCalled?.Raise(this);
        }

        protected override void OnPause()
        {
            PauseCalled?.Raise(this);

            base.OnPause();
        }

        protected override void OnStart()
        {
            base.OnStart();

            StartCalled?.Raise(this);
        }

        protected override void OnRestart()
        {
            base.OnRestart();

            RestartCalled?.Raise(this);
        }

        protected override void OnStop()
        {
            StopCalled?.Raise(this);

            base.OnStop();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            SaveInstanceStateCalled?.Raise(this, outState);

            base.OnSaveInstanceState(outState);
        }

        public override void StartActivityForResult(Intent intent, int requestCode)
        {
            StartActivityForResultCalled?.Raise(this, new MvxStartActivityForResultParameters(intent, requestCode));

            base.StartActivityForResult(intent, requestCode);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            ActivityResultCalled?.Raise(this, new MvxActivityResultParameters(requestCode, resultCode, data));

            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void Dispose(bool disposing)
        {
            // DisposeCalled fires only on explicit disposal, not when disposing is false.
            if (disposing)
            {
                DisposeCalled?.Raise(this);
            }

            base.Dispose(disposing);
        }

        public event EventHandler DisposeCalled;

        public event EventHandler<MvxValueEventArgs<Bundle>> CreateWillBeCalled;

        public event EventHandler<MvxValueEventArgs<Bundle>> CreateCalled;

        public event EventHandler DestroyCalled;

        public event EventHandler<MvxValueEventArgs<Intent>> NewIntentCalled;

        public event EventHandler ResumeCalled;

        public event EventHandler PauseCalled;

        public event EventHandler StartCalled;

        public event EventHandler RestartCalled;

        public event EventHandler StopCalled;

        public event EventHandler<MvxValueEventArgs<Bundle>> SaveInstanceStateCalled;

        public event EventHandler<MvxValueEventArgs<MvxStartActivityForResultParameters>> StartActivityForResultCalled;

        public event EventHandler<MvxValueEventArgs<MvxActivityResultParameters>> ActivityResultCalled;
    }
}

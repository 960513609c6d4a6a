/*
 * A first-run setup screen. It is an untyped MvxActivity whose ViewModel property is cast to
 * WelcomeViewModel. Tapping either stack opens a time picker or a number picker. The activity
 * itself is the listener for both, and writes each result into ViewModel.Settings. A listener on
 * IsSaving shows or hides a progress dialog on the UI thread. OnResume reattaches the activity to
 * a time picker that the fragment manager has restored.
 */
using Android.App;
using Android.OS;
using MvvmCross.Platforms.Android.Views;
using FenleDor.Droid.Common;
using FenleDor.Globalization;
using FenleDor.UI.ViewModels;
using FenleDor.UI.Annotations;
using System;
using TimePickerDialog = Wdullaer.MaterialDateTimePicker.Time.TimePickerDialog;
using FenleDor.Droid.Fragments.Dialogs;
using MvvmCross.ViewModels;

namespace FenleDor.Droid.Views
{
    [Activity(Label = "Hello")]
    public class WelcomeView : 
        MvxActivity, 
        TimePickerDialog.IOnTimeSetListener,
        Android.Widget.NumberPicker.IOnValueChangeListener
    {
        /// <summary>
        /// Held in a field so the listener stays referenced for as long as the activity. It is
        /// never read.
        /// </summary>
        [UsedImplicitly]
        private MvxPropertyChangedListener _listener;
        private readonly WeakReference<Dialog> _progressDialogReference = new WeakReference<Dialog>(null);

        /// <summary>
        /// The picker is shown with this tag and found again with it in OnResume, so both uses must
        /// match.
        /// </summary>
        private const string DefaultStartTimePickerFragmentTag = "default_start_time_picker";

        /// <summary>
        /// Hides the base property. The cast throws if the bound view model is of any other type.
        /// </summary>
        public new WelcomeViewModel ViewModel => (WelcomeViewModel)base.ViewModel;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.welcome_view);

            FindViewById(Resource.Id.defaultStartTimeStack).Click += DefaultStartTimePickerOnClick;
            FindViewById(Resource.Id.defaultDurationStack).Click += DefaultDurationPickerOnClick;
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // The change notification may arrive off the UI thread, so dialog work is posted with
            // RunOnUiThread. IsSaving is reread when the posted action runs.
            this._listener = new MvxPropertyChangedListener(this.ViewModel).Listen(() => this.ViewModel.IsSaving,
                () => this.RunOnUiThread(() => this.TryHideOrShowProgressDialog(this.ViewModel.IsSaving)));
        }

        private void TryHideOrShowProgressDialog(bool isBusy)
        {
            DialogHelper.ShowOrHideProgressDialog(this, _progressDialogReference, isBusy, "Updating...");
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Needed as the TimePickerDialog seems prone to letting go of the
            // listener reference after an orientation change.
            if (SupportFragmentManager.FindFragmentByTag(DefaultStartTimePickerFragmentTag) is TimePickerDialog timePickerDialog)
            {
                timePickerDialog.OnTimeSetListener = this;
            }
        }

        #region Events

        private void DefaultStartTimePickerOnClick(object sender, EventArgs e)
        {
            var time  = ViewModel.Settings.DefaultStartTime;
            // Opens the picker at the current default start time's hours and minutes, in 24-hour
            // mode when DateTimeFormat.Is24Hour says so.
            var picker = TimePickerDialog.NewInstance(this, time.Hours, time.Minutes, DateTimeFormat.Is24Hour);

            picker.Show(SupportFragmentManager, DefaultStartTimePickerFragmentTag);
        }
        private void DefaultDurationPickerOnClick(object sender, EventArgs e)
        {
            // The picker is limited to 5 through 720 and starts at the current DefaultDuration,
            // with this activity receiving the value changes.
            new NumberPickerDialogFragment(
                Resource.String.newUser_setupDurationTitle,
                5,
                720,
                ViewModel.Settings.DefaultDuration,
                this
            ).Show(SupportFragmentManager, "duration");
        }

        public void OnValueChange(Android.Widget.NumberPicker picker, int oldVal, int newVal)
        {
            // Each value-change callback writes newVal straight into the settings; oldVal is
            // ignored.
            ViewModel.Settings.DefaultDuration = newVal;
        }

        public void OnTimeSet(TimePickerDialog view, int hourOfDay, int minute, int second)
        {
            // The picker's seconds are dropped: a pick of 7:30:45 is stored as 07:30:00.
            ViewModel.Settings.DefaultStartTime = new TimeSpan(hourOfDay, minute, 0);
        }
        #endregion
    }
}

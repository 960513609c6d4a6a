/*
 * Runs a four-step welcome wizard (intro, start time, duration, timetable info) as an MvvmCross
 * activity whose layout holds every step's panel at once. The view model's Step property drives
 * everything: a property listener calls SetState on each change, and SetState swaps the step
 * indicator icons, animates the header colour, chooses the visible buttons and slides the old
 * panel out and the new one in. _previousStep carries the last shown step between calls so the
 * direction and colours of each transition can be worked out. The activity also acts as the
 * listener for the time and number picker dialogs and writes their results straight into
 * ViewModel.Settings, while the IsBusy property shows or hides a progress dialog.
 */
using System;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Views.Animations;
using Android.Widget;
using Android.Animation;
using Android.Views;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using FenleDor.Data.Settings;
using FenleDor.UI.Annotations;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Wizards;
using FenleDor.Droid.Common;
using FenleDor.Droid.Fragments.Dialogs;
using FenleDor.Utility;
using Debug = System.Diagnostics.Debug;

namespace FenleDor.Droid.Views.Wizards
{
    [Activity(Label = "Hello")]
    public class WelcomeWizardView : MvxActivity, TimePickerDialog.IOnTimeSetListener, NumberPicker.IOnValueChangeListener
    {
        /// <summary>
        /// Keeps the chain of property subscriptions built in OnViewModelSet referenced for the
        /// activity's lifetime.
        /// </summary>
        [UsedImplicitly]
        private MvxPropertyChangedListener _listener;
        /// <summary>
        /// Step shown by the previous SetState call; it starts at 0, so the first call treats the
        /// intro as both old and new step.
        /// </summary>
        private int _previousStep;
        /// <summary>
        /// Starts empty and is handed to DialogHelper, which tracks the progress dialog through it
        /// between busy changes.
        /// </summary>
        private readonly WeakReference<ProgressDialog> _progressDialogReference = new WeakReference<ProgressDialog>(null);

        new public WelcomeWizardViewModel ViewModel { get { return (WelcomeWizardViewModel) base.ViewModel; } }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            this.ActionBar.Hide();

            SetContentView(Resource.Layout.WelcomeWizard);

            // On SDK 19 and above the header is padded down by the status bar height, read from
            // the platform "status_bar_height" dimension resource, falling back to 25 pixels when
            // that resource is missing.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
            {
                int statusBarHeightDefault = 25;
                var statusBarHeightResId = this.Resources.GetIdentifier("status_bar_height", "dimen", "android");

                if (statusBarHeightResId > 0)
                {
                    statusBarHeightDefault = this.Resources.GetDimensionPixelSize(statusBarHeightResId);
                }

                FindViewById<View>(Resource.Id.WelcomeScreenHeader).SetPadding(0, statusBarHeightDefault, 0, 0);
            }

            // Only the intro panel starts visible; SetState later reveals other panels through
            // their animations.
            FindViewById<LinearLayout>(Resource.Id.IntroStep).Visibility = ViewStates.Visible;
            FindViewById<LinearLayout>(Resource.Id.StartTimeStep).Visibility = ViewStates.Gone;
            FindViewById<LinearLayout>(Resource.Id.DurationStep).Visibility = ViewStates.Gone;
            FindViewById<LinearLayout>(Resource.Id.TimetableInfoStep).Visibility = ViewStates.Gone;

            FindViewById(Resource.Id.DefaultStartTime).Click += DefaultStartTimePickerOnClick;
            FindViewById(Resource.Id.DefaultDuration).Click += DefaultDurationPickerOnClick;

            // Applies the current Step straight away, so the UI matches the view model even before
            // any Step change is raised.
            SetState();
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Step changes call SetState directly, while IsBusy changes are posted with
            // RunOnUiThread before the progress dialog is touched.
            this._listener = new MvxPropertyChangedListener(ViewModel).Listen(() => ViewModel.Step, SetState)
                .Listen(() => ViewModel.IsBusy, () => RunOnUiThread(() => TryHideOrShowProgressDialog(ViewModel.IsBusy)));
        }

        private void TryHideOrShowProgressDialog(bool isBusy)
        {
            DialogHelper.ShowOrHideProgressDialog(this, _progressDialogReference, isBusy, "Updating...");
        }

        private void DefaultStartTimePickerOnClick(object sender, EventArgs e)
        {
            // The dialog opens on the current default start time, and this activity receives the
            // chosen value through OnTimeSet.
            var dialog = new TimePickerDialogFragment(this.ViewModel.Settings.DefaultStartTime, this);
            dialog.Show(this.FragmentManager, "time");
        }

        private void DefaultDurationPickerOnClick(object sender, EventArgs e)
        {
            // Offers values from 5 to 720, starting at the current default duration; each change
            // comes back through OnValueChange.
            var dialog = new NumberPickerDialogFragment(this, Resource.String.DurationIn, 5, 720, this.ViewModel.Settings.DefaultDuration, this);
            dialog.Show(this.FragmentManager, "duration");
        }

        private void SetState()
        {
            var step = ViewModel.Step;

            var filledDrawable = this.Resources.GetDrawable(Resource.Drawable.filled_circle);
            var outlineDrawable = this.Resources.GetDrawable(Resource.Drawable.outline_circle);

            // Icon N is filled only while step is below N, e.g. step 2 leaves icons one and two
            // outlined and icon three filled.
            FindViewById(Resource.Id.StepOneIcon).SetBackgroundDrawable(step < 1 ? filledDrawable : outlineDrawable);
            FindViewById(Resource.Id.StepTwoIcon).SetBackgroundDrawable(step < 2 ? filledDrawable : outlineDrawable);
            FindViewById(Resource.Id.StepThreeIcon).SetBackgroundDrawable(step < 3 ? filledDrawable : outlineDrawable);

            // Animate header to new colour
            var header = this.FindViewById(Resource.Id.WelcomeScreenHeader);
            // Interpolates the header between the ARGB colours of the previous and new steps over
            // 600 ms; when the step is unchanged both ends are the same colour.
            var animator = ValueAnimator.OfObject(
                new ArgbEvaluator(),
                GetColorForStep(_previousStep).ToArgb(),
                GetColorForStep(step).ToArgb()
            );
            animator.Update += (s, e) => header.SetBackgroundColor(new Android.Graphics.Color((int)animator.AnimatedValue));
            animator.SetDuration(600);
            animator.Start();

            var nextButton = FindViewById<Button>(Resource.Id.NextButton);

            // Step 3 is the last step, where Yes and Finish replace No and Next.
            var isTimetableInfoStep = step == 3;

            FindViewById<Button>(Resource.Id.GetStartedButton).Visibility = step == 0 ? ViewStates.Visible : ViewStates.Gone;
            FindViewById<Button>(Resource.Id.NoButton).Visibility = isTimetableInfoStep ? ViewStates.Gone : ViewStates.Visible;
            FindViewById<Button>(Resource.Id.YesButton).Visibility = isTimetableInfoStep ? ViewStates.Visible : ViewStates.Gone;
            FindViewById<Button>(Resource.Id.FinishButton).Visibility = isTimetableInfoStep ? ViewStates.Visible : ViewStates.Gone;

            nextButton.Enabled = true;
            // Next shows only on steps 1 and 2; step 0 uses Get Started instead.
            nextButton.Visibility = step > 0 && step < 3 ? ViewStates.Visible : ViewStates.Gone;

            // On the very first call both steps are 0, so no old panel is faded out and the intro
            // only animates in.
            var oldStep = (_previousStep == 0 && step == 0) ? null : GetViewForStep(_previousStep);
            var newStep = GetViewForStep(step);

            // A lower step than before picks the right-sliding animations, a higher or equal one
            // the left-sliding ones.
            var navigatingBack = step < _previousStep;

            if (oldStep != null)
            {
                var anim = AnimationUtils.LoadAnimation(this, navigatingBack ? Resource.Animation.fadeout_slideright : Resource.Animation.fadeout_slideleft);
                // The old panel is hidden only once its fade-out ends, so it stays visible while
                // animating.
                anim.AnimationEnd += (s, e) => oldStep.Visibility = ViewStates.Gone;

                oldStep.StartAnimation(anim);
            }

            var anim2 = AnimationUtils.LoadAnimation(this, navigatingBack ? Resource.Animation.fadein_toright : Resource.Animation.fadein_toleft);
            // The new panel is made visible as its animation starts, since it may still be Gone
            // from an earlier step.
            anim2.AnimationStart += (s, e) => newStep.Visibility = ViewStates.Visible;

            newStep.StartAnimation(anim2);

            // Stored for the next call's direction, colour start point and outgoing panel.
            _previousStep = step;
        }

        /// <summary>
        /// Any step outside 1 to 3, including 0, maps to the intro panel.
        /// </summary>
        private View GetViewForStep(int step)
        {
            switch (step)
            {
                case 1:
                    return FindViewById<LinearLayout>(Resource.Id.StartTimeStep);
                case 2:
                    return FindViewById<LinearLayout>(Resource.Id.DurationStep);
                case 3:
                    return FindViewById<LinearLayout>(Resource.Id.TimetableInfoStep);
                default:
                    return FindViewById<LinearLayout>(Resource.Id.IntroStep);
            }
        }

        private Android.Graphics.Color GetColorForStep(int step)
        {
            // Step 0 and any unlisted step fall back to the step0 colour.
            int color = Resource.Color.step0;

            switch (step)
            {
                case 1:
                    color = Resource.Color.step1;
                    break;
                case 2:
                    color = Resource.Color.step2;
                    break;
                case 3:
                    color = Resource.Color.step3;
                    break;
            }

            return this.Resources.GetColor(color);
        }

        public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
        {
            // Seconds are always stored as zero.
            ViewModel.Settings.DefaultStartTime = new TimeSpan(hourOfDay, minute, 0);
        }

        public void OnValueChange(NumberPicker picker, int oldVal, int newVal)
        {
            // Each picker movement overwrites the default duration straight away, not only the
            // final value.
            ViewModel.Settings.DefaultDuration = newVal;
        }
    }
}

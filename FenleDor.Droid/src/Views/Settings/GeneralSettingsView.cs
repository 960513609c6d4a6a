/*
 * Lets the user edit four general settings from an activity bound to GeneralSettingsViewModel:
 * first day of week, lettered or numbered rotation schedule, default start time and default
 * duration. OnCreate wires each row's click to a handler that opens a popup menu, a time picker or
 * a number picker. Each choice is written straight back into the view model or its Settings. The
 * lettered/numbered label is refreshed on creation and again through a property listener set up in
 * OnViewModelSet, which also covers a Settings object that is only assigned later.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using FenleDor.Droid.Widgets;
using FenleDor.UI.ViewModels.Settings;
using Wdullaer.MaterialDateTimePicker.Time;
using FFImageLoading.Views;
using Java.Lang;
using Fragment = AndroidX.Fragment.App.DialogFragment;
using AndroidX.Fragment.App;
using MvvmCross.ViewModels;
using View = Android.Views.View;
using FenleDor.Data.Settings;
using FenleDor.UI.ViewModels;
using TimePicker = Android.Widget.TimePicker;
using TimePickerDialog = Wdullaer.MaterialDateTimePicker.Time.TimePickerDialog;
using FenleDor.Data;
using FenleDor.UI.Annotations;
using FenleDor.UI;
using Boolean = System.Boolean;
using Activity = Android.App.Activity;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using Context = Android.Content.Context;
using FenleDor.Droid.Common;
using FenleDor.Droid.Fragments.Dialogs;
using Color = System.Drawing.Color;
using FenleDor.Globalization;

using Debug = System.Diagnostics.Debug;
using Math = System.Math;
using Console = System.Console;
using TextView = Android.Widget.TextView;
using Android.Widget;

namespace FenleDor.Droid.Views.Settings
{
    [Activity(Label = "General Settings")]
    public class GeneralSettingsView : SettingsItemView<GeneralSettingsViewModel>, TimePickerDialog.IOnTimeSetListener, NumberPicker.IOnValueChangeListener
    {
        /// <summary>
        /// Holds whichever property listener is current: first one on the view model, then, once
        /// Settings exists, one on Settings.
        /// </summary>
        private MvxPropertyChangedListener _settingsListener;
        private Android.Widget.TextView _rotationScheduleLetteredTextView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.SettingsItemView_General);

            this._rotationScheduleLetteredTextView = FindViewById<TextView>(Resource.Id.rotationScheduleLetteredTextView);
            FindViewById(Resource.Id.firstDayOfWeek).Click += this.FirstDayOfWeekOnClick;
            FindViewById(Resource.Id.rotationScheduleLettered).Click += this.RotationScheduleLetteredOnClick;
            FindViewById(Resource.Id.defaultStartTime).Click += this.DefaultStartTimeOnClick;
            FindViewById(Resource.Id.defaultDuration).Click += this.DefaultDurationOnClick;

            // If the view model or its Settings is not ready yet, this does nothing, and the
            // listener from OnViewModelSet updates the label once they are.
            this.SetRotationScheduleLetteredText();
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Shared by both branches below, so the label is refreshed at once as well as on later
            // changes to IsRotationScheduleLettered; running it overwrites _settingsListener.
            var setupSettingsListener = new Action(() =>
            {
                this._settingsListener = new MvxPropertyChangedListener(this.ViewModel.Settings)
                    .Listen(() => this.ViewModel.Settings.IsRotationScheduleLettered, this.SetRotationScheduleLetteredText);

                this.SetRotationScheduleLetteredText();
            });

            if (this.ViewModel.Settings != null)
            {
                setupSettingsListener();
            }
            else
            {
                // The view model holds the listener weakly, so the field keeps it until Settings
                // arrives.
                this._settingsListener = new MvxPropertyChangedListener(this.ViewModel)
                    .Listen(() => this.ViewModel.Settings, () =>
                    {
                        // A change to null is ignored; only a non-null Settings starts the
                        // Settings-level listener.
                        if (this.ViewModel.Settings != null)
                        {
                            setupSettingsListener();
                        }
                    });
            }
        }

        private void SetRotationScheduleLetteredText()
        {
            var vm = this.ViewModel;

            if (this._rotationScheduleLetteredTextView != null && vm != null && vm.Settings != null)
            {
                this._rotationScheduleLetteredTextView.SetText(vm.Settings.IsRotationScheduleLettered
                    ? Resource.String.rotationScheduleLettered
                    : Resource.String.rotationScheduleNumbered);
            }
        }

        private void FirstDayOfWeekOnClick(object sender, EventArgs args)
        {
            var popupMenu = new CalvezaPopupMenu(this, (View)sender);

            var days = this.ViewModel.Days.Select(x => x.Name).ToList();

            foreach (var title in days)
            {
                popupMenu.Menu.Add(title);
            }

            // The clicked title is mapped back to its position in days, and that position picks
            // the Days entry; e.g. the third title selects ViewModel.Days.ElementAt(2). With
            // duplicate names the first match wins.
            popupMenu.MenuItemClick += ((s, e) => ViewModel.FirstDayOfWeekValue = ViewModel.Days.ElementAt(days.IndexOf(e.Item.TitleFormatted.ToString())));

            popupMenu.Show();
        }

        private void RotationScheduleLetteredOnClick(object sender, EventArgs args)
        {
            var popupMenu = new CalvezaPopupMenu(this, (View)sender);

            popupMenu.MenuInflater.Inflate(Resource.Menu.Popup_RotationScheduleLettered, popupMenu.Menu);

            // Any item other than the RotationScheduleLettered one sets the flag to false, giving
            // the numbered schedule.
            popupMenu.MenuItemClick += ((s, e) => ViewModel.Settings.IsRotationScheduleLettered = (e.Item.ItemId == Resource.Id.RotationScheduleLettered));

            popupMenu.Show();
        }

        private void DefaultStartTimeOnClick(object sender, EventArgs args)
        {
            var timeOfDay = ViewModel.Settings.DefaultStartTime; 

            // Only the hours and minutes of the TimeSpan are passed, so seconds are not shown;
            // DateTimeFormat.Is24Hour chooses the clock style.
            var dialog = TimePickerDialog.NewInstance(this, timeOfDay.Hours, timeOfDay.Minutes, DateTimeFormat.Is24Hour);
            dialog.Show(this.SupportFragmentManager, "time");
        }

        private void DefaultDurationOnClick(object sender, EventArgs args)
        {
            // The picker is bounded to 5–720 minutes and starts at the current default; this
            // activity is passed as the callback because it implements
            // NumberPicker.IOnValueChangeListener.
            var dialogFragment = new NumberPickerDialogFragment(Resource.String.durationMinutes, 5, 720,
                ViewModel.Settings.DefaultDuration, this);
            dialogFragment.Show(SupportFragmentManager, "duration");
        }

        public void OnTimeSet(TimePickerDialog view, int hourOfDay, int minute, int second)
        {
            // The picker's seconds are ignored; e.g. 14 and 30 give a TimeSpan of 14:30:00.
            this.ViewModel.Settings.DefaultStartTime = TimeSpan.FromHours(hourOfDay).Add(TimeSpan.FromMinutes(minute));
        }

        public void OnValueChange(NumberPicker picker, int oldVal, int newVal)
        {
            // Each change is saved as it happens, with no separate confirm step here.
            this.ViewModel.Settings.DefaultDuration = newVal;
        }
    }
}

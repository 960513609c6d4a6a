/*
 * Settings screen for class, exam and task reminders. On creation it caches the summary text
 * views, attaches tap handlers, fills the summaries and tints the master switch. The class and
 * exam rows open a popup menu whose choice either turns that reminder off or turns it on with a 5,
 * 15 or 30 minute lead. The task row opens a time picker, whose result this activity receives
 * through OnTimeSet. Summaries are refreshed by property-changed listeners on the Settings object,
 * which are wired only once Settings is non-null. Every refresh method first checks for missing
 * views, view model or settings.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using MvvmCross.ViewModels;
using FenleDor.Data.Settings;
using FenleDor.Droid.Common;
using FenleDor.Globalization;
using FenleDor.UI.ViewModels.Settings;
using Android.Content.Res;
using AndroidX.AppCompat.Graphics.Drawable;
using AndroidX.Core.Graphics.Drawable;
using Wdullaer.MaterialDateTimePicker.Time;
using TimePickerDialog = Wdullaer.MaterialDateTimePicker.Time.TimePickerDialog;

namespace FenleDor.Droid.Views.Settings
{
    [Activity(Label = "Reminders")]
    public class ReminderSettingsView : SettingsItemView<ReminderSettingsViewModel>, TimePickerDialog.IOnTimeSetListener
    {
        /// <summary>
        /// Holds the current listener: first, if needed, the one on the view model that waits for
        /// Settings, then the one on Settings itself, which replaces the reference to the first.
        /// </summary>
        private MvxPropertyChangedListener _settingsListener;

        // UI
        private TextView _remindersEnabledTextView, _classRemindersTextView, _examRemindersTextView, _taskRemindersEnabledTextView, _taskRemindersTextView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ReminderSettingsView);

            this._remindersEnabledTextView = FindViewById<TextView>(Resource.Id.ReminderSettings_RemindersEnabledTextView);
            this._classRemindersTextView = FindViewById<TextView>(Resource.Id.ReminderSettings_ClassReminders);
            this._examRemindersTextView = FindViewById<TextView>(Resource.Id.ReminderSettings_ExamRemindersTextView);
            this._taskRemindersEnabledTextView = FindViewById<TextView>(Resource.Id.ReminderSettings_TaskRemindersEnabledTextView);
            this._taskRemindersTextView = FindViewById<TextView>(Resource.Id.ReminderSettings_TaskRemindersTextView);

            // Each row gets its own handler from RemindersPickerOnClick, with callbacks that write
            // the choice into the matching class or exam Settings properties.
            FindViewById(Resource.Id.ReminderSettings_ClassRemindersItem).Click += RemindersPickerOnClick(
                enabled =>
                {
                    ViewModel.Settings.ClassRemindersEnabled = enabled;
                },
                time =>
                {
                    ViewModel.Settings.ClassReminderTime = time;
                });

            FindViewById(Resource.Id.ReminderSettings_ExamRemindersItem).Click += RemindersPickerOnClick(
                enabled =>
                {
                    ViewModel.Settings.ExamRemindersEnabled = enabled;
                },
                time =>
                {
                    ViewModel.Settings.ExamReminderTime = time;
                });

            FindViewById(Resource.Id.ReminderSettings_TaskRemindersItem).Click += TaskRemindersPickerOnClick;

            // These run here too but do nothing until the view model and its Settings exist; once
            // the listeners are wired in OnViewModelSet, the summaries are filled again.
            SetEnabledText();
            SetClassRemindersText();
            SetExamRemindersText();
            SetTaskRemindersText();

            var rSwitch = FindViewById<SwitchCompat>(Resource.Id.ReminderSettings_RemindersEnabledSwitchCompat);
            // Color is a struct, so this copy of White gets alpha 191 (about 75% opacity) without
            // changing the shared value.
            var disabledColor = Android.Graphics.Color.White;
            disabledColor.A = (byte)191;
            // State entries are matched in order. The first applies when the switch is checked,
            // and the empty state set catches every other case, so a checked track is translucent
            // white and an unchecked one uses ColorAccent.
            DrawableCompat.SetTintList(rSwitch.TrackDrawable, new ColorStateList(
                new int[][]{
                    new int[] { Android.Resource.Attribute.StateChecked },
                    new int[]{},
                },
                new int[] {
                    (int)disabledColor,
                    (int)Common.ContextCompatEx.GetColor(this, Resource.Color.ColorAccent)
                }
            ));

            // The thumb follows the same order: opaque white when checked, MaterialGrey300
            // otherwise.
            DrawableCompat.SetTintList(rSwitch.ThumbDrawable, new ColorStateList(
                new int[][]{
                    new int[] { Android.Resource.Attribute.StateChecked },
                    new int[]{},
                },
                new int[] {
                        (int)Android.Graphics.Color.White,
                        (int)Common.ContextCompatEx.GetColor(this, Resource.Color.MaterialGrey300)
                    }
            ));
        }

        /// <summary>
        /// Builds a new handler per row, so the class and exam rows share the popup logic but write
        /// to their own Settings properties through the two callbacks.
        /// </summary>
        private EventHandler RemindersPickerOnClick(Action<bool> setEnabled, Action<ReminderTime> setTime)
        {
            return (sender, args) =>
            {
                // A tap before Settings has loaded does nothing.
                if (ViewModel.Settings == null) return;

                // The popup is anchored to the tapped row and uses the app's overflow popup style.
                var popup = new AndroidX.AppCompat.Widget.PopupMenu(this, (View)sender, (int)GravityFlags.CenterVertical, Resource.Attribute.actionOverflowMenuStyle, Resource.Style.Widget_FenleDor_PopupMenu_Overflow);

                popup.MenuInflater.Inflate(Resource.Menu.PopupMenu_RemindersPicker, popup.Menu);

                popup.MenuItemClick += (s, e) =>
                {
                    // "Never" only clears the enabled flag; the stored reminder time is left as it
                    // was.
                    if (e.Item.ItemId == Resource.Id.Reminders_Never)
                    {
                        setEnabled(false);
                        return;
                    }

                    // Every other item enables the reminder before its time is set. An item id not
                    // handled below throws, but only after the enable has already been written.
                    setEnabled(true);

                    switch (e.Item.ItemId)
                    {
                        case Resource.Id.Reminders_5Mins:
                            setTime(ReminderTime.FiveMinutesBefore);
                            break;
                        case Resource.Id.Reminders_15Mins:
                            setTime(ReminderTime.FifteenMinutesBefore);
                            break;
                        case Resource.Id.Reminders_30Mins:
                            setTime(ReminderTime.HalfHourBefore);
                            break;
                        default:
                            throw new NotSupportedException("Unknown reminder time selection");
                    }
                };

                popup.Show();
            };
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Wires one listener per Settings property to the summary that shows it, then
            // refreshes every summary so the text matches the current Settings right away.
            Action setupSettingsListener = () =>
            {
                // Unfortunately, we cannot add dependencies to settings with property changed
                // listeners because Settings can be null.
                _settingsListener = new MvxPropertyChangedListener(ViewModel.Settings)
                    .Listen(() => ViewModel.Settings.RemindersEnabled, SetEnabledText)
                    .Listen(() => ViewModel.Settings.ClassRemindersEnabled, SetClassRemindersText)
                    .Listen(() => ViewModel.Settings.ClassReminderTime, SetClassRemindersText)
                    .Listen(() => ViewModel.Settings.ExamRemindersEnabled, SetExamRemindersText)
                    .Listen(() => ViewModel.Settings.ExamReminderTime, SetExamRemindersText)
                    .Listen(() => ViewModel.Settings.TaskRemindersEnabled, SetTaskRemindersText)
                    .Listen(() => ViewModel.Settings.TaskReminderTime, SetTaskRemindersText);

                SetEnabledText();
                SetClassRemindersText();
                SetExamRemindersText();
                SetTaskRemindersText();
            };

            if (ViewModel.Settings != null)
            {
                setupSettingsListener();
            }
            else
            {
                // Waits for Settings to be assigned later and wires the listeners then; if it is
                // set again to null, nothing is wired. The view model holds the listener weakly,
                // so the field keeps it until then.
                _settingsListener = new MvxPropertyChangedListener(ViewModel)
                    .Listen(() => ViewModel.Settings, () =>
                    {
                        if (ViewModel.Settings != null)
                        {
                            setupSettingsListener();
                        }
                    });
            }
        }

        /// <summary>
        /// Each refresh method uses SafeGet on its cached view and does nothing when the result,
        /// the view model or Settings is null, because OnCreate calls them before Settings may be
        /// loaded.
        /// </summary>
        private void SetEnabledText()
        {
            var vm = ViewModel;
            var txt = _remindersEnabledTextView.SafeGet();

            if (txt != null && vm != null && vm.Settings != null)
            {
                txt.SetText(vm.Settings.RemindersEnabled ? Resource.String.Reminders_All : Resource.String.Reminders_None);
            }
        }

        private void SetClassRemindersText()
        {
            var vm = ViewModel;
            var txt = _classRemindersTextView.SafeGet();

            if (txt != null && vm != null && vm.Settings != null)
            {
                txt.SetText(GetRemindersText(vm.Settings.ClassRemindersEnabled, vm.Settings.ClassReminderTime));
            }
        }

        private void SetExamRemindersText()
        {
            var vm = ViewModel;
            var txt = _examRemindersTextView.SafeGet();

            if (txt != null && vm != null && vm.Settings != null)
            {
                txt.SetText(GetRemindersText(vm.Settings.ExamRemindersEnabled, vm.Settings.ExamReminderTime));
            }
        }

        private void SetTaskRemindersText()
        {
            var vm = ViewModel;
            var textview = _taskRemindersTextView.SafeGet();
            var enabledTextview = _taskRemindersEnabledTextView.SafeGet();

            if (enabledTextview != null && textview != null && vm != null && vm.Settings != null)
            {
                enabledTextview.SetText(vm.Settings.TaskRemindersEnabled ? Resource.String.Reminders_All : Resource.String.Reminders_None);
                // Unlike the class and exam rows, the task row shows its enabled state and its
                // time on two separate text views; the time comes from ToShortTimeStringEx and is
                // inserted into the summary format string.
                textview.Text = string.Format(Resources.GetString(Resource.String.Reminders_TimeSummary_TaskReminder), vm.Settings.TaskReminderTime.ToShortTimeStringEx());
            }
        }

        /// <summary>
        /// Maps a reminder state to a string resource. Disabled, a null time, or any ReminderTime
        /// value not handled below gives Reminders_Never; for example, enabled with
        /// FifteenMinutesBefore gives Reminders_15Mins.
        /// </summary>
        private int GetRemindersText(bool remindersEnabled, ReminderTime? time)
        {
            int resId = Resource.String.Reminders_Never;

            if (remindersEnabled && time.HasValue)
            {
                switch (time.Value)
                {
                    case ReminderTime.FiveMinutesBefore:
                        resId = Resource.String.Reminders_5Mins;
                        break;
                    case ReminderTime.FifteenMinutesBefore:
                        resId = Resource.String.Reminders_15Mins;
                        break;
                    case ReminderTime.HalfHourBefore:
                        resId = Resource.String.Reminders_30Mins;
                        break;
                }
            }

            return resId;
        }

        private void TaskRemindersPickerOnClick(object sender, EventArgs e)
        {
            // A tap before Settings has loaded does nothing.
            if (this.ViewModel.Settings == null) return;

            // The picker opens at the current task reminder time and uses 12- or 24-hour mode
            // according to DateTimeFormat.Is24Hour.
            TimeSpan time = this.ViewModel.Settings.TaskReminderTime;

            TimePickerDialog dialog = TimePickerDialog.NewInstance(this,
                time.Hours,
                time.Minutes,
                DateTimeFormat.Is24Hour);
            dialog.Show(SupportFragmentManager, "task-reminders-time");
        }

        /// <summary>
        /// Receives the result of the picker opened in TaskRemindersPickerOnClick. The seconds are
        /// dropped, so 7, 45, 30 is stored as 07:45:00.
        /// </summary>
        public void OnTimeSet(TimePickerDialog view, int hourOfDay, int minute, int second)
        {
            this.ViewModel.Settings.TaskReminderTime = new TimeSpan(hourOfDay, minute, 0);
        }
    }
}

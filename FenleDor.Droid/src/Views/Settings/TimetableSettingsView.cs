/*
 * Lets the user edit timetable settings: the mode, the rotation week and day counts, the current
 * rotation week and day, and which weekdays the timetable covers. Each row opens a popup menu or a
 * multi-choice dialog and writes the pick into TimetableSettingsViewModel or its Settings, mostly
 * by matching the clicked title text back to the list it was built from. A listener on
 * ViewModel.User reruns SetIsReadOnly, which picks the notice text. For students whose school is
 * unmanaged, it also greys out and disables the rotation schedule controls. The weekday dialog
 * enables its positive button only once at least four days are ticked.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using GarlaTix.MaterialDialogs;
using AndroidX.AppCompat.Widget;
using FenleDor.Data.Settings;
using FenleDor.Droid.Common;
using FenleDor.Droid.Widgets;
using FenleDor.UI;
using FenleDor.UI.Annotations;
using FenleDor.UI.ViewModels.Settings;
using Plugin.CurrentActivity;
using FFImageLoading.Views;
using FenleDor.Data;
using MvvmCross.ViewModels;

using Debug = System.Diagnostics.Debug;
using Math = System.Math;
using Console = System.Console;
using View = Android.Views.View;
using Android.Content;

namespace FenleDor.Droid.Views.Settings
{
    [Activity(Label = "Timetable Settings")]
    public class TimetableSettingsView : SettingsItemView<TimetableSettingsViewModel>, MaterialDialog.IListCallbackMultiChoice
    {
        // Stops MvxPropertyChangedListener from being garbage collected
        [UsedImplicitly]
        private MvxPropertyChangedListener _listener;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.SettingsItemView_Timetable);

            FindViewById<LinearLayout>(Resource.Id.modeLinearLayout).Click += this.TimetableModeOnClick;
            FindViewById<LinearLayout>(Resource.Id.weekCountLinearLayout).Click += this.TimetableWeekCountOnClick;
            FindViewById<LinearLayout>(Resource.Id.setWeekLinearLayout).Click += this.TimetableSetWeekOnClick;
            FindViewById<LinearLayout>(Resource.Id.dayCountLinearLayout).Click += this.TimetableDayCountOnClick;
            FindViewById<LinearLayout>(Resource.Id.setDayLinearLayout).Click += this.TimetableSetDayOnClick;
            FindViewById<LinearLayout>(Resource.Id.daysLinearLayout).Click += this.TimetableDaysOnClick;

            // If the view model or its user is not available yet, this has no effect, and the User
            // listener from OnViewModelSet applies it later.
            SetIsReadOnly();
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Reruns SetIsReadOnly whenever User changes, so the notice and the enabled state
            // follow the current user.
            this._listener = new MvxPropertyChangedListener(ViewModel)
                .Listen(() => ViewModel.User, SetIsReadOnly);
        }

        private void SetIsReadOnly()
        {
            var user = this.ViewModel?.User;

            if (user != null)
            {
                var timetableNotManagedTextView = FindViewById<TextView>(Resource.Id.timetableNotManagedByYouTextView);
                var rotationScheduleLayout = FindViewById<LinearLayout>(Resource.Id.rotationScheduleLayout);
                // isReadOnly is checked first, so its message and the disabled state take
                // precedence over the teacher message.
                var isReadOnly = user.IsStudentWithUnmanagedSchool;

                if (isReadOnly || user.IsTeacher)
                {
                    // A null School gives an empty name in the teacher message, since
                    // String.Format renders null as empty.
                    timetableNotManagedTextView.Text = isReadOnly
                        ? "Your timetable settings are managed by your school. If you think they may incorrect please ask one of your teachers for more information."
                        : String.Format("These settings are applicable to all teachers and students in {0}. Changing them may affect the classes created by other teachers and students.", user.School?.Name);

                    // For teachers isReadOnly is false, so this re-enables the whole layout,
                    // undoing an earlier disable if User changes.
                    this.RecursiveSetIsEnabled(rotationScheduleLayout, !isReadOnly);

                    // This reads Enabled after the recursive call, so alpha is 0.5 exactly when
                    // the layout was just disabled.
                    rotationScheduleLayout.Alpha = rotationScheduleLayout.Enabled ? 1f : 0.5f;
                }
                else
                {
                    // Sets html formatted text to a TextView and ensures
                    // our hyperlink is clickable
                    timetableNotManagedTextView.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                    timetableNotManagedTextView.SetText(Android.Text.Html.FromHtml(
                        "We've added a brand new way to setup rotating schedules - you can add holidays that " +
                        "push your schedule too. To get started, add an academic year and take a look at our " +
                        "<a href=\"" + ViewModel.UpgradeGuideUri + "\">upgrade guide</a>." +
                        "<br><br>These settings will be removed in the future but will automatically disappear " +
                        "when you no longer need them."), TextView.BufferType.Normal);
                }
            }
        }

        /// <summary>
        /// Depth-first: every descendant is set before the view itself, and a view that is not a
        /// ViewGroup just gets its own flag.
        /// </summary>
        private void RecursiveSetIsEnabled(View view, bool enabled)
        {
            var viewGroup = view as ViewGroup;

            if (viewGroup != null)
            {
                for (var i = 0; i < viewGroup.ChildCount; i++)
                {
                    this.RecursiveSetIsEnabled(viewGroup.GetChildAt(i), enabled);
                }
            }

            view.Enabled = enabled;
        }

        private void TimetableModeOnClick(object sender, EventArgs eventArgs)
        {
            var popupMenu = new CalvezaPopupMenu(this, (View)sender);

            // Enum.GetValues yields the values sorted by their numeric value.
            var values = Enum.GetValues(typeof(TimetableMode)).Cast<TimetableMode>();
            var modeTitles = values.Select(x => x.GetTitle()).ToList();

            foreach (var title in modeTitles)
            {
                popupMenu.Menu.Add(title);
            }

            // The clicked title's position is cast to TimetableMode, so the title at position 1
            // becomes the mode whose numeric value is 1.
            popupMenu.MenuItemClick += (s, e) => ViewModel.Settings.Mode = (TimetableMode)modeTitles.IndexOf(e.Item.TitleFormatted.ToString());

            popupMenu.Show();
        }


        private void TimetableWeekCountOnClick(object sender, EventArgs args)
        {
            var popupMenu = new CalvezaPopupMenu(this, (View)sender);

            foreach (var i in ViewModel.RotationWeekCountOptions)
            {
                popupMenu.Menu.Add(i + " Weeks");
            }

            // Reverses the title format, e.g. "3 Weeks" loses "Weeks", is trimmed to "3" and
            // parses to 3. Int32.Parse throws if anything else remains.
            popupMenu.MenuItemClick += ((s, e) => ViewModel.Settings.WeekCount = Int32.Parse(e.Item.TitleFormatted.ToString().Replace("Weeks", string.Empty).Trim()));

            popupMenu.Show();
        }

        private void TimetableSetWeekOnClick(object sender, EventArgs eventArgs)
        {
            var popupMenu = new CalvezaPopupMenu(this, (View)sender);

            // Titles keep the order of RotationWeeks, so a title's index maps straight back; e.g.
            // the third title selects RotationWeeks[2].
            var rotationWeeks = this.ViewModel.RotationWeeks.Select(x => "Week " + x.Value).ToList();

            foreach (var title in rotationWeeks)
            {
                popupMenu.Menu.Add(title);
            }

            popupMenu.MenuItemClick += ((s, e) => ViewModel.SetWeekValue = ViewModel.RotationWeeks[rotationWeeks.IndexOf(e.Item.TitleFormatted.ToString())]);

            popupMenu.Show();
        }

        private void TimetableDayCountOnClick(object sender, EventArgs args)
        {
            var popupMenu = new CalvezaPopupMenu(this, (View)sender);

            foreach (var i in ViewModel.RotationDayCountOptions)
            {
                popupMenu.Menu.Add(i + " Days");
            }

            // Same round trip as for weeks, e.g. "6 Days" gives 6.
            popupMenu.MenuItemClick += ((s, e) => ViewModel.Settings.DayCount = Int32.Parse(e.Item.TitleFormatted.ToString().Replace("Days", string.Empty).Trim()));

            popupMenu.Show();
        }

        private void TimetableSetDayOnClick(object sender, EventArgs args)
        {
            var popupMenu = new CalvezaPopupMenu(this, (View)sender);

            // Titles keep the order of RotationDays, so the index of the clicked title picks the
            // matching entry.
            var rotationDays = this.ViewModel.RotationDays.Select(x => "Day " + x.Value).ToList();

            foreach (var title in rotationDays)
            {
                popupMenu.Menu.Add(title);
            }

            popupMenu.MenuItemClick += ((s, e) => ViewModel.SetDayValue = ViewModel.RotationDays[rotationDays.IndexOf(e.Item.TitleFormatted.ToString())]);

            popupMenu.Show();
        }

        private void TimetableDaysOnClick(object sender, EventArgs args)
        {
            var items = Globalization.DateTimeFormat.Days.ToList();
            var timetableDays = this.ViewModel.TimetableDays;

            // dialog is assigned only when Show returns, so the button callback checks for null
            // before reading selections.
            MaterialDialog dialog = null;

            var builder = new MaterialDialog.Builder(this)
                .Title(Resource.String.whichTimetableDays)
                .Items(items.Select(x => x.Name).ToArray())
                .AlwaysCallMultiChoiceCallback()
                .ItemsCallbackMultiChoice(items.Where(x => timetableDays.HasFlag(x.DayOfWeek.ToFlag())).Select(x => new Java.Lang.Integer((int)x.DayOfWeek)).ToArray(), this)
                .Callback(new DialogHelper.ButtonCallbackShim(() =>
                {
                    if (dialog == null) return;

                    // The selected days' flags are ORed together, e.g. Monday to Thursday give
                    // Monday|Tuesday|Wednesday|Thursday. Aggregate throws on an empty selection,
                    // and OnSelection keeps the positive button disabled below four days.
                    this.ViewModel.TimetableDays = dialog.GetSelectedIndices()
                        .Select(x => ((System.DayOfWeek)x.IntValue()).ToFlag())
                        .Aggregate((x, y) => x | y);
                }))
                .PositiveText(Resource.String.ok)
                .NegativeText(Resource.String.cancel);

            dialog = builder.Show();
        }

        public bool OnSelection(MaterialDialog dialog, Java.Lang.Integer[] positions, Java.Lang.ICharSequence[] items)
        {
            // Three ticked days leave the positive button disabled and four enable it; true is
            // returned for every change.
            dialog.GetActionButton(DialogAction.Positive).Enabled = 4 <= positions.Length;

            return true;
        }
    }
}

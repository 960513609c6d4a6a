/*
 * Keeps the class time editor's labels and colours in step with its data. Listeners on the view
 * model (colour, rotation-day list) and, once loaded, on the edited ClassTime (days, rotation
 * days) call SetColor or SetDaysText. Both pickers for days go through ShowDaysPicker.
 * ShowDaysPicker takes the list of (flag, name, position) entries, the current bit mask and a
 * setter. SetColor and SetDaysText return early when the toolbar or data is not there yet, so they
 * can be called at every lifecycle step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using GarlaTix.MaterialDialogs;
using Android.Views;
using Android.Widget;
using FenleDor.Globalization;
using FenleDor.UI.Annotations;
using FenleDor.UI.ViewModels.Input;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Android.Content;
using FenleDor.Data;
using FenleDor.Droid.Common;
using AView = Android.Views.View;
using MvvmCross.Plugin.Color.Platforms.Android;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using ActionBar = AndroidX.AppCompat.App.ActionBar;

namespace FenleDor.Droid.Views.Input
{
    /// <summary>
    /// Editor for a single class time. It picks a rotation week with a single-choice dialog, the
    /// days of the week or the rotation days with a multi-choice dialog, and the start and end
    /// times with time pickers. It also acts as the multi-choice listener, so the OK button is
    /// enabled only while at least one day is ticked.
    /// </summary>
    [Activity(Label = "Class Time Input")]
    public class ClassTimeInputView : InputView<ClassTimeInputViewModel>,
        MaterialDialog.IListCallbackMultiChoice
    {
        /// <summary>
        /// Held in a field so the listener on the edited item stays referenced while the screen is
        /// open; nothing reads it.
        /// </summary>
        [UsedImplicitly]
        private MvvmCross.ViewModels.MvxPropertyChangedListener _itemListener;
        private Button _rotationDaysPicker;
        private Button _daysPicker;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.datetimepicker_new);

            // The select_date and select_time buttons serve here as the rotation week and rotation
            // days pickers.
            this.FindViewById<Button>(Resource.Id.select_date).Click += this.RotationWeekPickerOnClick;
            _rotationDaysPicker = this.FindViewById<Button>(Resource.Id.select_time);
            _rotationDaysPicker.Click += this.RotationDaysPickerOnClick;
            _daysPicker = this.FindViewById<Button>(Resource.Id.select_days);
            // The lambda reads Days each time it runs, so the dialog opens on the latest value;
            // unset Days counts as 0, so nothing is ticked.
            _daysPicker.Click += (s, e) => this.ShowDaysPicker(Resource.String.whichTimetableDays, this.ViewModel.Days.ToList(),
                (int)this.ViewModel.InputItem.Days.GetValueOrDefault(), days => this.ViewModel.InputItem.Days = (DaysOfWeek)days);
            this.SetTimePickerButton(Resource.Id.start_time, () => this.ViewModel.InputItem.StartTime, time => this.ViewModel.InputItem.StartTime = time);
            this.SetTimePickerButton(Resource.Id.end_time, () => this.ViewModel.InputItem.EndTime, time => this.ViewModel.InputItem.EndTime = time);
            // Labels are filled now if the view model and item are already there.
            this.SetDaysText();
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // A new rotation-day list changes the names shown, so the labels are rebuilt.
            this.ViewModelListener
                .Listen(nameof(ClassTimeInputViewModel.Color), this.SetColor)
                .Listen(nameof(ClassTimeInputViewModel.RotationDays), this.SetDaysText);

            this.SetColor();
        }

        protected override void ViewModelOnLoaded()
        {
            // Changes to the item's own properties are raised on the item, not the view model, so
            // this listener is made once InputItem exists; each load replaces the previous
            // listener.
            _itemListener = new MvvmCross.ViewModels.MvxPropertyChangedListener(this.ViewModel.InputItem)
                .Listen(nameof(ClassTime.RotationDays), this.SetDaysText)
                .Listen(nameof(ClassTime.Days), this.SetDaysText);

            this.SetViewTitle();

            if (this.ContentViewSet)
            {
                this.SetDaysText();
            }
        }

        protected override void OnSetActionBar(ActionBar ab)
        {
            base.OnSetActionBar(ab);

            ab.SetDisplayShowHomeEnabled(false);
            // The toolbar exists once the action bar is set, so the colour is applied again here.
            this.SetColor();
        }

        protected override string GetViewTitle(bool isNew)
        {
            return !isNew ? "Edit Time" : "New Time";
        }

        private void SetColor()
        {
            // The toolbar can be missing before the action bar is set; the colour is then applied
            // later from OnSetActionBar.
            var toolbar = this.SafeGet(x => x.Toolbar);

            if (toolbar == null) return;

            var palette = new MaterialPalette(this.ViewModel.Color.ToNativeColor());

            toolbar.SetBackgroundColor(palette.PrimaryColor);

            // The status bar colour is set only on Lollipop and later.
            if (OS.HasLollipops)
            {
                this.Window.SetStatusBarColor(palette.PrimaryColorDark);
            }
        }

        private void RotationWeekPickerOnClick(object sender, EventArgs e)
        {
            // The dialog lists the week names and preselects RotationWeek, or index 0 when unset;
            // the tapped position is stored as the week, so list index and week value must match.
            new MaterialDialog.Builder(this)
                .Items(this.ViewModel.RotationWeeks.Select(x => x.Item2).ToArray())
                .ItemsCallbackSingleChoice(
                    this.ViewModel.InputItem.RotationWeek.GetValueOrDefault(),
                    (dialog, view, position, text) =>
                    {
                        dialog.Dismiss();

                        // The view model or item may be gone by the time the dialog returns.
                        if (this.ViewModel?.InputItem != null)
                        {
                            this.ViewModel.InputItem.RotationWeek = position;
                        }

                        return true;
                    })
                .Show();
        }

        private void RotationDaysPickerOnClick(object sender, EventArgs e)
        {
            this.ShowDaysPicker(Resource.String.setRotationDays, this.ViewModel.RotationDays,
                (int)this.ViewModel.InputItem.RotationDays.GetValueOrDefault(), days => this.ViewModel.InputItem.RotationDays = (RotationDays)days);
        }

        /// <summary>
        /// A multi-choice dialog of the days (each a flag, a name and its position); OK sets the
        /// flags of the ticked ones.
        /// </summary>
        private void ShowDaysPicker(int titleResId, IList<Tuple<int, string, int>> rDays, int selectedDays, Action<int> setDays)
        {
            // Declared before the builder so the OK callback's closure can reach the built dialog;
            // it stays null until Build.
            MaterialDialog dialog = null;

            MaterialDialog.Builder builder = new MaterialDialog.Builder(this)
                .Title(titleResId)
                .Items(rDays.Select(x => x.Item2).ToArray())
                .AlwaysCallMultiChoiceCallback()
                .ItemsCallbackMultiChoice(rDays.Where(x => (selectedDays & x.Item1) != 0).Select(x => new Java.Lang.Integer(x.Item3)).ToArray(), this)
                .Callback(new DialogHelper.ButtonCallbackShim(() =>
                {
                    if (dialog == null) return;

                    var rDayIndexes = dialog.GetSelectedIndices();
                    // The flag of each ticked entry is taken from its position. For example,
                    // rotation days at positions 0 and 2 give 1 | 4 = 5.
                    var days = rDayIndexes.Select(x => rDays[x.IntValue()].Item1);

                    if (this.ViewModel.InputItem != null)
                    {
                        // Aggregate without a seed needs at least one element; OK is enabled only
                        // while at least one entry is ticked.
                        setDays(days.Aggregate((x, y) => x | y));
                    }
                }))
                .PositiveText(Resource.String.ok)
                .NegativeText(Resource.String.cancel);

            dialog = builder.Build();
            // OnSelection runs only on changes, so the OK button's starting state is set here from
            // the preselection.
            dialog.GetActionButton(DialogAction.Positive).Enabled = 1 <= dialog.GetSelectedIndices().Length;
            dialog.Show();
        }

        public bool OnSelection(MaterialDialog dialog, Java.Lang.Integer[] positions, Java.Lang.ICharSequence[] items)
        {
            dialog.GetActionButton(DialogAction.Positive).Enabled = 1 <= positions.Length;
            return true;
        }
        
        private void SetDaysText()
        {
            // Skipped until the item and the day list exist; the view model listeners call it
            // again later.
            if (this.ViewModel?.InputItem == null || this.ViewModel.Days == null)
            {
                return;
            }

            var cTime = this.ViewModel.InputItem;

            _daysPicker.Text = DaysText(this.ViewModel.Days, (int?)cTime.Days);
            _rotationDaysPicker.Text = DaysText(this.ViewModel.RotationDays, (int?)cTime.RotationDays);
        }

        /// <summary>
        /// The names of the chosen days; a value of zero, meaning no days, gives null, the same as
        /// when no days are set.
        /// </summary>
        private static string DaysText(IEnumerable<Tuple<int, string, int>> days, int? selectedDays)
        {
            // Null and negative masks also give null. For each entry whose flag is in the mask,
            // its name is joined: flags 1 and 2 with a mask of 3 give both names separated by a
            // comma.
            return days == null || !(selectedDays > 0) ? null : string.Join(", ", days.Where(x => (selectedDays & x.Item1) != 0).Select(x => x.Item2));
        }
    }
}

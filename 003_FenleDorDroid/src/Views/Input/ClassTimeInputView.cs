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
    /// Editor for a single class time. It picks a rotation week with a single-choice dialog and
    /// rotation days with a multi-choice dialog. It also acts as the multi-choice listener, so the
    /// OK button is enabled only while at least one day is ticked.
    /// </summary>
    [Activity(Label = "Class Time Input")]
    public class ClassTimeInputView : InputView<ClassTimeInputViewModel>,
        MaterialDialog.IListCallbackMultiChoice
    {
        /// <summary>
        /// The field holds the listener so it stays alive. Dropping it would stop the day text from
        /// following changes to the item.
        /// </summary>
        [UsedImplicitly]
        private MvvmCross.ViewModels.MvxPropertyChangedListener _itemListener;
        private Button _rotationDaysPicker;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.datetimepicker_new);

            this.FindViewById<Button>(Resource.Id.select_date).Click += this.RotationWeekPickerOnClick;
            _rotationDaysPicker = this.FindViewById<Button>(Resource.Id.select_time);
            _rotationDaysPicker.Click += this.RotationDaysPickerOnClick;
            this.SetDaysText();
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // A change of colour repaints the bars. A change to the view model's list of rotation
            // days rewrites the day text.
            this.ViewModelListener
                .Listen(nameof(ClassTimeInputViewModel.Color), this.SetColor)
                .Listen(nameof(ClassTimeInputViewModel.RotationDays), this.SetDaysText);

            this.SetColor();
        }

        protected override void ViewModelOnLoaded()
        {
            // Replaced each time loading finishes, so the listener always follows the current
            // InputItem.
            _itemListener = new MvvmCross.ViewModels.MvxPropertyChangedListener(this.ViewModel.InputItem)
                .Listen(nameof(ClassTime.RotationDays), this.SetDaysText);

            this.SetViewTitle();

            // If loading finishes before the layout is set, the picker button does not exist yet,
            // and OnCreate fills the text in instead.
            if (this.ContentViewSet)
            {
                this.SetDaysText();
            }
        }

        protected override void OnSetActionBar(ActionBar ab)
        {
            base.OnSetActionBar(ab);

            ab.SetDisplayShowHomeEnabled(false);
            // The toolbar only exists from this point, so the colour set from OnViewModelSet may
            // have found no toolbar to paint.
            this.SetColor();
        }

        protected override string GetViewTitle(bool isNew)
        {
            return !isNew ? "Edit Time" : "New Time";
        }

        private void SetColor()
        {
            // SafeGet is used because the toolbar may not exist yet when the view model is set.
            var toolbar = this.SafeGet(x => x.Toolbar);

            if (toolbar == null) return;

            var col = this.ViewModel.Color;
            var palette = new MaterialPalette(this.ViewModel.Color.ToNativeColor());

            toolbar.SetBackgroundColor(palette.PrimaryColor);

            // Setting the status bar colour needs API level 21 or higher. Older devices keep the
            // theme's colour.
            if ((int) Build.VERSION.SdkInt >= 21)
            {
                this.Window.SetStatusBarColor(palette.PrimaryColorDark);
            }
        }

        private void RotationWeekPickerOnClick(object sender, EventArgs e)
        {
            new MaterialDialog.Builder(this)
                .Items(this.ViewModel.RotationWeeks.Select(x => x.Item2).ToArray())
                .ItemsCallbackSingleChoice(
                    this.ViewModel.InputItem.RotationWeek.GetValueOrDefault(),
                    (dialog, view, position, text) =>
                    {
                        dialog.Dismiss();

                        // The dialog can outlive the view model or its item, so both are checked
                        // before writing.
                        if (this.ViewModel?.InputItem != null)
                        {
                            // The item's position in the list is stored as the rotation week. This
                            // relies on the list order matching the week values.
                            this.ViewModel.InputItem.RotationWeek = position;
                        }

                        return true;
                    })
                .Show();
        }

        private void RotationDaysPickerOnClick(object sender, EventArgs e)
        {
            var rDays = this.ViewModel.RotationDays;
            var selectedDays = this.ViewModel.InputItem.RotationDays.GetValueOrDefault();
            MaterialDialog dialog = null;

            MaterialDialog.Builder builder = new MaterialDialog.Builder(this)
                .Title(Resource.String.setRotationDays)
                .Items(rDays.Select(x => x.Item2).ToArray())
                .AlwaysCallMultiChoiceCallback()
                .ItemsCallbackMultiChoice(rDays.Where(x => selectedDays.HasFlag((RotationDays)x.Item1)).Select(x => new Java.Lang.Integer(x.Item3)).ToArray(), this)
                .Callback(new DialogHelper.ButtonCallbackShim(() =>
                {
                    // The dialog variable is assigned only after Build, so a callback that arrives
                    // before then is ignored.
                    if (dialog == null) return;

                    var rDayIndexes = dialog.GetSelectedIndices();
                    // The flag for each ticked entry is 1 shifted left by its position. For
                    // example, positions 0 and 2 give 1 | 4 = 5. This assumes the list order
                    // matches the bit order.
                    var days = rDayIndexes.Select(x => 1 << x.IntValue());

                    if (this.ViewModel.InputItem != null)
                    {
                        // Aggregate throws on an empty sequence. This line is only reached through
                        // OK, and OK is disabled when nothing is ticked.
                        this.ViewModel.InputItem.RotationDays = (RotationDays)days.Aggregate((x, y) => x | y);
                    }
                }))
                .PositiveText(Resource.String.ok)
                .NegativeText(Resource.String.cancel);

            dialog = builder.Build();
            // Sets the starting state of OK to match the preselection. OnSelection keeps it up to
            // date as the user ticks and unticks.
            dialog.GetActionButton(DialogAction.Positive).Enabled = 1 <= dialog.GetSelectedIndices().Length;
            dialog.Show();
        }

        public bool OnSelection(MaterialDialog dialog, Java.Lang.Integer[] positions, Java.Lang.ICharSequence[] items)
        {
            dialog.GetActionButton(DialogAction.Positive).Enabled = 1 <= positions.Length;
            // Returning true accepts the change to the selection.
            return true;
        }
        
        private void SetDaysText()
        {
            if (this.ViewModel?.InputItem == null || this.ViewModel.RotationDays == null)
            {
                return;
            }

            var cTime = this.ViewModel.InputItem;
            string text = null;

            if (cTime.RotationDays != null)
            {
                // A value of zero, meaning no days, leaves the text as null, the same as when no
                // days are set.
                if (cTime.RotationDays > 0)
                {
                    text = string.Join(", ", this.ViewModel.RotationDays
                        .Where(rDay => cTime.RotationDays.Value.HasFlag((RotationDays)rDay.Item1))
                        .Select(rDay => rDay.Item2));
                }
            }
            
            _rotationDaysPicker.Text = text;
        }
    }
}

/*
 * Android screen for editing a class, built on the subject-dependent input base. OnCreate inflates
 * the layout and attaches a list adapter for the class times; deleting a time and tapping a time
 * both run view model commands. It also finds the colour and styling controls. Invalidate sets the
 * name hint by whether the user is a teacher and, for teachers with a loaded item, repaints the
 * colour indicator. Invalidate runs from OnCreate and again after the view model loads, because
 * either can happen first. The colour button opens a picker dialog, and its choice returns through
 * OnColorSet.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using FenleDor.Data;
using FenleDor.Droid.Common;
using FenleDor.Droid.Fragments.Dialogs;
using FenleDor.Droid.Widgets;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Input;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using AView = Android.Views.View;
using Android.Graphics;
using FenleDor.Data.UI;
using MvvmCross.Plugin.Color.Platforms.Android;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;

namespace FenleDor.Droid.Views.Input
{
    [Activity(Label = "Class Input")]
    public class ClassInputView : SubjectDependentInputView<Class, ClassInputViewModel>,
        ColorPickerDialogFragment.IOnColorSetListener
    {
        private AView _colorIndicator;
        private Button _colorButton;
        private Button _newTimeButton;
        private CalvezaSwitch _startEndDatesSwitch;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.class_input_view);

            
            var padHorz = Resources.GetDimensionPixelSize(Resource.Dimension.list_item_padHorz);

            // Update EditText horizontal padding
            FindViewById<EditText>(Resource.Id.name).SetPadding(padHorz, 0, padHorz, 0);

            // The adapter is created inside this registration so its item views bind against this
            // activity's binding context.
            using (new MvxBindingContextStackRegistration<IMvxAndroidBindingContext>(BindingContext))
            {
                // DeleteCommand is copied from the view model at this point, so the view model
                // must already be set when OnCreate runs.
                FindViewById<StaticListView>(Resource.Id.timesContainer).Adapter = new ClassTimeInputAdapter(this)
                {
                    DeleteCommand = ViewModel.DeleteTimeCommand
                };
            }

            // Tapping a time opens it for editing.
            FindViewById<StaticListView>(Resource.Id.timesContainer).OnItemClick += (s, e) => ViewModel.EditTimeCommand.Execute(e.DataContext);

            _colorIndicator = FindViewById(Resource.Id.color_indicator);
            _colorButton = FindViewById<Button>(Resource.Id.color_button);
            _colorButton.Click += this.ColorButtonOnClick;
            _colorButton.SetPadding(0, 0, 0, 0);

            _newTimeButton = FindViewById<Button>(Resource.Id.button_time);
            _startEndDatesSwitch = FindViewById<CalvezaSwitch>(Resource.Id.socs);
            
            // Fills in the hint and indicator now, in case the view model loaded before the layout
            // existed.
            this.Invalidate();
        }

        private void ColorButtonOnClick(object sender, System.EventArgs e)
        {
            // The picker gets the view model's colours and its current choice, and reports back
            // through OnColorSet on this activity.
            var fragment = new ColorPickerDialogFragment(this, ViewModel.Colors, ViewModel.SelectedColor)
            {
                ShowInheritFromSubject = true
            };

            fragment.Show(this.SupportFragmentManager, "color-picker");
        }

        protected override void ViewModelOnLoaded()
        {
            base.ViewModelOnLoaded();

            // Invalidate looks up views, so it is skipped while no layout is set; OnCreate calls
            // it once the layout is in place.
            if (this.ContentViewSet)
            {
                this.Invalidate();
            }
        }

        protected override string GetViewTitle(bool isNew)
        {
            return !isNew ? "Edit Class" : "New Class";
        }

        protected override AcademicSchedulePickerDialogFragment GetAcademicSchedulePicker()
        {
            return new AcademicSchedulePickerDialogFragment(this, this, this.ViewModel.AcademicYears, this.ViewModel.SelectedSchedule,
                "The selected year or term will determine how long this class will exist in your timetable for and the subjects that appear in the dropdown.");
        }

        private void Invalidate()
        {
            // Nothing can be decided until the user is known; the hint needs only the user, the
            // indicator also needs InputItem.
            if (this.ViewModel == null || this.ViewModel.User == null) return;

            var isTeacher = this.ViewModel.User.IsTeacher;

            this.FindViewById<TextView>(Resource.Id.name).Hint = isTeacher ? "Name / Module" : "Module";

            if (this.ViewModel.InputItem == null) return;
                
            // Only teachers get the colour indicator repainted here.
            if (isTeacher) this.UpdateColorIndicator();
        }

        protected override void SetColor(MaterialPalette palette)
        {
            base.SetColor(palette);

            // SetColor can run before OnCreate has found these views, so both are checked before
            // use.
            if (_newTimeButton != null && _startEndDatesSwitch != null)
            {
                _newTimeButton.SetTextColor(palette.PrimaryColor);
                _startEndDatesSwitch.CheckedTintColor = palette.PrimaryColor;
            }
        }

        private void UpdateColorIndicator()
        {
            if (_colorIndicator == null) return;

            // Mutate gives this background drawable its own state, so the multiply filter does not
            // tint other views sharing it. The indicator shows ViewModel.Color, while the button
            // label depends only on whether SelectedColor is set: set gives the clear action, null
            // gives the other label.
            _colorIndicator.Background.Mutate().SetColorFilter(this.ViewModel.Color.ToNativeColor(), PorterDuff.Mode.Multiply);
            _colorButton.SetText(this.ViewModel.SelectedColor != null ? Resource.String.action_clear : Resource.String.colorInherit_colorClass);
        }

        public void OnColorSet(UserColor color)
        {
            // The indicator is repainted directly after the colour is stored.
            this.ViewModel.SelectedColor = color;
            this.UpdateColorIndicator();
        }
    }
}

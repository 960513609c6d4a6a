/*
 * Builds a filter dialog with two buttons that show the view model's selected schedule and
 * subject. Each button opens the matching picker with this fragment as the listener. A pick is
 * written back to the view model, and the button texts are refreshed through Invalidate.
 * Invalidate does nothing until OnCreateDialog has captured the dialog view, so ViewModel may be
 * set before the dialog exists. The task and exam subclasses supply their view models through
 * NewInstance.
 */
using System;
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using GarlaTix.MaterialDialogs;
using FenleDor.Data;
using FenleDor.Droid.Common;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Base;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace FenleDor.Droid.Fragments.Dialogs
{
    public abstract class EntityListFilterDialogFragment<T> : DialogFragment, AcademicSchedulePickerDialogFragment.IOnScheduleSetListener, SubjectPickerDialogFragment.IOnSubjectSetListener where T : SubjectDependentEntity, new()
    {
        #region Fields

        private View _dialogView;

        #endregion

        #region Props

        private BaseEntitiesViewModel<T> _viewModel;

        /// <summary>
        /// Setting the view model refreshes the button texts at once if the dialog view already
        /// exists.
        /// </summary>
        public BaseEntitiesViewModel<T> ViewModel
        {
            get { return _viewModel; }
            set
            {
                _viewModel = value;
                Invalidate();
            }
        }

        #endregion

        #region Constructors

        protected EntityListFilterDialogFragment() { }

        /// <summary>
        /// The Android runtime uses this constructor when it wraps an existing Java instance.
        /// </summary>
        protected EntityListFilterDialogFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        #endregion

        #region Methods

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = new MaterialDialog.Builder(Activity)
                .Title(Resource.String.action_filter)
                .CustomView(Resource.Layout.dialog_entity_list_filter, false)
                .Build();

            // The view must be captured here before Invalidate can find the buttons.
            _dialogView = dialog.View;

            var schedulePicker = _dialogView.FindViewById<AppCompatButton>(Resource.Id.schedule_picker);
            var subjectPicker = _dialogView.FindViewById<AppCompatButton>(Resource.Id.subject_picker);

            schedulePicker.Click += this.SchedulePickerOnClick;
            subjectPicker.Click += this.SubjectPickerOnClick;

            // The first matching state wins, and an empty state array matches anything. Listing
            // pressed first gives the activated colour while pressed and the normal colour
            // otherwise.
            if (OS.HasLollipops)
            {
                var value = new TypedValue();

                // One TypedValue is reused, so each Data value is read right after its own
                // ResolveAttribute call.
                Activity.Theme.ResolveAttribute(Android.Resource.Attribute.ColorControlNormal, value, true);
                int colorControlNormal = value.Data;

                Activity.Theme.ResolveAttribute(Android.Resource.Attribute.ColorControlActivated, value, true);
                int colorControlActivated = value.Data;

                var tintStateList = new ColorStateList(
                    new[]
                    {
                        new[] {Android.Resource.Attribute.StatePressed},
                        new int[0]
                    },
                    new[]
                    {
                        colorControlActivated,
                        colorControlNormal
                    });

                schedulePicker.SupportBackgroundTintList = tintStateList;
                subjectPicker.SupportBackgroundTintList = tintStateList;
            }

            // This fills the button texts from a ViewModel that was set before the dialog view
            // existed.
            this.Invalidate();

            return dialog;
        }

        private void SchedulePickerOnClick(object sender, EventArgs e)
        {
            // ViewModel must be set by this point, because its collections and selection are read
            // directly. ShowNew false hides the add button.
            new AcademicSchedulePickerDialogFragment(
                    Activity,
                    this,
                    ViewModel.AcademicYears,
                    ViewModel.SelectedSchedule,
                    ViewModel.ScheduleSelectionHelpText)
                {
                    TitleResId = Resource.String.action_isolate_by_schedule,
                    ShowNew = false
                }
                .Show(Activity.SupportFragmentManager, "schedule-picker");
        }

        private void SubjectPickerOnClick(object sender, EventArgs e)
        {
            // ShowNone adds a way to clear the subject filter, and that choice comes back through
            // OnSubjectSet.
            new SubjectPickerDialogFragment(Activity, this, ViewModel.Subjects, ViewModel.SelectedSubject)
            {
                TitleResId = Resource.String.action_isolate_by_subject,
                ShowNew = false,
                ShowNone = true
            }.Show(Activity.SupportFragmentManager, "subject-picker");
        }

        private void Invalidate()
        {
            if (_dialogView == null) return;

            var textViewSchedulePicker = _dialogView.FindViewById<Button>(Resource.Id.schedule_picker);
            var textViewSubjectPicker = _dialogView.FindViewById<Button>(Resource.Id.subject_picker);
            var viewModel = ViewModel;

            // Without a selected schedule, the placeholder string is shown instead of the view
            // model's text.
            textViewSchedulePicker.Text = viewModel?.SelectedSchedule != null
                ? viewModel.SelectedScheduleText
                : this.Resources.GetString(Resource.String.chosen_schedule_empty);

            // A missing view model, subject or name all fall back to the placeholder.
            textViewSubjectPicker.Text = viewModel?.SelectedSubject?.Name == null
                ? this.Resources.GetString(Resource.String.chosen_subject_empty)
                : viewModel.SelectedSubject.Name;
        }

        #endregion

        #region IOnScheduleSetListener Members

        /// <summary>
        /// The pick is dropped when no view model is set. Otherwise it updates the filter and the
        /// button text.
        /// </summary>
        public void OnScheduleSet(IAcademicSchedule schedule)
        {
            var viewModel = ViewModel;

            if (viewModel != null)
            {
                viewModel.SelectedSchedule = schedule;

                Invalidate();
            }
        }

        #endregion

        #region IOnSubjectSetListener Members

        public void OnSubjectSet(Subject subject)
        {
            var viewModel = ViewModel;

            if (viewModel != null)
            {
                viewModel.SelectedSubject = subject;

                Invalidate();
            }
        }

        #endregion
    }

    /// <summary>
    /// Fixes the Java class name the Android runtime uses for this type.
    /// </summary>
    [Android.Runtime.Register("fenledor.droid.fragments.dialogs.TaskListFilterDialogFragment")]
    public class TaskListFilterDialogFragment : EntityListFilterDialogFragment<Task>
    {
        #region Constructors

        public TaskListFilterDialogFragment()
        {
        }

        protected TaskListFilterDialogFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Setting ViewModel through the property runs Invalidate, which does nothing until the
        /// dialog exists.
        /// </summary>
        public static TaskListFilterDialogFragment NewInstance(TasksViewModel viewModel)
        {
            return new TaskListFilterDialogFragment
            {
                ViewModel = viewModel
            };
        }

        #endregion
    }

    [Android.Runtime.Register("fenledor.droid.fragments.dialogs.ExamList")]
    public class ExamListFilterDialogFragment : EntityListFilterDialogFragment<Exam>
    {
        #region Constructors

        public ExamListFilterDialogFragment()
        {
        }

        protected ExamListFilterDialogFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public static ExamListFilterDialogFragment NewInstance(ExamsViewModel viewModel)
        {
            return new ExamListFilterDialogFragment
            {
                ViewModel = viewModel
            };
        }

        #endregion
    }
}

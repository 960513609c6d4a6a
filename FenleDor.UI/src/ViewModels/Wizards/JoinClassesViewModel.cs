/*
 * Runs a multi-step wizard for finding school classes and joining them. Step values are
 * zero-based: step 0 picks a year or term and whether to search by teacher or subject, step 1
 * loads and selects teachers or subjects, step 2 loads and selects their classes, and step 3 lists
 * the chosen class times and confirms. OnStepChanging gates forward moves. OnStepChanged starts
 * loading data for the step being entered. The selection collections notify the Next command, so
 * the button follows the current selection. Each loader is async void, shows IsBusy while it runs,
 * and reports failure through its own error flag that a matching retry command clears by running
 * the load again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using FenleDor.Data;
using FenleDor.Data.Schools;
using FenleDor.Diagnostics;
using FenleDor.Extensions;
using FenleDor.Messaging;
using FenleDor.Net;
using FenleDor.ObjectModel;
using FenleDor.Resources;
using FenleDor.Sync;
using FenleDor.UI.Models;
using FenleDor.UI.Services;
using FenleDor.UI.ViewModels.Dialogs;

namespace FenleDor.UI.ViewModels.Wizards
{
    [Screen(BackStackPushMode = NavigationBackStackPushMode.ReplaceOnPush)]
    public class JoinClassesViewModel : WizardViewModel
    {
        readonly ISchoolResource _schoolResource;

        bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                if (_isBusy == value) return;
                _isBusy = value;
                // HasTeachersOrSubjects reads IsBusy, so it has to be re-raised whenever busy
                // state flips.
                RaisePropertyChanged(() => HasTeachersOrSubjects);
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public override int StepCount => 5;

        /// <summary>
        /// Step 3 is the confirmation step, where pressing Next joins the classes instead of
        /// advancing normally.
        /// </summary>
        public string NextText => this.Step == 3 ? "Confirm" : "Next";

        #region Step 1

        ObservableCollection<AcademicYear> _academicYears;
        public ObservableCollection<AcademicYear> AcademicYears
        {
            get { return _academicYears; }
            private set
            {
                if (Equals(AcademicYears, value)) return;
                _academicYears = value;
                RaisePropertyChanged(() => AcademicYears);
            }
        }

        IAcademicSchedule _selectedSchedule;
        public IAcademicSchedule SelectedSchedule
        {
            get { return _selectedSchedule; }
            set
            {
                if (Equals(_selectedSchedule, value)) return;
                _selectedSchedule = value;
                RaisePropertyChanged(() => SelectedScheduleText);
                RaisePropertyChanged(() => SelectedSchedule);
            }
        }

        /// <summary>
        /// With no schedule selected, for example when no academic year is marked current, the
        /// fallback text is shown.
        /// </summary>
        public string SelectedScheduleText => SelectedSchedule?.ToString() ?? "No year/term";

        JoinClassesFindMode _findMode;
        public JoinClassesFindMode FindMode
        {
            get { return _findMode; }
            private set
            {
                if (_findMode == value) return;
                _findMode = value;
                RaisePropertyChanged(() => IsFindModeTeacher);
                RaisePropertyChanged(() => FindModeText);
                RaisePropertyChanged(() => FindModeAsString);
                RaisePropertyChanged(() => HasTeachersOrSubjects);
                RaisePropertyChanged(() => IsFindModeSubject);
                RaisePropertyChanged(() => FindMode);
            }
        }

        public bool IsFindModeTeacher => this.FindMode == JoinClassesFindMode.Teacher;

        public bool IsFindModeSubject => this.FindMode == JoinClassesFindMode.Subject;

        public string FindModeText => this.IsFindModeTeacher ? "teachers" : "subjects";

        public string FindModeAsString => this.IsFindModeTeacher ? "teacher" : "subject";

        MvxCommand<JoinClassesFindMode> _findModeCommand;
        public ICommand FindModeCommand
        {
            get { return _findModeCommand ?? (_findModeCommand = new MvxCommand<JoinClassesFindMode>(this.SetFindMode)); }
        }
        /// <summary>
        /// Choosing a mode advances straight to the next step. Step 0 has no gate in
        /// OnStepChanging, so the mode itself is what moves the wizard on.
        /// </summary>
        void SetFindMode(JoinClassesFindMode mode)
        {
            this.FindMode = mode;
            this.NextStep();
        }

        /// <summary>
        /// Only academic years with a SchoolId are loaded. The method is started from Start without
        /// being awaited, so AcademicYears is null until the load finishes, and SetCurrentSchedule
        /// runs only after it.
        /// </summary>
        async void InitStep1()
        {
            using (var academicYearRepository = new AcademicYearRepository())
            {
                var academicYears = await academicYearRepository.GetAllNonDeletedAsync(x => x.SchoolId != null);

                this.AcademicYears = academicYears.ToObservableCollection();

                this.SetCurrentSchedule();
            }
        }

        /// <summary>
        /// The first year marked current wins. If it has a current term, that term is selected;
        /// otherwise the year itself is selected. For example, with a current year whose terms are
        /// all non-current, the year is selected. With no current year at all, the selection is
        /// cleared.
        /// </summary>
        void SetCurrentSchedule()
        {
            if (this.AcademicYears == null) return;

            foreach (var year in this.AcademicYears)
            {
                if (year.IsCurrent)
                {
                    // A null Terms list gives a null result, which GetValueOrDefault turns into
                    // false, so the year is used.
                    if ((year.Terms?.Any()).GetValueOrDefault())
                    {
                        foreach (var term in year.Terms)
                        {
                            if (term.IsCurrent)
                            {
                                this.SelectedSchedule = term;
                                return;
                            }
                        }
                    }

                    this.SelectedSchedule = year;
                    return;
                }
            }

            this.SelectedSchedule = null;
        }

        #endregion

        #region Step 2

        bool _step2HasErrored;
        public bool Step2HasErrored
        {
            get { return _step2HasErrored; }
            private set
            {
                if (_step2HasErrored == value) return;
                _step2HasErrored = value;
                RaisePropertyChanged(() => HasTeachersOrSubjects);
                RaisePropertyChanged(() => Step2HasErrored);
            }
        }

        ObservableCollection<Teacher> _teachers;
        public ObservableCollection<Teacher> Teachers
        {
            get { return _teachers; }
            private set
            {
                if (Equals(Teachers, value)) return;
                _teachers = value;
                RaisePropertyChanged(() => HasTeachersOrSubjects);
                RaisePropertyChanged(() => Teachers);
            }
        }

        ObservableCollection<Subject> _subjects;
        public ObservableCollection<Subject> Subjects
        {
            get { return _subjects; }
            private set
            {
                if (Equals(Subjects, value)) return;
                _subjects = value;
                RaisePropertyChanged(() => HasTeachersOrSubjects);
                RaisePropertyChanged(() => Subjects);
            }
        }

        readonly ObservableCollection<object> _selectedTeachers = new ObservableCollection<object>();
        public ObservableCollection<object> SelectedTeachers => _selectedTeachers;

        readonly ObservableCollection<object> _selectedSubjects = new ObservableCollection<object>();
        public ObservableCollection<object> SelectedSubjects => _selectedSubjects;

        /// <summary>
        /// Also true while loading or after an error, so it is false only when no load is running
        /// or has failed and the list for the current mode is null or empty.
        /// </summary>
        public bool HasTeachersOrSubjects => this.IsBusy || this.Step2HasErrored ||
                                             (this.IsFindModeTeacher && this.Teachers != null && this.Teachers.Count > 0) ||
                                             (this.IsFindModeSubject && this.Subjects != null && this.Subjects.Count > 0);

        /// <summary>
        /// Runs each time step 1 is entered going forward, and again on retry. Previous selections
        /// are cleared first, because the list they came from is about to be replaced. Only the
        /// list for the current mode is fetched and set; the other mode's list keeps whatever it
        /// held.
        /// </summary>
        async void InitStep2()
        {
            this.IsBusy = true;
            this.Step2HasErrored = false;

            SelectedTeachers.Clear();
            SelectedSubjects.Clear();

            try
            {
                if (this.IsFindModeTeacher)
                {
                    var teachers = await _schoolResource.GetTeachersAsync();

                    // Sorted by full name so the list order does not depend on the order of the
                    // server response.
                    this.Teachers = new ObservableCollection<Teacher>(teachers.OrderBy(x => x.FullName));
                }
                else
                {
                    var subjects = await _schoolResource.GetSubjectsAsync();

                    this.Subjects = new ObservableCollection<Subject>(subjects.OrderBy(x => x.Name));
                }
            }
            catch (System.Exception)
            {
                this.Step2HasErrored = true;
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        MvxCommand _step2RetryCommand;
        public ICommand Step2RetryCommand
        {
            // Retry repeats the whole load, including clearing the selections.
            get { return _step2RetryCommand ?? (_step2RetryCommand = new MvxCommand(this.InitStep2)); }
        }

        #endregion
        
        #region Step 3

        bool _step3HasErrored;
        public bool Step3HasErrored
        {
            get { return _step3HasErrored; }
            private set
            {
                if (_step3HasErrored == value) return;
                _step3HasErrored = value;
                RaisePropertyChanged(() => Step3HasErrored);
            }
        }

        IEnumerable<IGrouping<string, Class>> _groupedClasses;
        public IEnumerable<IGrouping<string, Class>> GroupedClasses
        {
            get { return _groupedClasses; }
            private set
            {
                if (Equals(GroupedClasses, value)) return;
                _groupedClasses = value;
                RaisePropertyChanged(() => GroupedClasses);
            }
        }

        IEnumerable<Class> _classes;
        public IEnumerable<Class> Classes
        {
            get { return _classes; }
            private set
            {
                if (Equals(Classes, value)) return;
                _classes = value;
                RaisePropertyChanged(() => Classes);
            }
        }

        readonly ObservableCollection<object> _selectedClasses = new ObservableCollection<object>();
        public ObservableCollection<object> SelectedClasses => _selectedClasses;

        /// <summary>
        /// Runs on entering step 2. Classes is cleared and the selection emptied before fetching,
        /// so nothing from an earlier pass stays visible while the new load runs.
        /// </summary>
        async void InitStep3()
        {
            this.IsBusy = true;
            this.Step3HasErrored = false;

            this.Classes = null;
            SelectedClasses.Clear();
            
            try
            {
                if (this.IsFindModeTeacher)
                {
                    var teachers = SelectedTeachers.Cast<Teacher>().ToList();
                    var classes = await _schoolResource.GetClassesForTeachersAsync(teachers, this.SelectedSchedule);

                    // Both values are lazy LINQ sequences over the fetched list. There is one
                    // group per selected teacher, in name order, holding that teacher's classes
                    // matched by Id. A selected teacher with no classes still gets a group, which
                    // is simply empty.
                    this.Classes = classes.OrderBy(x => x.Teacher.FullName);
                    this.GroupedClasses = teachers.OrderBy(x => x.FullName)
                        .Select(x => new Grouping<string, Class>(x.FullName, this.Classes.Where(y => y.Teacher.Id == x.Id)));
                }
                else
                {
                    var subjects = SelectedSubjects.Cast<Subject>().ToList();
                    var classes = await _schoolResource.GetClassesForSubjectsAsync(subjects, this.SelectedSchedule);

                    this.Classes = classes.OrderBy(x => x.Subject.Name);
                    // The subject path matches classes by SubjectGuid rather than by an Id,
                    // grouping under each selected subject's name.
                    this.GroupedClasses = subjects.OrderBy(x => x.Name)
                        .Select(x => new Grouping<string, Class>(x.Name, this.Classes.Where(y => y.SubjectGuid == x.Guid)));
                }
            }
            catch (System.Exception)
            {
                this.Step3HasErrored = true;
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        MvxCommand _step3RetryCommand;
        public ICommand Step3RetryCommand
        {
            get { return _step3RetryCommand ?? (_step3RetryCommand = new MvxCommand(this.InitStep3)); }
        }

        #endregion

        #region Step 4

        IEnumerable<IGrouping<string, ClassTime>> _groupedClassTimes;
        public IEnumerable<IGrouping<string, ClassTime>> GroupedClassTimes
        {
            get { return _groupedClassTimes; }
            private set
            {
                if (Equals(GroupedClassTimes, value)) return;
                _groupedClassTimes = value;
                RaisePropertyChanged(() => GroupedClassTimes);
            }
        }

        bool _step4HasErrored;
        public bool Step4HasErrored
        {
            get { return _step4HasErrored; }
            private set
            {
                if (_step4HasErrored == value) return;
                _step4HasErrored = value;
                RaisePropertyChanged(() => Step4HasErrored);
            }
        }

        MvxCommand _step4RetryCommand;
        public ICommand Step4RetryCommand
        {
            // Retry on the last step repeats the join itself, not InitStep4.
            get { return _step4RetryCommand ?? (_step4RetryCommand = new MvxCommand(this.JoinClasses)); }
        }

        /// <summary>
        /// Builds one group per selected class, titled with the class title and holding its times,
        /// in the order the classes were selected.
        /// </summary>
        void InitStep4()
        {
            this.GroupedClassTimes = SelectedClasses.Cast<Class>()
                .Select(x => new Grouping<string, ClassTime>(x.Title, x.Times));
        }

        /// <summary>
        /// Called when Next is pressed on step 3 and by Step4RetryCommand. The selected classes are
        /// sorted by subject name and joined through the repository. On failure Step4HasErrored is
        /// set and the wizard stays on step 3.
        /// </summary>
        async void JoinClasses()
        {
            this.IsBusy = true;
            this.Step4HasErrored = false;

            try
            {
                using (var classRepo = new ClassRepository())
                {
                    var classes = SelectedClasses.Cast<Class>()
                        .OrderBy(x => x.Subject.Name)
                        .ToList();

                    await classRepo.Join(classes);
                }

                // A message without an entity has the lists of classes reload.
                Messenger.Publish(new EntityEventMessage<Class>(this, null, ItemAction.Add));

                // The step changes only here, after the join has succeeded, because OnStepChanging
                // cancelled the original move from step 3.
                ChangeStep(1, noInternalEvents: true);
            }
            catch (System.Exception)
            {
                this.Step4HasErrored = true;
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        #endregion
        
        public JoinClassesViewModel(ISchoolResource schoolResource)
        {
            _schoolResource = schoolResource;

            // Any add or remove in a selection list re-evaluates whether Next is enabled.
            this.SelectedTeachers.CollectionChanged += RaiseCanExecuteChanged;
            this.SelectedSubjects.CollectionChanged += RaiseCanExecuteChanged;
            this.SelectedClasses.CollectionChanged += RaiseCanExecuteChanged;
        }

        void RaiseCanExecuteChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Refreshes both the command's CanExecute and the bindable CanGoNext property, so
            // bindings on either one update.
            this.NextStepCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => this.CanGoNext);
        }

        public override void Start()
        {
            base.Start();

            // Step 0's data load starts as soon as the view model starts.
            this.InitStep1();
        }

        protected override void OnStepChanging(StepChangingEventArgs e)
        {
            // Only forward moves are checked; going back is never cancelled here.
            if (!e.IsForward) return;

            switch (e.CurrentStep)
            {
                case 1:
                    // The move from step 1 is cancelled when nothing is selected in the list for
                    // the current mode.
                    e.Cancel = (this.IsFindModeTeacher && this.SelectedTeachers.Count == 0) ||
                               (this.IsFindModeSubject && this.SelectedSubjects.Count == 0);
                    break;
                case 2:
                    e.Cancel = this.SelectedClasses.Count == 0;
                    break;
                case 3:
                    this.JoinClasses();
                    // Always cancelled, because JoinClasses advances on its own once the join
                    // succeeds.
                    e.Cancel = true;
                    break;
            }
        }

        protected override void OnStepChanged(StepChangedEventArgs e)
        {
            // Going back does not reload anything, so returning to an earlier step keeps its lists
            // as they were.
            if (!e.IsForward) return;

            switch (e.NewStep)
            {
                case 1:
                    this.InitStep2();
                    break;
                case 2:
                    this.InitStep3();
                    break;
                case 3:
                    this.InitStep4();
                    break;
            }
        }

        /// <summary>
        /// Uses the same selection rules as OnStepChanging, so the Next button's enabled state
        /// matches whether the move would actually be accepted. Other steps use the base rule.
        /// </summary>
        protected override bool GetCanGoNext()
        {
            switch (this.Step)
            {
                case 1:
                    return (this.IsFindModeTeacher && this.SelectedTeachers != null && this.SelectedTeachers.Any()) ||
                           (this.IsFindModeSubject && this.SelectedSubjects != null && this.SelectedSubjects.Any());
                case 2:
                    return this.SelectedClasses != null && this.SelectedClasses.Any();
            }

            return base.GetCanGoNext();
        }
        
        protected override MvxInpcInterceptionResult InterceptRaisePropertyChanged(PropertyChangedEventArgs e)
        {
            // NextText depends on Step, so it is re-raised whenever Step changes.
            if (e.PropertyName == nameof(this.Step))
            {
                RaisePropertyChanged(() => this.NextText);
            }
            else if (e.PropertyName.In(nameof(Teachers), nameof(Subjects), nameof(SelectedTeachers), nameof(SelectedSubjects), nameof(Classes), nameof(SelectedClasses)))
            {
                this.NextStepCommand.RaiseCanExecuteChanged();
            }

            return base.InterceptRaisePropertyChanged(e);
        }
    }
}

/*
 * Backs a schedule screen: it keeps the list of academic years, the selected year or term, and the
 * subjects, classes and holidays filtered to that selection. StartAsync reads the feature flags
 * and then calls Invalidate, which reloads the years and picks a selection. Each change of
 * SelectedSchedule runs OnSelectedScheduleChanged, which reloads subjects, then classes, then
 * holidays. Entity messages and completed syncs either patch the bound collections in place or
 * fall back to Invalidate. The empty-state texts and the commands' CanExecute states are
 * recomputed after these reloads so the view follows the data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Exceptions;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using FenleDor.Data;
using FenleDor.Messaging;
using FenleDor.Sync;
using FenleDor.UI.Data;
using FenleDor.UI.Helpers;
using FenleDor.UI.ViewModels.Base;
using FenleDor.UI.ViewModels.Input;
using FenleDor.UI.ViewModels.Wizards;
using FenleDor.Utility;

namespace FenleDor.UI.ViewModels {
    /// <summary>
    /// The whole selection lives in the single _selectedSchedule field. SelectedYear and
    /// SelectedTerm are views over it, so setting either one replaces the selection rather than
    /// keeping a separate year and term.
    /// </summary>
    public sealed class ScheduleViewModel : BaseViewModel {
        private readonly IFeatureService _featureService;
        private readonly IClassRepository _classRepository;
        private readonly ISubjectRepository _subjectRepository;
        private readonly IAcademicYearRepository _academicYearRepository;

        /// <summary>
        /// Set only by SetShowLonely, together with LonelyText and LonelySubText. It is true when
        /// there are no years and either the school is managed or there are no classes.
        /// </summary>
        private bool _showLonely;
        public bool ShowLonely {
            get => _showLonely;
            private set {
                if (_showLonely == value) return;

                _showLonely = value;
                RaisePropertyChanged(() => ShowLonely);
            }
        }

        /// <summary>
        /// True only when no years are loaded and CanAddYears holds. It is recomputed in
        /// SetShowLonely, so a change to CanAddYears shows here only after the next years reload.
        /// </summary>
        private bool _showNewYearButton;
        public bool ShowNewYearButton {
            get => _showNewYearButton;
            private set {
                if (_showNewYearButton == value) return;

                _showNewYearButton = value;
                RaisePropertyChanged(() => ShowNewYearButton);
            }
        }

        private string _lonelyText;
        public string LonelyText {
            get => _lonelyText;
            private set {
                if (String.Equals(_lonelyText, value, StringComparison.Ordinal)) return;

                _lonelyText = value;
                RaisePropertyChanged(() => LonelyText);
            }
        }

        private string _lonelySubText;
        public string LonelySubText {
            get => _lonelySubText;
            private set {
                if (String.Equals(_lonelySubText, value, StringComparison.Ordinal)) return;

                _lonelySubText = value;
                RaisePropertyChanged(() => LonelySubText);
            }
        }

        /// <summary>
        /// Created empty on first read so callers can enumerate it before the first load. Replacing
        /// it also raises SelectedScheduleText, because that text depends on whether any years
        /// exist.
        /// </summary>
        private ObservableCollection<AcademicYear> _academicYears;
        public ObservableCollection<AcademicYear> AcademicYears {
            get => _academicYears ?? (_academicYears = new ObservableCollection<AcademicYear>());
            private set {
                if (Equals(AcademicYears, value)) return;

                _academicYears = value;
                RaisePropertyChanged(() => SelectedScheduleText);
                RaisePropertyChanged(() => AcademicYears);
            }
        }


        /// <summary>
        /// The == true comparison turns both a null SelectedYear and a null result into false.
        /// </summary>
        public bool CanModifyYear => SelectedYear?.CanBeEditedBy(User) == true;

        /// <summary>
        /// A selected year returns itself and a selected term returns its parent Year. Setting a
        /// year replaces any selected term, then raises the members that depend on the year.
        /// </summary>
        public AcademicYear SelectedYear {
            get {
                if (_selectedSchedule == null) return null;

                return _selectedSchedule as AcademicYear ?? ((AcademicTerm) _selectedSchedule).Year;
            }
            set {
                if (Equals(SelectedYear, value)) return;

                SelectedSchedule = value;

                RaisePropertyChanged(() => CanModifyYear);
                RaisePropertyChanged(() => CanAddHoliday);
                RaisePropertyChanged(() => NewHolidayCommand);
                RaisePropertyChanged(() => EditHolidayCommand);
                RaisePropertyChanged(() => EditAcademicYearCommand);
                RaisePropertyChanged(() => SelectedYear);
            }
        }

        /// <summary>
        /// Returns null when a year is selected. Setting null while a year is selected leaves the
        /// year in place, so clearing the term binding does not clear the year; setting null while
        /// a term is selected clears the whole selection.
        /// </summary>
        public AcademicTerm SelectedTerm {
            get => SelectedSchedule as AcademicTerm;
            set {
                if (Equals(SelectedTerm, value)) return;

                if (value == null && _selectedSchedule is AcademicYear) {
                } else {
                    SelectedSchedule = value;
                }

                RaisePropertyChanged(() => SelectedTerm);
            }
        }

        private IAcademicSchedule _selectedSchedule;
        public IAcademicSchedule SelectedSchedule {
            get => _selectedSchedule;
            set {
                // The old value is captured before SetProperty overwrites the field. The change
                // handler runs only when SetProperty reports a change, so assigning the current
                // value again reloads nothing.
                var oldSchedule = _selectedSchedule;

                if (SetProperty(ref _selectedSchedule, value)) {
                    OnSelectedScheduleChanged(oldSchedule, value);
                }
            }
        }

        /// <summary>
        /// With no selection the placeholder text is shown only when years exist; with no years at
        /// all the text is null.
        /// </summary>
        public string SelectedScheduleText {
            get {
                if (SelectedSchedule == null) {
                    return AcademicYears.Any() ? "No year/term" : null;
                }

                return SelectedSchedule.ToString();
            }
        }

        private bool _isCurrentSchedule;
        public bool IsCurrentSchedule {
            get => _isCurrentSchedule;
            set => SetProperty(ref _isCurrentSchedule, value);
        }

        /// <summary>
        /// Compares by Guid, so a separate instance of the same year or term from the repository
        /// still counts as current. With no selection the flag is cleared without querying the
        /// repository.
        /// </summary>
        public async Task SetIsCurrentScheduleAsync() {
            var schedule = SelectedSchedule;

            if (schedule == null) {
                IsCurrentSchedule = false;
                return;
            }

            var currentSchedule = await _academicYearRepository.GetCurrentScheduleAsync();

            IsCurrentSchedule = currentSchedule != null && currentSchedule.Guid == schedule.Guid;
        }

        private MvxCommand<IAcademicSchedule> _selectedScheduleCommand;
        /// <summary>
        /// Routes the command parameter into SelectedSchedule, which starts the same reload as
        /// setting the property directly.
        /// </summary>
        public ICommand SelectedScheduleCommand => Command.Create(ref _selectedScheduleCommand, this.SetSelectedSchedule);

        private void SetSelectedSchedule(IAcademicSchedule academicSchedule) {
            this.SelectedSchedule = academicSchedule;
        }

        private ObservableCollection<Subject> _subjects;
        public ObservableCollection<Subject> Subjects {
            get => _subjects;
            private set {
                if (Equals(Subjects, value)) return;

                _subjects = value;
                RaisePropertyChanged(() => Subjects);
            }
        }

        /// <summary>
        /// Holds the same subjects as Subjects plus one placeholder at index 0 whose Color is
        /// "NULL". HasSelectedSubject and NewClass treat that placeholder as no subject.
        /// </summary>
        private ObservableCollection<Subject> _subjectsWithNull;
        public ObservableCollection<Subject> SubjectsWithNull {
            get => _subjectsWithNull;
            private set {
                if (Equals(SubjectsWithNull, value)) return;

                _subjectsWithNull = value;
                RaisePropertyChanged(() => SubjectsWithNull);
            }
        }

        private Subject _selectedSubject;
        public Subject SelectedSubject {
            get => _selectedSubject;
            set {
                if (Equals(_selectedSubject, value)) return;

                _selectedSubject = value;

                RaisePropertyChanged(() => HasSelectedSubject);
                RaisePropertyChanged(() => SelectedSubject);
            }
        }

        /// <summary>
        /// False both when nothing is selected and when the placeholder subject built in
        /// SetSubjectsByScheduleAsync is selected.
        /// </summary>
        public bool HasSelectedSubject => SelectedSubject != null && SelectedSubject.Color != "NULL";

        private ObservableCollection<Class> _classes;
        public ObservableCollection<Class> Classes {
            get => _classes ?? (_classes = new ObservableCollection<Class>());
            set {
                // The times of each incoming class are sorted before it is bound. An existing view
                // source is repointed at the new collection; otherwise ClassesViewSource picks up
                // the current collection on first read.
                value?.Apply(x => x.SortTimes());

                if (SetProperty(ref _classes, value) && _classesViewSource != null) {
                    _classesViewSource.Source = value;
                }
            }
        }

        private CollectionViewSource<Class> _classesViewSource;
        /// <summary>
        /// Built lazily over the current Classes collection and sorted by the class itself.
        /// </summary>
        public CollectionViewSource<Class> ClassesViewSource => _classesViewSource ?? (_classesViewSource = new CollectionViewSource<Class>(this.Classes, new SortDescription<Class>(x => x)));

        private bool _hasClassesWithoutSchedule;
        public bool HasClassesWithoutSchedule {
            get => _hasClassesWithoutSchedule;
            private set {
                if (_hasClassesWithoutSchedule == value) return;

                _hasClassesWithoutSchedule = value;
                RaisePropertyChanged(() => HasClassesWithoutSchedule);
            }
        }

        private bool _showClassesLonely;
        public bool ShowClassesLonely {
            get => _showClassesLonely;
            private set {
                if (_showClassesLonely == value) return;

                _showClassesLonely = value;
                RaisePropertyChanged(() => ShowClassesLonely);
            }
        }

        private string _classesLonelyText;
        public string ClassesLonelyText {
            get => _classesLonelyText;
            private set {
                if (String.Equals(_classesLonelyText, value, StringComparison.Ordinal)) return;

                _classesLonelyText = value;
                RaisePropertyChanged(() => ClassesLonelyText);
            }
        }

        private string _classesLonelySubText;
        public string ClassesLonelySubText {
            get => _classesLonelySubText;
            private set {
                if (String.Equals(_classesLonelySubText, value, StringComparison.Ordinal)) return;

                _classesLonelySubText = value;
                RaisePropertyChanged(() => ClassesLonelySubText);
            }
        }

        private ObservableCollection<Holiday> _holidays;
        public ObservableCollection<Holiday> Holidays {
            get => _holidays ?? (_holidays = new ObservableCollection<Holiday>());
            set {
                // As with Classes, an existing view source is repointed at the new collection. Its
                // sort is by StartDate.
                if (SetProperty(ref _holidays, value) && _holidaysViewSource != null) {
                    _holidaysViewSource.Source = value;
                }
            }
        }

        private CollectionViewSource<Holiday> _holidaysViewSource;
        public CollectionViewSource<Holiday> HolidaysViewSource => _holidaysViewSource ?? (_holidaysViewSource = new CollectionViewSource<Holiday>(this.Holidays, new SortDescription<Holiday>(x => x.StartDate)));

        private string _holidaysLonelyText;
        public string HolidaysLonelyText {
            get => _holidaysLonelyText;
            private set {
                if (String.Equals(_holidaysLonelyText, value, StringComparison.Ordinal)) return;

                _holidaysLonelyText = value;
                RaisePropertyChanged(() => HolidaysLonelyText);
            }
        }

        /// <summary>
        /// Same rule as CanModifyYear. NewHolidayCommand and EditHolidayCommand use it as their
        /// CanExecute.
        /// </summary>
        public bool CanAddHoliday => this.CanModifyYear;

        private bool _canAddYears;
        public bool CanAddYears {
            get => _canAddYears;
            // The command is refreshed only if it has already been created; a command created
            // later reads CanAddYears directly. The other feature-flag setters below follow the
            // same pattern.
            set {
                if (SetProperty(ref _canAddYears, value)) {
                    _newAcademicYearCommand?.RaiseCanExecuteChanged();
                }
            }
        }

        private bool _canManageSubjects;
        public bool CanManageSubjects {
            get => _canManageSubjects;
            set {
                if (SetProperty(ref _canManageSubjects, value)) {
                    _showManageSubjectsCommand?.RaiseCanExecuteChanged();
                }
            }
        }

        private MvxAsyncCommand _newAcademicYearCommand;
        public ICommand NewAcademicYearCommand => _newAcademicYearCommand ?? (_newAcademicYearCommand = new MvxAsyncCommand(this.NewAcademicYear, () => CanAddYears));

        private MvxAsyncCommand _editAcademicYearCommand;
        /// <summary>
        /// CanExecute comes from CanEditAcademicYear, and the SelectedYear interception refreshes
        /// it.
        /// </summary>
        public ICommand EditAcademicYearCommand => _editAcademicYearCommand ?? (_editAcademicYearCommand = new MvxAsyncCommand(this.EditAcademicYear, this.CanEditAcademicYear));

        private MvxAsyncCommand _showManageSubjectsCommand;
        public ICommand ShowManageSubjectsCommand => _showManageSubjectsCommand ?? (_showManageSubjectsCommand = new MvxAsyncCommand(this.ShowManageSubjects, () => CanManageSubjects));

        private async Task NewAcademicYear() {
            await ShowViewModel<AcademicYearInputViewModel>();
        }

        private async Task EditAcademicYear() {
            await ShowViewModel<AcademicYearInputViewModel>(new AcademicYearInputViewModel.NavObject {
                Guid = SelectedYear.Guid
            });
        }

        /// <summary>
        /// Requires the academic-years feature flag as well as edit rights. A user who can edit the
        /// year but lacks the feature still cannot open the editor.
        /// </summary>
        private bool CanEditAcademicYear() {
            return CanAddYears && SelectedYear != null && User != null && SelectedYear.CanBeEditedBy(User);
        }

        /// <summary>
        /// With no selection the navigation object carries Guid.Empty as the schedule.
        /// </summary>
        private async Task ShowManageSubjects() {
            await ShowViewModel<SubjectsViewModel>(new ScheduleDependentEntitiesViewModel<Subject>.NavObject {
                ScheduleGuid = this.SelectedSchedule?.Guid ?? Guid.Empty
            });
        }

        private MvxAsyncCommand _newClassCommand;
        public ICommand NewClassCommand => _newClassCommand ?? (_newClassCommand = new MvxAsyncCommand(this.NewClass, () => CanAddClasses));

        private MvxAsyncCommand _showJoinClassesCommand;
        public ICommand ShowJoinClassesCommand => _showJoinClassesCommand ?? (_showJoinClassesCommand = new MvxAsyncCommand(this.ShowJoinClasses, () => CanJoinClasses));

        private bool _canAddClasses;
        public bool CanAddClasses {
            get => _canAddClasses;
            set {
                if (SetProperty(ref _canAddClasses, value)) {
                    _newClassCommand?.RaiseCanExecuteChanged();
                }
            }
        }

        private bool _canJoinClasses;
        public bool CanJoinClasses {
            get => _canJoinClasses;
            set {
                if (SetProperty(ref _canJoinClasses, value)) {
                    _showJoinClassesCommand?.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// At most one of the two Guids is set. A real subject sends its Guid and leaves
        /// ScheduleGuid empty. The placeholder or no subject sends the selected schedule's Guid,
        /// and with neither a subject nor a schedule both are Guid.Empty.
        /// </summary>
        private async Task NewClass() {
            var hasSubject = SelectedSubject != null && SelectedSubject.Color != "NULL";

            await ShowViewModel<ClassInputViewModel>(new ClassInputViewModel.NavObject {
                SubjectGuid = hasSubject ? SelectedSubject.Guid : Guid.Empty,
                ScheduleGuid = !hasSubject && SelectedSchedule != null ? SelectedSchedule.Guid : Guid.Empty
            });
        }

        private async Task ShowJoinClasses() {
            await ShowViewModel<JoinClassesViewModel>();
        }

        private MvxAsyncCommand _newHolidayCommand;
        public ICommand NewHolidayCommand => _newHolidayCommand ?? (_newHolidayCommand = new MvxAsyncCommand(this.NewHoliday, () => CanAddHoliday));

        private MvxAsyncCommand<Holiday> _editHolidayCommand;
        /// <summary>
        /// CanExecute ignores the holiday argument and depends only on the selected year.
        /// </summary>
        public ICommand EditHolidayCommand => _editHolidayCommand ?? (_editHolidayCommand = new MvxAsyncCommand<Holiday>(this.EditHoliday, h => CanAddHoliday));

        /// <summary>
        /// Reads SelectedYear.Guid, so it relies on the command's CanExecute having required an
        /// editable selected year.
        /// </summary>
        private async Task NewHoliday() {
            await ShowViewModel<HolidayInputViewModel>(new HolidayInputViewModel.NavObject {
                YearGuid = SelectedYear.Guid
            });
        }

        /// <summary>
        /// Edit rights are checked on the selected year, while the navigation object carries the
        /// holiday's own YearGuid. When the year cannot be edited, a notification is shown instead
        /// of opening the editor.
        /// </summary>
        private async Task EditHoliday(Holiday holiday) {
            if (SelectedYear.CanBeEditedBy(User)) {
                await ShowViewModel<HolidayInputViewModel>(new HolidayInputViewModel.NavObject {
                    Guid = holiday.Guid,
                    YearGuid = holiday.YearGuid,
                });
            } else {
                DialogService.ShowNotification(string.Empty, "This holiday is from your school and cannot be edited.");
            }
        }

        public ScheduleViewModel(IFeatureService featureService, IClassRepository classRepository, ISubjectRepository subjectRepository, IAcademicYearRepository academicYearRepository) {
            _featureService = featureService;
            _classRepository = classRepository;
            _subjectRepository = subjectRepository;
            _academicYearRepository = academicYearRepository;
        }

        /// <summary>
        /// The feature flags are read before Invalidate because SetShowLonely, reached through
        /// Invalidate, uses CanAddYears to decide ShowNewYearButton.
        /// </summary>
        protected override async Task<bool> StartAsync() {
            await base.StartAsync();

            CanAddYears = await _featureService.CanUseFeatureAsync(Feature.AcademicYears);
            CanManageSubjects = await _featureService.CanUseFeatureAsync(Feature.Subjects);
            CanAddClasses = await _featureService.CanUseFeatureAsync(Feature.Classes);
            CanJoinClasses = await _featureService.CanUseFeatureAsync(Feature.JoinClasses);

            await Invalidate();

            return true;
        }

        /// <summary>
        /// Reloads the years and then restores the selection against the fresh list by Guid. The
        /// current selection is kept if one is set; otherwise the repository's closest schedule to
        /// now is used. A year or term that is no longer listed becomes a null selection, which
        /// clears the dependent lists through the change handler.
        /// </summary>
        public async Task Invalidate() {
            await SetAcademicYearsAsync();

            var selectedSchedule = (SelectedSchedule ?? await _academicYearRepository.GetClosestScheduleToCurrentAsync());

            if (selectedSchedule == null) {
                // The selection was already null here, so the setter would see no change. Calling
                // the handler directly still clears the subjects, classes and holidays and
                // refreshes the empty-state texts.
                OnSelectedScheduleChanged(null, null);
                return;
            }

            // Selected schedule might have been removed
            var term = selectedSchedule as AcademicTerm;

            // This fallback applies only before the view model has loaded. After that, a selected
            // term is kept even if no class of its year uses terms.
            if (!IsLoaded && term != null) {
                // If no classes have the term schema
                if (!await _classRepository.AnyClassesForYearHaveTerm(term.Year)) {
                    // Go back to year
                    selectedSchedule = term.Year;
                    term = null;
                }
            }

            if (term != null) {
                // If the term is included in the loaded one we need to set it since the term may have changed below.
                foreach (var year in this.AcademicYears) {
                    if (year.Guid == term.YearGuid) {
                        // Find selected term - note: must look in VM year - not repository year, otherwise new instances
                        // (which would be stale by now) of terms would be searched and never found, resulting in no
                        // term being selected (null or year). We don't set `SelectedTerm`
                        // as it may fail if term is not in the `AcademicYears` variable (causing vm to revert to Sept)
                        SelectedSchedule = year.Terms.FirstOrDefault(x => x.Guid == term.Guid);
                        return;
                    }
                }

                // Reached when the term's year is not in the refreshed list, so the term cannot be
                // selected from it.
                SelectedSchedule = null;
            } else {
                // Matching by Guid against the refreshed list selects the bound instance; a year
                // that is no longer listed yields null.
                SelectedSchedule = AcademicYears.FirstOrDefault(x => x.Guid == selectedSchedule.Guid);
            }
        }

        /// <summary>
        /// The years are ordered by StartDate, the same order that OnMessage keeps when it inserts
        /// a created year.
        /// </summary>
        private async Task SetAcademicYearsAsync() {
            var years = await _academicYearRepository.GetAllNonDeletedAsync();

            AcademicYears = years.OrderBy(x => x.StartDate).ToObservableCollection();

            SetShowLonely();
        }

        /// <summary>
        /// Queries subjects for the current selection, which may be null, and sorts them by Name.
        /// SubjectsWithNull is then built as a separate copy with the placeholder inserted first,
        /// so Subjects itself never holds the placeholder.
        /// </summary>
        private async Task SetSubjectsByScheduleAsync() {
            var subjects = await _subjectRepository.GetByScheduleAsync(SelectedSchedule);

            Subjects = subjects.OrderBy(x => x.Name).ToObservableCollection();

            var subjectsWithNull = Subjects.ToList();

            subjectsWithNull.Insert(0, new Subject {
                Color = "NULL"
            });

            SubjectsWithNull = subjectsWithNull.ToObservableCollection();
        }

        /// <summary>
        /// The handler is detached from the old collection before it is replaced and attached to
        /// the new one afterwards. Edits to a discarded collection therefore no longer rewrite the
        /// empty-state texts. A null subject, or one whose Guid is empty, loads classes by schedule
        /// instead of by subject.
        /// </summary>
        private async Task SetClassesBySubjectAsync() {
            if (_classes != null) {
                _classes.CollectionChanged -= ClassesOnCollectionChanged;
            }

            // Read on every reload, independent of the selection or subject.
            HasClassesWithoutSchedule = await _classRepository.HasClassesWithoutSchedule();

            Task<IEnumerable<Class>> task;

            if (this.SelectedSubject == null || this.SelectedSubject.Guid.IsEmpty()) {
                task = _classRepository.GetByScheduleAsync(SelectedSchedule);
            } else {
                task = _classRepository.GetBySubjectAsync(SelectedSubject);
            }

            Classes = (await task).ToObservableCollection();

            Classes.CollectionChanged += ClassesOnCollectionChanged;

            // SetShowLonely is called again here because its second case reads Classes, which
            // still held the previous list when the years were loaded.
            SetShowLonely();
            SetClassesLonelyText();
        }

        private void ClassesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            SetClassesLonelyText();
        }

        /// <summary>
        /// Holidays are always fetched for the whole selected year; for a term they are then
        /// narrowed to those overlapping it.
        /// </summary>
        private async Task SetHolidaysByScheduleAsync() {
            var schedule = SelectedSchedule;

            if (schedule == null) {
                Holidays = new ObservableCollection<Holiday>();
            } else {
                var holidays = await _academicYearRepository.GetHolidaysAsync(SelectedYear.Guid);

                if (schedule is AcademicYear) {
                    Holidays = holidays.ToObservableCollection();
                } else {
                    var term = (AcademicTerm) schedule;
                    // A holiday is kept when either of its ends lies in the term, or either end of
                    // the term lies in the holiday. This covers partial overlaps and a holiday
                    // spanning the whole term. Example: a holiday from a week before the term
                    // starts to two days after passes the second test; a holiday entirely after
                    // the term's end passes none and is dropped.
                    Holidays = holidays.Where(x => x.StartDate.IsBetween(term.StartDate, term.EndDate) ||
                                                   x.EndDate.IsBetween(term.StartDate, term.EndDate) ||
                                                   term.StartDate.IsBetween(x.StartDate, x.EndDate) ||
                                                   term.EndDate.IsBetween(x.StartDate, x.EndDate))
                        .ToObservableCollection();
                }
            }

            await RaisePropertyChanged(() => CanAddHoliday);

            SetHolidaysLonelyText();
        }

        /// <summary>
        /// Validation runs synchronously in the setter, so a term without a Year throws to the code
        /// that assigned SelectedSchedule before any reload starts. By then SetProperty has already
        /// stored the value.
        /// </summary>
        private void OnSelectedScheduleChanged(IAcademicSchedule oldSchedule, IAcademicSchedule newSchedule) {
            if (newSchedule is AcademicTerm term && term.Year == null) {
                throw new InvalidOperationException("AcademicTerm with inconsistent state (Year=null) cannot be set as SelectedSchedule");
            }

            OnSelectedScheduleChangedCore(oldSchedule, newSchedule);
        }

        /// <summary>
        /// async void, so the setter does not wait for the reloads, and quick successive selection
        /// changes can have reloads running at once. Subjects load before classes and holidays load
        /// last; the holiday command is refreshed only after all three.
        /// </summary>
        private async void OnSelectedScheduleChangedCore(IAcademicSchedule oldSchedule, IAcademicSchedule newSchedule) {
            try {
                await RaisePropertyChanged(() => SelectedScheduleText);
                await RaisePropertyChanged(() => SelectedYear);
                await RaisePropertyChanged(() => SelectedTerm);

                await SetIsCurrentScheduleAsync();

                await SetSubjectsByScheduleAsync();
                await SetClassesBySubjectAsync();
                await SetHolidaysByScheduleAsync();

                _newHolidayCommand?.RaiseCanExecuteChanged();
            } catch (Exception ex) {
                // The exception is logged and rethrown. Since the method is async void, it
                // surfaces through the synchronization context rather than to the code that set
                // the selection.
                Mvx.IoCProvider.Resolve<ILoggerProvider>().CreateLogger(nameof(ScheduleViewModel)).LogTrace($"Caught exception during selected schedule change handling: {ex.ToLongString()}");

                throw;
            }
        }

        /// <summary>
        /// Three cases in priority order. A managed school with no years gets the missing-schedule
        /// message even if classes exist; no years and no classes gets the getting-started message;
        /// anything else hides the empty state and clears both texts. User.School is read, so User
        /// must be set before the first call.
        /// </summary>
        private void SetShowLonely() {
            var hasSchedule = this.AcademicYears.Any();

            this.ShowNewYearButton = !hasSchedule && this.CanAddYears;

            if (User.School != null && User.School.IsManaged && !hasSchedule) {
                ShowLonely = true;

                LonelyText = "Missing Schedule";
                LonelySubText = "It doesn't look like your school has added your schedule yet. Contact your school's IT department for more information";
            } else if (!hasSchedule && this.Classes.Any() == false) {
                ShowLonely = true;

                LonelyText = "Schedule";
                LonelySubText = "This is where your years, terms, classes and holidays will live. Add an academic year to get started.";
            } else {
                ShowLonely = false;
                LonelyText = string.Empty;
                LonelySubText = string.Empty;
            }
        }

        /// <summary>
        /// Runs after each class reload and, through ClassesOnCollectionChanged, after every change
        /// to Classes. Example: with a subject named Maths and a term named Autumn selected, the
        /// text becomes "You haven't added any Maths classes for Autumn &lt;year&gt; yet.", where
        /// the year part is SelectedYear's ToString.
        /// </summary>
        private void SetClassesLonelyText() {
            if (this.Classes.Any() == false) {
                ShowClassesLonely = true;

                if (User.School != null && User.School.IsManaged) {
                    ClassesLonelyText = "It doesn't look like you are enrolled in any classes.";
                    ClassesLonelySubText = "Contact your school's IT department for more information";
                    return;
                }

                if (SelectedSchedule == null) {
                    ClassesLonelyText = Catalog.GetString("There are no {0}classes without a year/term assigned.").WithArgs(HasSelectedSubject ? SelectedSubject.Name + " " : string.Empty);
                } else {
                    ClassesLonelyText = Catalog.GetString("You haven't added any {0}classes for {1} yet.").WithArgs(HasSelectedSubject ? SelectedSubject.Name + " " : string.Empty, (SelectedTerm != null ? SelectedTerm.Name + " " : string.Empty) + SelectedYear);
                }
            } else {
                ShowClassesLonely = false;
                ClassesLonelyText = string.Empty;
                ClassesLonelySubText = string.Empty;
            }
        }

        /// <summary>
        /// With no year selected, the text depends only on whether any years exist. With a term
        /// selected, a clause naming the term is appended, for example "There are no holidays for
        /// &lt;year&gt; which occur in Spring yet."
        /// </summary>
        private void SetHolidaysLonelyText() {
            if (SelectedYear == null) {
                HolidaysLonelyText = Catalog.GetString(this.AcademicYears.Any() ? "Select an academic year (or term) to add holidays." : "You can't add holidays yet - you must first add an academic year.");
                return;
            }

            var term = SelectedSchedule as AcademicTerm;

            HolidaysLonelyText = Catalog.GetString("There are no holidays for {0}{1} yet.")
                .WithArgs(SelectedYear,
                    term != null ? Catalog.GetString(" which occur in {0}").WithArgs(term.Name) : string.Empty
                );
        }

        /// <summary>
        /// Every SelectedYear notification, whether raised by its setter or by
        /// OnSelectedScheduleChangedCore, refreshes the new-holiday and edit-year commands and
        /// raises CanModifyYear. Their states therefore follow the selection without each caller
        /// doing it.
        /// </summary>
        protected override MvxInpcInterceptionResult InterceptRaisePropertyChanged(PropertyChangedEventArgs e) {
            switch (e.PropertyName) {
                case nameof(SelectedYear):
                    _newHolidayCommand?.RaiseCanExecuteChanged();
                    _editAcademicYearCommand?.RaiseCanExecuteChanged();

                    RaisePropertyChanged(() => this.CanModifyYear);
                    break;
            }

            return base.InterceptRaisePropertyChanged(e);
        }

        /// <summary>
        /// Only syncs that changed user data cause a full reload. The method is async void, so the
        /// sync callback does not wait for the reload.
        /// </summary>
        protected override async void OnSyncCompleted(SyncCompletedEventArgs e) {
            if (e.HasAnyUserDataChanged) {
                await Invalidate();
            }
        }

        /// <summary>
        /// Each entity type has its own OnMessage overload, chosen by the message's type.
        /// </summary>
        protected override void SubscribeToMessages(IMvxMessenger messenger) {
            this.On<EntityEventMessage<AcademicYear>>(OnMessage, Thread.CurrentThread);
            this.On<EntityEventMessage<Subject>>(OnMessage, Thread.CurrentThread);
            this.On<EntityEventMessage<Class>>(OnMessage, Thread.CurrentThread);
            this.On<EntityEventMessage<Holiday>>(OnMessage, Thread.CurrentThread);
        }

        /// <summary>
        /// A message without an entity triggers a full reload. Otherwise the bound list is patched
        /// in place: saves copy into the listed instance, creates insert in StartDate order and
        /// select the new year, and deletes remove the year unless it holds the selection.
        /// </summary>
        private async void OnMessage(EntityEventMessage<AcademicYear> message) {
            var schedule = this.SelectedSchedule;
            var year = message.Entity;

            if (year == null) {
                await Invalidate();
                return;
            }

            switch (message.Action) {
                case ItemAction.Save:
                    // Saves for years not in the list are ignored.
                    var yearFromList = AcademicYears.SingleOrDefault(x => x.Guid == year.Guid);

                    if (yearFromList == null) {
                        return;
                    }

                    var term = schedule as AcademicTerm;

                    // If the selected term belongs to the saved year, it is looked up again among
                    // the saved year's terms. If the term is no longer among them, the listed year
                    // is selected instead.
                    if (term != null && term.YearGuid == year.Guid) {
                        schedule = year.Terms.SingleOrDefault(x => x.Guid == term.Guid) ?? (IAcademicSchedule) yearFromList;
                    }

                    if (!ReferenceEquals(year, yearFromList)) {
                        // Queue updates by copying them into the entity that's bound to the UI - this is faster than invalidating everything and prevents UI changes
                        year.CopyPropertyValuesTo(yearFromList);
                    }

                    SelectedSchedule = schedule;

                    // The listed year may stay selected as the same object, which raises no change.
                    await RaisePropertyChanged(() => SelectedScheduleText);
                    break;
                case ItemAction.Create:
                    // Duplicates are not inserted again, but the created year is selected either
                    // way.
                    if (!AcademicYears.Any(x => x.Guid == year.Guid)) {
                        if (AcademicYears.Count == 0) {
                            AcademicYears.Add(year);
                        } else {
                            // Sorting a copy with the new year added gives its target index.
                            // Example: listed years A and C in StartDate order and a new year B
                            // starting between them sort to A, B, C, so B is inserted at index 1.
                            var i = new List<AcademicYear>(AcademicYears);
                            i.Add(year);

                            AcademicYears.Insert(i.OrderBy(x => x.StartDate).FirstIndexOf(x => x.Guid == year.Guid), year);
                        }
                    }

                    SelectedSchedule = year;
                    break;
                case ItemAction.Delete:
                    if (schedule != null) {
                        // Deleting the selected year, or the year of the selected term, needs a
                        // full reload so the selection can be restored or cleared. Other deletions
                        // just drop the year from the list.
                        if (schedule.Guid == year.Guid || year.Terms.Any(x => x.Guid == schedule.Guid)) {
                            await Invalidate();
                            return;
                        }
                    }

                    AcademicYears.RemoveAll(x => x.Guid == message.Entity.Guid);
                    break;
            }
        }

        /// <summary>
        /// Any subject change reloads everything, including the years and the selection.
        /// </summary>
        private async void OnMessage(EntityEventMessage<Subject> message) {
            await Invalidate();
        }

        /// <summary>
        /// With no entity the class list is reloaded for the current selection. Otherwise the bound
        /// Classes collection is patched, which also refreshes the empty-state texts through its
        /// CollectionChanged handler.
        /// </summary>
        private async void OnMessage(EntityEventMessage<Class> message) {
            if (message.Entity == null) {
                await SetClassesBySubjectAsync();
            } else {
                switch (message.Action) {
                    case ItemAction.Delete:
                        Classes.RemoveAll(x => x.Guid == message.Entity.Guid);
                        break;
                    case ItemAction.Save:
                        // Saves for classes not in the current list are ignored, so such a class
                        // does not appear until the next reload.
                        var entityFromList = Classes.SingleOrDefault(x => x.Guid == message.Entity.Guid);

                        if (entityFromList != null && !ReferenceEquals(message.Entity, entityFromList)) {
                            // Queue updates by copying them into the entity that's bound to the UI - this is faster than invalidating everything and prevents UI changes
                            message.Entity.CopyPropertyValuesTo(entityFromList);
                        }
                        break;
                    case ItemAction.Create:
                        // With a real subject filter, a new class is added only if it belongs to
                        // that subject; otherwise it is matched against the selected schedule.
                        if (SelectedSubject != null && !SelectedSubject.Guid.IsEmpty()) {
                            if (message.Entity.Subject.Guid == SelectedSubject.Guid) {
                                Classes.Add(message.Entity);
                            }
                        } else {
                            var entitySchedule = message.Entity.ActualSchedule;

                            if (entitySchedule == null || SelectedSchedule == null) {
                                // entitySchedule won't be null since this is entity creation
                                // - SelectedSchedule will always be there unless there are no schedules.
                                Classes.Add(message.Entity);
                            } else if (entitySchedule.Guid == SelectedSchedule.Guid) {
                                Classes.Add(message.Entity);
                            } else if (entitySchedule is AcademicTerm && SelectedSchedule is AcademicYear 
                                    && ((AcademicYear) SelectedSchedule).Terms.Any(x => x.Guid == entitySchedule.Guid)) {
                                // If entity is in the term of the selected schedule (which is a year) we need to add it.
                                Classes.Add(message.Entity);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Only a created holiday with a term selected gets the overlap check, which uses the same
        /// four tests as SetHolidaysByScheduleAsync. Every other case reloads the holiday list.
        /// </summary>
        private async void OnMessage(EntityEventMessage<Holiday> message) {
            var holiday = message.Entity;

            if (message.Action == ItemAction.Create && holiday != null && SelectedSchedule is AcademicTerm) {
                var term = (AcademicTerm) SelectedSchedule;

                if (!holiday.StartDate.IsBetween(term.StartDate, term.EndDate)
                    && !holiday.EndDate.IsBetween(term.StartDate, term.EndDate)
                    && !term.StartDate.IsBetween(holiday.StartDate, holiday.EndDate)
                    && !term.EndDate.IsBetween(holiday.StartDate, holiday.EndDate)) {
                    // If the holiday doesn't fall within the term, the term's year will be selected, so load everything
                    SelectedSchedule = this.SelectedYear;
                    // No separate reload is needed because changing the selection from the term to
                    // its year runs the full reload, holidays included.
                    return;
                }
            }

            await SetHolidaysByScheduleAsync();
        }
    }
}

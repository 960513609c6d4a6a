/*
 * Abstract base for list screens of subject-dependent entities: it loads academic years, picks a
 * schedule, builds the subject list plus a placeholder "all subjects" entry, and fills Items from
 * the repository by query text, subject or schedule. Invalidate is the full reload path, run by
 * Start, after a sync that changed user data, and when academic year or subject messages arrive.
 * Changes to SelectedSchedule, SelectedSubject and QueryText trigger reloads through their
 * setters. Messages about T itself are merged into Items in place to avoid a full reload.
 * FilterText, LonelyText and Title are derived text that depend on these shared fields.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Input;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using FenleDor.Data;
using FenleDor.Data.Filters;
using FenleDor.Messaging;
using FenleDor.Utility;
using FenleDor.Data.UI;
using FenleDor.Sync;
using FenleDor.UI.ViewModels.Input;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.WeakSubscription;
using FenleDor.Data.Repositories;
using FenleDor.ObjectModel;
using FenleDor.UI.Data;
using MvvmCross;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.UI.ViewModels.Base
{
    /// <summary>
    /// A base view model for VMs which show a list of classes / tasks / exams
    /// </summary>
    /// <remarks>
    /// I understand this is not SOLID architecture, though for this initial release I am aiming
    /// for some degree of speed.
    /// </remarks>
    public abstract class BaseEntitiesViewModel<T> : BaseViewModel, ISearchable where T : SubjectDependentEntity, new()
    {
        #region Fields

        /// <summary>
        /// Plural noun for the entity kind, used in Title, FilterText, LonelyText and the help
        /// text; the constructor rejects null or whitespace.
        /// </summary>
        private readonly string _pluralType;

        private readonly ISubjectRepository _subjectRepository;
        private readonly IFeatureService _featureService;
        private readonly IAcademicYearRepository _academicYearRepository;
        private readonly ISubjectDependentRepository<T> _repository;

        /// <summary>
        /// Cached by Invalidate before any subject is selected, because the SelectedSubject setter
        /// reads it when working out Color.
        /// </summary>
        private bool _canUseExtendedColors;

        /// <summary>
        /// Typed as object so a list control can bind its selection here; DeleteSelected casts
        /// every entry to T.
        /// </summary>
        private readonly ObservableCollection<object> _selectedItems = new ObservableCollection<object>();

        private ObservableCollection<T> _items;
        private Subject _selectedSubject;
        private ObservableCollection<AcademicYear> _academicYears;
        private IAcademicSchedule _selectedSchedule;
        private bool _isCurrentSchedule;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the source used to populate items in the CollectionView.
        /// </summary>
        public abstract CollectionViewSource<T> ViewSource { get; }

        /// <summary>
        /// FilterText returns null until loaded, so bindings are told to re-read it once loading
        /// finishes.
        /// </summary>
        public override bool IsLoaded
        {
            get => base.IsLoaded;
            protected set
            {
                base.IsLoaded = value;

                if (value)
                {
                    // Let the VM know the filtering needs checking.
                    this.RaisePropertyChanged(() => FilterText);
                }
            }
        }

        public ObservableCollection<AcademicYear> AcademicYears
        {
            // Created lazily so SelectedScheduleText and FilterText can count it before Invalidate
            // has loaded any years.
            get => _academicYears
                         ?? (_academicYears =
                                 new ObservableCollection<AcademicYear>());
            private set
            {
                // Reference comparison: assigning a new collection always passes this check, even
                // with the same years.
                if (Equals(AcademicYears, value)) return;

                _academicYears = value;

                RaisePropertyChanged(() => SelectedScheduleText);
                RaisePropertyChanged(() => FilterText);
                RaisePropertyChanged(() => AcademicYears);
            }
        }

        /// <summary>
        /// A change runs OnSelectedScheduleChanged, which refreshes the current-schedule flag and
        /// the subject list.
        /// </summary>
        public IAcademicSchedule SelectedSchedule
        {
            get => _selectedSchedule;
            set
            {
                var old = _selectedSchedule;

                if (SetProperty(ref _selectedSchedule, value))
                    OnSelectedScheduleChanged(old, value);
            }
        }

        public string SelectedScheduleText
        {
            get
            {
                // With no schedule the text is null when no years exist, otherwise "No year/term".
                if (SelectedSchedule == null)
                {
                    if (!AcademicYears.Any())
                    {
                        return null;
                    }

                    return "No year/term";
                }

                return SelectedSchedule.ToString();
            }
        }

        public string ScheduleSelectionHelpText => string.Format(
            "By default your list of {0} is filtered to the current year and/or term. You can view a past or future year/term by changing the selection below.",
            _pluralType);

        /// <summary>
        /// Gets whether the <see cref="SelectedSchedule"/> is current.
        /// </summary>
        public bool IsCurrentSchedule
        {
            get => _isCurrentSchedule;
            set
            {
                if (SetProperty(ref _isCurrentSchedule, value))
                {
                    // This needs checking whenever either is changed.
                    this.RaisePropertyChanged(() => FilterText);
                }
            }
        }

        /// <summary>
        /// Compares the selected schedule with the repository's current one by Guid; no selection
        /// or no current schedule gives false.
        /// </summary>
        public async Task SetIsCurrentScheduleAsync()
        {
            if (SelectedSchedule == null)
                IsCurrentSchedule = false;
            else
            {
                var currentSchedule = await _academicYearRepository.GetCurrentScheduleAsync();
                IsCurrentSchedule = currentSchedule != null && currentSchedule.Guid == SelectedSchedule.Guid;
            }
        }

        /// <summary>
        /// Async void, so callers assigning SelectedSchedule do not wait for these steps;
        /// Invalidate awaits the same steps itself when it needs them finished.
        /// </summary>
        protected virtual async void OnSelectedScheduleChanged(IAcademicSchedule oldSchedule, IAcademicSchedule newSchedule)
        {
            await this.RaisePropertyChanged(() => SelectedScheduleText);
            await this.SetIsCurrentScheduleAsync();

            await this.SetSubjectsByScheduleAsync();
        }

        /// <summary>
        /// Backing field for the colour of the selected subject; null when no subject is selected
        /// or GetColor gives null.
        /// </summary>
        private Color? _color;

        /// <summary>
        /// Gets or sets the colour based on the currently selected <see cref="Subject"/> in <see cref="Subjects"/>.
        /// </summary>
        public Color? Color
        {
            get => _color;
            private set
            {
                if (Equals(Color, value)) return;

                _color = value;

                RaisePropertyChanged(() => Color);
            }
        }
        private ObservableCollection<Subject> _subjects;

        /// <summary>
        /// Gets the currently available <see cref="Subject"/>s.
        /// </summary>
        public ObservableCollection<Subject> Subjects
        {
            get => _subjects;
            private set
            {
                if (Equals(Subjects, value)) return;

                _subjects = value;

                RaisePropertyChanged(() => Subjects);
            }
        }
        /// <summary>
        /// Always holds the placeholder subject (Color "NULL", no Guid or name) in addition to the
        /// real subjects once SetSubjectsByScheduleAsync has run.
        /// </summary>
        private SortedObservableCollection<Subject> _subjectsWithNull;

        /// <summary>
        /// Gets the currently available <see cref="Subject"/>s combined with a null subject.
        /// </summary>
        public SortedObservableCollection<Subject> SubjectsWithNull
        {
            get => _subjectsWithNull;
            private set
            {
                if (Equals(SubjectsWithNull, value)) return;

                _subjectsWithNull = value;

                RaisePropertyChanged(() => HasSubjects);
                RaisePropertyChanged(() => SubjectsWithNull);
            }
        }

        /// <summary>
        /// Gets whether there is at least one non-null <see cref="Subject"/> available.
        /// </summary>
        public bool HasSubjects => SubjectsWithNull.Count > 1;

        public ObservableCollection<T> Items
        {
            // Created lazily so message handlers and MergeModified can use it before the first
            // load.
            get => _items ?? (_items = new ObservableCollection<T>());

            private set
            {
                // The changing hook runs before the equality check, so it also fires when the same
                // collection is assigned again.
                this.OnItemsChanging(_items, value);

                if (SetProperty(ref _items, value))
                {
                    this.OnItemsChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="Subject"/> which can be specified as a filter.
        /// </summary>
        /// <remarks>If the value is <c>null</c> then all items will be returned <i>with no filtering</i>.</remarks>
        public Subject SelectedSubject
        {
            get => _selectedSubject;
            set
            {
                // True only when moving from no subject to the placeholder, which is what
                // Invalidate does on first load; Invalidate then loads the items itself.
                var justSet = _selectedSubject == null && value != null
                    // SelectedSubject is null if no subjects exist
                    && value.Color == "NULL";

                if (SetProperty(ref _selectedSubject, value))
                {
                    // Uses the extended-colour flag cached by Invalidate.
                    this.Color = value?.Color.GetColor(_canUseExtendedColors)?.Color;

                    RaisePropertyChanged(() => Title);

                    // While a query is set the list shows its matches, whatever the subject;
                    // ProcessQueryText and SetItemsBySubjectAsync clear the subject and load
                    // them, so a second load is not started here.
                    if (!justSet && String.IsNullOrEmpty(QueryText))
                    {
                        // The justSet check is required because the ViewSource has not yet
                        // had time to fetch its results. If we run it twice. Bad things
                        // happen.
                        SetItemsBySubjectAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Trim removes the leading space when no subject, or the placeholder with its null name,
        /// is selected.
        /// </summary>
        public virtual string Title => ((SelectedSubject?.Name) + " " + _pluralType.ToTitleCase()).Trim();

        /// <summary>
        /// Exposes the same collection instance for the whole lifetime, so bindings never need
        /// re-pointing.
        /// </summary>
        public ObservableCollection<object> SelectedItems => _selectedItems;

        private string _lonelyText;

        /// <summary>
        /// Gets or sets text to be presented to the user when there are no items in the collection
        /// to be displayed.
        /// </summary>
        public string LonelyText
        {
            get => _lonelyText;
            set
            {
                // Ordinal comparison, so a change in case alone counts as new text and is raised.
                if (String.Equals(_lonelyText, value, StringComparison.Ordinal)) return;

                _lonelyText = value;
                RaisePropertyChanged(() => LonelyText);
            }
        }

        public string FilterText
        {
            get
            {
                // Nothing is shown until Start has finished its first Invalidate.
                if (!this.IsLoaded) return null;

                string filterText = null;

                // The current schedule needs no notice, so filterText stays null for it.
                if (SelectedSchedule != null)
                {
                    if (!IsCurrentSchedule)
                    {
                        filterText = $"Showing {_pluralType} for non-current {((SelectedSchedule is AcademicTerm) ? "term" : "year")}: {SelectedSchedule}";
                    }
                }
                else if (this.AcademicYears.Count > 0) // Just check to see if the list is populated rather than making another DB call.
                {
                    filterText = $"Showing all {_pluralType} regardless of year/term";
                }

                // Example: no schedule, years loaded, query abc gives: Showing all tasks
                // regardless of year/term filtered by the query "abc". With no schedule and no
                // years the text starts with a space.
                if (!String.IsNullOrWhiteSpace(QueryText))
                {
                    // If IsCurrentSchedule then we need to modify it to "search results for QueryText"
                    if (this.IsCurrentSchedule) filterText = $"Search results for \"{QueryText}\"";

                    filterText = (filterText ?? String.Empty) + $" filtered by the query \"{this.QueryText}\"";
                }

                return filterText;
            }
        }

        [Obsolete("Not sure this is actually used")]
        public T SelectedItem
        {
            get => _selectedItem;
            set
            {
                // The early return means the hooks below run only on a real change.
                if (Equals(_selectedItem, value)) return;

                // Drops the weak property-change subscription to the previously selected item
                // before switching.
                if (_selectedItemSubscription != null)
                {
                    _selectedItemSubscription.Dispose();
                    _selectedItemSubscription = null;
                }

                var old = _selectedItem;

                SetProperty(ref _selectedItem, value);

                OnSelectedItemChanged(old, value);

                if (value != null)
                {
                    // Weak subscription so the view model does not keep the item alive;
                    // OnSelectedItemPropertyChanged then sees the new item's property changes.
                    _selectedItemSubscription = value.WeakSubscribe(OnSelectedItemPropertyChanged);
                }
            }
        }
        private IDisposable _selectedItemSubscription;
        private T _selectedItem;

        protected virtual void OnSelectedItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        protected virtual void OnSelectedItemChanged(T oldValue, T newValue)
        {

        }
        #endregion

        #region Commands

        public ICommand NewCommand => _newCommand
                ?? (_newCommand = new MvxAsyncCommand(this.New));
        private ICommand _newCommand;

        public ICommand DeleteSelectedCommand => _deleteSelectedCommand
                ?? (_deleteSelectedCommand = new MvxAsyncCommand(this.DeleteSelected));
        private ICommand _deleteSelectedCommand;

        public ICommand ClearQueryCommand => _clearQueryCommand
                ?? (_clearQueryCommand = new MvxCommand(this.ClearQuery));
        private ICommand _clearQueryCommand;

        #endregion

        #region Command Methods

        /// <summary>
        /// Passes the selected subject and schedule to the input screen so a new entity is
        /// prefilled with them, using Guid.Empty when either is unset.
        /// </summary>
        private async Task New()
        {
            var nav = new SubjectDependentInputViewModel<T>.NavObject
            {
                SubjectGuid = SelectedSubject?.Guid ?? Guid.Empty,
                ScheduleGuid = SelectedSchedule?.Guid ?? Guid.Empty
            };

            // Chooses the input view model from T; any other T opens nothing.
            if (typeof(T) == typeof(FenleDor.Data.Class))
            {
                await this.ShowViewModel<ClassInputViewModel>(nav);
            }
            else if (typeof(T) == typeof(FenleDor.Data.Task))
            {
                await this.ShowViewModel<TaskInputViewModel>(nav);
            }
            else if (typeof(T) == typeof(FenleDor.Data.Exam))
            {
                await this.ShowViewModel<ExamInputViewModel>(nav);
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initialises a new instance of the <see cref="BaseEntitiesViewModel{T}"/> class.
        /// </summary>
        /// <param name="pluralType">The plural type of the items being managed.</param>
        protected BaseEntitiesViewModel(string pluralType,
            IFeatureService featureService,
            ISubjectRepository subjectRepository,
            IAcademicYearRepository academicYearRepository,
            ISubjectDependentRepository<T> repository)
        {
            // Dependencies are stored before the argument check, so a bad pluralType throws after
            // they are assigned.
            _featureService = featureService;
            _subjectRepository = subjectRepository;
            _academicYearRepository = academicYearRepository;
            _repository = repository;

            if (String.IsNullOrWhiteSpace(pluralType))
            {
                // Whitespace-only input also throws ArgumentNullException.
                throw new ArgumentNullException(nameof(pluralType));
            }

            this._pluralType = pluralType;
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Async void: IsLoaded becomes true only after the full reload finishes, which then lets
        /// FilterText produce text.
        /// </summary>
        public override async void Start()
        {
            await this.Invalidate();

            this.IsLoaded = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Order matters: the colour flag is read first, the schedule is fixed before subjects are
        /// loaded for it, and subjects must exist before the placeholder can be selected and items
        /// loaded.
        /// </summary>
        public async Task Invalidate()
        {
            _canUseExtendedColors = await _featureService.CanUseFeatureAsync(Feature.ExtendedColors);

            // Selected entries may no longer be in the reloaded list, so the selection is emptied.
            this.SelectedItems.Clear();

            AcademicYears = (await _academicYearRepository.GetAllNonDeletedAsync())
                .ToObservableCollection();

            // An existing selection is kept across reloads; only an unset one gets the schedule
            // closest to now, which may be null.
            if (SelectedSchedule == null)
            {
                SelectedSchedule = await _academicYearRepository.GetClosestScheduleToCurrentAsync();
            }

            if (SelectedSchedule != null)
            {
                await this.SetIsCurrentScheduleAsync();
            }

            // Awaited here even though the schedule setter also starts it, so SubjectsWithNull is
            // ready for the Single call below.
            await this.SetSubjectsByScheduleAsync();

            if (SelectedSubject == null)
            {
                // Single throws unless exactly one subject has Color "NULL";
                // SetSubjectsByScheduleAsync adds one such placeholder.
                SelectedSubject = SubjectsWithNull.Single(x => x.Color == "NULL");
            }

            await SetItemsBySubjectAsync();
        }

        /// <summary>
        /// Updates the <see cref="Subjects"/> and <see cref="SubjectsWithNull"/> properties
        /// by requesting the subjects for the <see cref="SelectedSchedule"/>.
        /// </summary>
        public async Task SetSubjectsByScheduleAsync()
        {
            // A null SelectedSchedule is passed straight to the repository.
            var subjects = await _subjectRepository
                .GetByScheduleAsync(SelectedSchedule);

            // Real subjects are ordered by name for Subjects.
            Subjects = subjects.OrderBy(x => x.Name).ToObservableCollection();

            var subjectsWithNull = Subjects.ToList();
            var @null = new Subject { Color = "NULL" };
            // The placeholder stands for all subjects; the sorted collection then orders the whole
            // list by Name.
            subjectsWithNull.Insert(0, @null);

            SubjectsWithNull = new SortedObservableCollection<Subject>(x => x.Name, subjectsWithNull, SortDirection.Ascending);
        }

        /// <summary>
        /// Updates the Items of the items control.
        /// </summary>
        public virtual async Task SetItemsBySubjectAsync()
        {
            // Picks the source in priority: a query first, then all items for the schedule when no
            // real subject is chosen (null or the placeholder with an empty Guid), then the chosen
            // subject.
            IEnumerable<T> items;
            if(!String.IsNullOrEmpty(QueryText))
            {
                // Clearing the subject here does not start another load, since the SelectedSubject
                // setter skips loading while a query is set.
                this.SelectedSubject = null;
                items = await _repository.GetByQueryTextAsync(QueryText);
            }
            else if (SelectedSubject == null || SelectedSubject.Guid.IsEmpty())
            {
                items = await _repository.GetByScheduleAsync(this.SelectedSchedule);
            }
            else
            {
                items = await _repository.GetBySubjectAsync(SelectedSubject);
            }

            // Replaces the collection instead of editing it, so the Items hooks fire and bindings
            // move to the new list.
            Items = items.ToObservableCollection();

            this.SetLonelyText();
        }

        /// <summary>
        /// Example: pluralType tasks with subject Maths gives "No tasks for Maths."; with the
        /// placeholder or no subject it gives "No tasks."
        /// </summary>
        public void SetLonelyText()
        {
            string hasNone = String.Empty;
            if (IsFilteredByQuery)
            {
                // A search gets its own message from the translation catalog instead of the
                // subject-based text.
                LonelyText = Catalog.GetString("No {0} match your search.").WithArgs(_pluralType);
                return;
            }

            string subjectAffix = (SelectedSubject == null || SelectedSubject.Name == null) ? String.Empty : " for " + SelectedSubject.Name;
            LonelyText = $"No{hasNone} {_pluralType}{subjectAffix}.";
        }

        public async Task DeleteSelected()
        {
            // Cast throws if any selected entry is not a T; the list is copied so the selection
            // can change during the awaits.
            var selectedItems = this.SelectedItems.Cast<T>().ToList();

            // Entities already marked deleted keep their original timestamp.
            foreach (T t in selectedItems.Where(t => !t.DeletedAt.HasValue))
            {
                t.DeletedAt = DateTime.UtcNow;
            }

            // Deletion goes through a repository built from the storage provider resolved from the
            // IoC container, not through the injected repository.
            await Repository<T>
                .GetInstance(Mvx.IoCProvider.Resolve<IStorageProvider>())
                .DeleteAsync(selectedItems);

            // Removed from the list directly, without reloading from the repository.
            this.Items.RemoveRange(selectedItems);

            // Delete done independently so that messages can be sent appropriately.
            foreach (var entity in selectedItems)
            {
                this.Messenger.Publish(new EntityEventMessage<T>(
                    this, entity, ItemAction.Deleted));
            }
        }

        #endregion

        private string _queryText;

        /// <summary>
        /// Gets or sets the query text.
        /// </summary>
        /// <remarks>
        /// This is currently used primarily for search - but is designed to be abstracted in
        /// the future to SQL.All queries.
        /// </remarks>
        public string QueryText
        {
            get => _queryText;
            set
            {
                // Ordinal comparison: a change in case alone counts as a new query here, unlike in
                // ProcessQueryText.
                if (string.Equals(_queryText, value, StringComparison.Ordinal)) return;

                if (SetProperty(ref _queryText, value))
                {
                    this.RaisePropertyChanged(() => FilterText);
                }

                // It doesn't change the value, but it does change the FilterText output.
                this.RaisePropertyChanged(() => FilterText);
                this.RaisePropertyChanged(() => IsFilteredByQuery);
            }
        }

        /// <summary>
        /// Gets whether the query is not <c>null</c> or <see cref="String.Empty"/>.
        /// </summary>
        public bool IsFilteredByQuery => !String.IsNullOrWhiteSpace(_queryText);

        /// <summary>
        /// Entry point for the search box: sets the query, clears the subject filter and loads
        /// matching items.
        /// </summary>
        public async Task ProcessQueryText(string queryText)
        {
            // Whitespace input while no query has ever been set is ignored, so an empty search box
            // does not reload.
            if (String.IsNullOrWhiteSpace(queryText) && QueryText == null) return;
            // Case-insensitive, so changing only the case of the query does not reload.
            if (String.Equals(QueryText, queryText, StringComparison.CurrentCultureIgnoreCase)) return;

            this.QueryText = queryText;

            // With a non-empty query the setter does not load, so the awaited call below is the
            // only load.
            this.SelectedSubject = null;

            await this.SetItemsBySubjectAsync();
        }

        public async void ClearQuery()
        {
            // Only an active query needs the list reloaded once it is cleared; otherwise the list
            // already matches the subject.
            var wasSearching = !String.IsNullOrWhiteSpace(this.QueryText);

            this.QueryText = null;

            if (wasSearching)
            {
                await SetItemsBySubjectAsync();
            }
        }

        #region Protected Methods

        protected virtual void OnItemsChanging(
            ObservableCollection<T> oldItems,
            ObservableCollection<T> newItems)
        {

        }

        protected virtual void OnItemsChanged()
        {

        }

        /// <summary>
        /// Syncs that changed no user data leave the list as it is.
        /// </summary>
        protected override async void OnSyncCompleted(SyncCompletedEventArgs e)
        {
            if (e.HasAnyUserDataChanged)
            {
                await this.Invalidate();
            }
        }

        /// <summary>
        /// Replaces items by Guid: every current item matching a modified one is removed, then only
        /// the modified items without DeletedAt are added back, so deleted ones vanish from the
        /// list.
        /// </summary>
        protected void MergeModified(IEnumerable<T> modifiedItems)
        {
            this.InvokeOnMainThread(() =>
            {
                this.Items.RemoveAll(a => modifiedItems.Any(b => a.Guid == b.Guid));

                this.Items.AddRange(modifiedItems.Where(t => !t.DeletedAt.HasValue));
            }, true);
        }

        #endregion

        #region Subscriptions

        /// <summary>
        /// Year and subject changes affect the schedule and subject lists, so they trigger a full
        /// reload; changes to T are merged in place.
        /// </summary>
        protected override void SubscribeToMessages(IMvxMessenger messenger)
        {
            this.On<EntityEventMessage<AcademicYear>>(this.OnMessage, Thread.CurrentThread);
            this.On<EntityEventMessage<Subject>>(this.OnMessage, Thread.CurrentThread);
            this.On<EntityEventMessage<T>>(this.OnMessage, Thread.CurrentThread);
        }

        protected virtual async void OnMessage(EntityEventMessage<AcademicYear> message)
        {
            await this.Invalidate();
        }

        protected virtual async void OnMessage(EntityEventMessage<Subject> message)
        {
            await this.Invalidate();
        }

        private async void OnMessage(EntityEventMessage<T> message)
        {
            // A message without an entity gives nothing to merge, so the list is reloaded for the
            // current filter.
            if(message.Entity == null)
            {
                await SetItemsBySubjectAsync();
                return;
            }

            // Note that we cannot just call Invalidate as that would lead to
            // pointless (and occasionally noticeable UI flicker)
            switch (message.Action)
            {
                case ItemAction.Deleted:
                    this.Items.RemoveAll(x => x.Guid == message.Entity.Guid);
                    this.OnItemDeletedLocal(message.Entity);
                    break;
                case ItemAction.Updated:
                    // SingleOrDefault throws if two items share the Guid.
                    var existing = this.Items.SingleOrDefault(x => x.Guid == message.Entity.Guid);

                    // A message carrying the very instance already in the list needs no copy, and
                    // items not in the list are ignored.
                    if(existing != null && message.Entity != existing)
                    {
                        this.OnItemUpdatingLocal(message.Entity);

                        // Copies into the existing instance so bindings holding it see the new
                        // values without replacing the list entry.
                        message.Entity.CopyPropertyValuesTo(existing);

                        this.OnItemUpdatedLocal(existing);
                    }
                    break;
                case ItemAction.Added:
                    this.OnItemAddingLocal(message.Entity);

                    // During a search the new entity may or may not match, so the search is run
                    // again.
                    if (!String.IsNullOrEmpty(QueryText))
                    {
                        await SetItemsBySubjectAsync();
                    }
                    else if(SelectedSubject != null && !SelectedSubject.Guid.IsEmpty())
                    {
                        if (message.Entity.Subject.Guid == SelectedSubject.Guid)
                            this.Items.Add(message.Entity);
                    }
                    else if (message.Entity.Subject.Schedule == null || SelectedSchedule == null)
                    {
                        this.Items.Add(message.Entity);
                    }
                    // Only add it to the collection if it would show in the current "list".
                    else if (message.Entity.Subject.Schedule.EqualsRecursive(SelectedSchedule))
                    {
                        this.Items.Add(message.Entity);
                    }

                    // Runs after every add path, including when the entity was not added to the
                    // list.
                    this.OnItemAddedLocal(message.Entity);
                    break;
            }
        }

        protected virtual void OnItemAddedLocal(T item)
        {

        }

        protected virtual void OnItemAddingLocal(T item)
        {

        }

        protected virtual void OnItemUpdatedLocal(T item)
        {

        }

        protected virtual void OnItemUpdatingLocal(T item)
        {

        }

        protected virtual void OnItemDeletedLocal(T item)
        {

        }

        #endregion
    }
}

/*
 * Runs a text search across the class, task and exam repositories and exposes the results both per
 * type and as one combined list, each behind a view source sorted newest first by CreatedAt.
 * ProcessQueryText is the one path that fills the data: it records the query, awaits the three
 * repository lookups in turn, assigns each collection through its setter, and then builds the
 * combined Items from the backing fields just assigned. Each collection setter repoints the
 * matching view source and raises change notifications for both, so bindings on either follow a
 * new result set. A completed sync that touched subjects, classes, tasks or exams reruns the
 * current query.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using FenleDor.Data;
using FenleDor.Sync;
using FenleDor.UI.Data;
using FenleDor.UI.ViewModels.Base;
using Task = FenleDor.Data.Task;

namespace FenleDor.UI.ViewModels
{
    public class SearchViewModel : BaseViewModel, ISearchable
    {
        private readonly IClassRepository _classRepository;
        private readonly IExamRepository _examRepository;
        private readonly ITaskRepository _taskRepository;

        /// <summary>
        /// The query sits inside literal quotes, so a query of abc gives Results for "abc";
        /// QueryText's setter raises this title only when the query actually changes.
        /// </summary>
        public string PageTitle => $@"Results for ""{QueryText}""";

        private ObservableCollection<BaseUserEntity> _items;
        public ObservableCollection<BaseUserEntity> Items
        {
            // Lazily creates an empty collection on first read, so bindings never see null before
            // a search runs; the setter's Equals check reads through this getter and can trigger
            // that creation.
            get => _items ?? (_items = new ObservableCollection<BaseUserEntity>());

            private set
            {
                if (Equals(Items, value)) return;
                // Reading ItemsViewSource here creates it if needed, from the old _items, and then
                // points it at the new collection before the field itself changes.
                ItemsViewSource.Source = value;
                SetProperty(ref _items, value);
                RaisePropertyChanged(nameof(ItemsViewSource));
            }
        }

        private ObservableCollection<Class> _classes;
        public ObservableCollection<Class> Classes
        {
            get => _classes ?? (_classes = new ObservableCollection<Class>());

            set
            {
                // ObservableCollection does not override Equals, so this compares references:
                // assigning the same instance does nothing, while a new collection with equal
                // content still replaces the source.
                if (Equals(Classes, value)) return;
                _classes = value;
                // Repointing the existing view source keeps its sort description; the view source
                // notification is raised before the collection's own.
                ClassesViewSource.Source = value;

                RaisePropertyChanged(nameof(ClassesViewSource));
                RaisePropertyChanged(nameof(Classes));
            }
        }

        private ObservableCollection<Task> _tasks;
        public ObservableCollection<Task> Tasks
        {
            get => _tasks ?? (_tasks = new ObservableCollection<Task>());

            set
            {
                if (Equals(Tasks, value)) return;
                _tasks = value;
                TasksViewSource.Source = value;

                RaisePropertyChanged(nameof(TasksViewSource));
                RaisePropertyChanged(nameof(Tasks));
            }
        }

        private ObservableCollection<Exam> _exams;
        public ObservableCollection<Exam> Exams
        {
            get => _exams ?? (_exams = new ObservableCollection<Exam>());

            set
            {
                if (Equals(Exams, value)) return;
                _exams = value;
                ExamsViewSource.Source = value;

                RaisePropertyChanged(nameof(ExamsViewSource));
                RaisePropertyChanged(nameof(Exams));
            }
        }

        private CollectionViewSource<Class> _classesViewSource;
        public CollectionViewSource<Class> ClassesViewSource
            => _classesViewSource ?? (_classesViewSource = new CollectionViewSource<Class>(Classes, new SortDescription<Class>(x => x.CreatedAt, SortOrder.Descending)));

        private CollectionViewSource<Task> _tasksViewSource;
        public CollectionViewSource<Task> TasksViewSource
            => _tasksViewSource ?? (_tasksViewSource = new CollectionViewSource<Task>(Tasks, new SortDescription<Task>(x => x.CreatedAt, SortOrder.Descending)));

        private CollectionViewSource<Exam> _examsViewSource;
        public CollectionViewSource<Exam> ExamsViewSource
            => _examsViewSource ?? (_examsViewSource = new CollectionViewSource<Exam>(Exams, new SortDescription<Exam>(x => x.CreatedAt, SortOrder.Descending)));

        private CollectionViewSource<BaseUserEntity> _itemsViewSource;
        /// <summary>
        /// Built from the _items field directly, so if it is read before Items has been assigned,
        /// the view's source is null. Assigning Items later updates this view's Source.
        /// </summary>
        public CollectionViewSource<BaseUserEntity> ItemsViewSource
            => _itemsViewSource ?? (_itemsViewSource = new CollectionViewSource<BaseUserEntity>(_items, new SortDescription<BaseUserEntity>(x => x.CreatedAt, SortOrder.Descending)));

        public SearchViewModel(IClassRepository classRepository, IExamRepository examRepository, ITaskRepository taskRepository)
        {
            _classRepository = classRepository;
            _examRepository = examRepository;
            _taskRepository = taskRepository;
        }

        public async void Init(string queryText)
        {
            await ProcessQueryText(queryText);
        }

        private string _queryText;
        public string QueryText
        {
            get => _queryText;

            set
            {
                // SetProperty returns true only when the value changed, so PageTitle is raised
                // only then.
                if (SetProperty(ref _queryText, value)) RaisePropertyChanged(() => PageTitle);
            }
        }

        public async System.Threading.Tasks.Task ProcessQueryText(string queryText)
        {
            // A null, empty or whitespace query clears QueryText and returns without touching any
            // repository, leaving the previous results in place; for example "  " behaves like
            // null.
            if (String.IsNullOrWhiteSpace(queryText))
            {
                QueryText = null;
                return;
            }

            QueryText = queryText;

            var classes = (await _classRepository.GetByQueryTextAsync(queryText)).ToObservableCollection();

            // SortTimes runs on each class before Classes is assigned, so bindings and the view
            // source only ever see classes already processed.
            classes.Apply(x => x.SortTimes());

            Classes = classes;
            // The lookups are awaited one after another, and Classes is published before the task
            // and exam queries finish, so for a moment the classes can belong to the new query
            // while tasks and exams still belong to the old one.
            Tasks = (await _taskRepository.GetByQueryTextAsync(queryText)).ToObservableCollection();
            Exams = (await _examRepository.GetByQueryTextAsync(queryText)).ToObservableCollection();

            // The combined list is filled from the backing fields just assigned, in the order
            // classes, tasks, exams; its view source re-sorts everything by CreatedAt regardless
            // of that order.
            var items = new ObservableCollection<BaseUserEntity>();
            items.AddRange(_classes);
            items.AddRange(_tasks);
            items.AddRange(_exams);

            // A freshly created collection always passes the setter's reference check, so
            // ItemsViewSource is repointed on every search that gets this far.
            Items = items;
        }

        public void ClearQuery()
        {
        }

        protected override async void OnSyncCompleted(SyncCompletedEventArgs e)
        {
            // Any one of these four flags reruns the search with the current QueryText; if no
            // query has been set it is null, and ProcessQueryText just clears it and returns.
            if (e.SubjectsModified || e.ClassesModified || e.TasksModified || e.ExamsModified)
                await ProcessQueryText(this.QueryText);
        }
    }
}

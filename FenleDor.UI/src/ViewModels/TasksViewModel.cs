/*
 * Shows the user's tasks through several view sources over the same Items collection. The main
 * source and the grouped source take their filter and due-date sort from the Filter property,
 * while the Current and Past sources are fixed. Each source is created lazily on first access.
 * SetFilter re-applies filter and sort to the sources already built, and OnItemsChanged points
 * them at Items whenever Items is replaced. Tasks that cross between current and past are moved
 * between sources by hand when they leave the selection or are edited locally. A cache of
 * per-position groupings is filled on demand by GetGrouping and cleared whenever the main view
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.ViewModels;
using FenleDor.Data;
using FenleDor.Data.Filters;
using FenleDor.Sync;
using FenleDor.UI.Data;
using FenleDor.UI.Helpers;
using FenleDor.UI.ObjectModel;
using FenleDor.UI.ViewModels.Base;
using FenleDor.Utility;

namespace FenleDor.UI.ViewModels
{
    /// <summary>
    /// Task in this class is the listed entity, with Progress, Guid and DueDate, not the threading
    /// type. That is why MarkSelectedAsComplete spells out System.Threading.Tasks.Task.
    /// </summary>
    public class TasksViewModel : BaseEntitiesViewModel<Task>
    {
        private readonly ITaskRepository _taskRepository;

        public TasksViewModel(
            IFeatureService featureService,
            ITaskRepository taskRepository, 
            ISubjectRepository subjectRepository, 
            IAcademicYearRepository academicYearRepository) : base(
                pluralType: "tasks", 
                featureService: featureService,
                subjectRepository: subjectRepository,
                academicYearRepository: academicYearRepository,
                repository: taskRepository)
        {
            _taskRepository = taskRepository;

            // New instances open on current tasks. Because the filter is set before any source
            // exists, the first ViewSource access picks it up.
            this.Filter = TaskFilterOption.Current;
            // Starts empty, and GetGrouping fills it position by position.
            this.Groupings = new List<TaskGrouping>();

            // Lets tasks that moved between current and past while selected leave the views once
            // they are deselected.
            this.SelectedItems.CollectionChanged += this.SelectedItemsOnCollectionChanged;
        }

        public async System.Threading.Tasks.Task MarkSelectedAsComplete()
        {
            // Only tasks below 100 progress are sent. Tasks already at 100 are left out of the
            // update and stay selected.
            var selectedTasks = this.SelectedItems.Cast<Task>().Where(t => t.Progress < 100).ToList();

            await this._taskRepository.UpdateProgressAsync(selectedTasks, 100);

            // The tasks just completed are then dropped from the selection, which
            // SelectedItemsOnCollectionChanged watches.
            this.SelectedItems.RemoveRange(selectedTasks);
        }

        private List<TaskGrouping> _groupings;
        public List<TaskGrouping> Groupings
        {
            get { return _groupings; }
            set
            {
                // ViewSource is raised before Groupings, so bindings on the view source also
                // refresh when the grouping list is replaced.
                if (Object.Equals(this.Groupings, value)) { return; }

                _groupings = value;
                RaisePropertyChanged(() => ViewSource);
                RaisePropertyChanged(() => Groupings);
            }
        }

        // The backing field is returned if not null.
        private CollectionViewSource<Task> _viewSource;

        public override CollectionViewSource<Task> ViewSource
        {
            get
            {
                // Built once, with the filter active at first access. Later filter changes reach
                // this instance through SetFilterAndSort in SetFilter, not through a new instance.
                if (_viewSource == null)
                {
                    _viewSource =
                        new CollectionViewSource<Task>(
                            this.Items,
                            TasksViewModel.GetFilterPredicate(this.Filter),
                            TasksViewModel.GetSortDescription(this.Filter))
                        {
                            EqualityComparer = new EntityEqualityComparer()
                        };

                    // Any change in the view shifts positions, so the cached groupings are cleared
                    // and GetGrouping rebuilds them on demand.
                    _viewSource.ViewChanged += (s, e) => InvalidateGroupings();
                }

                return _viewSource;
            }
        }

        private GroupedCollectionViewSource<Int32, Task> _groupedViewSource;

        /// <summary>
        /// Grouped version of <see cref="ViewSource"/>
        /// </summary>
        public GroupedCollectionViewSource<Int32, Task> GroupedViewSource
        {
            get
            {
                // Groups each task by the Int32 key that TaskGrouping.For gives it. It uses the
                // same predicate as ViewSource and only the order part of its due-date sort.
                return _groupedViewSource ?? (_groupedViewSource =
                    new GroupedCollectionViewSource<Int32, Task>(
                        Items,
                        TaskGrouping.For,
                        TasksViewModel.GetFilterPredicate(Filter),
                        TasksViewModel.GetSortDescription(Filter).Order)
                    {
                        EqualityComparer = new EntityEqualityComparer()
                    });
            }
        }

        private TaskFilterOption _filter;
        public TaskFilterOption Filter
        {
            get { return _filter; }
            set
            {
                // Setting the same filter again raises nothing.
                if (_filter == value) { return; }

                _filter = value;
                // The sources and both commands are raised so bound views read them again. The
                // sources keep their old filter and sort until SetFilter updates them.
                RaisePropertyChanged(() => ViewSource);
                RaisePropertyChanged(() => GroupedViewSource);
                RaisePropertyChanged(() => IsPastFilter);
                RaisePropertyChanged(() => SetFilterCommand);
                RaisePropertyChanged(() => ToggleFilterCommand);
                RaisePropertyChanged(() => Filter);
            }
        }

        public bool IsPastFilter
        {
            get { return this.Filter == TaskFilterOption.Past; }
        }

        MvxCommand<TaskFilterOption> _setFilterCommand;
        public ICommand SetFilterCommand
        {
            get
            {
                return Command.Create(ref _setFilterCommand, this.SetFilter);
            }
        }

        MvxCommand _toggleFilterCommand;
        public ICommand ToggleFilterCommand
        {
            get { return Command.Create(ref _toggleFilterCommand, this.ToggleFilter); }
        }

        private void SetFilter(TaskFilterOption filter)
        {
            // Returning early also skips re-applying filter and sort to the existing sources.
            if (this.Filter == filter) { return; }

            this.Filter = filter;

            // We don't want to null these as the events raised in the setter
            // will set them up in the view again, but it does us no good having
            // initialised sources left lying around after we change filter. 
            _viewSource?.SetFilterAndSort(TasksViewModel.GetFilterPredicate(filter), TasksViewModel.GetSortDescription(filter));
            _groupedViewSource?.SetFilterAndSort(TasksViewModel.GetFilterPredicate(filter), TasksViewModel.GetSortDescription(filter).Order);
        }

        private void ToggleFilter()
        {
            // Past switches to Current, and any other filter switches to Past.
            this.SetFilter(this.Filter == TaskFilterOption.Past ? TaskFilterOption.Current : TaskFilterOption.Past);
        }

        private static Predicate<Task> GetFilterPredicate(TaskFilterOption filter)
        {
            // Any option other than Past uses the current-task predicate.
            if (filter == TaskFilterOption.Past)
            {
                return TaskFilter.FilterPastPredicate;
            }

            return TaskFilter.FilterCurrentPredicate;
        }

        private static SortDescription<Task> GetSortDescription(TaskFilterOption filter)
        {
            Func<Task, IComparable> propertyValue = (x) => x.DueDate;

            // Past tasks sort by latest due date first, and all others by earliest first. Example:
            // tasks due on the 3rd and the 10th list as 10th, 3rd under Past and as 3rd, 10th
            // otherwise.
            return new SortDescription<Task>(propertyValue, filter == TaskFilterOption.Past ? SortOrder.Descending : SortOrder.Ascending);
        }

        private CollectionViewSource<Task> _currentViewSource;
        public CollectionViewSource<Task> CurrentViewSource
        {
            get
            {
                // Fixed to the Current filter and sort, so the Filter property never changes this
                // source.
                return _currentViewSource ?? (_currentViewSource =
                    new CollectionViewSource<Task>(
                        Items,
                        TasksViewModel.GetFilterPredicate(TaskFilterOption.Current),
                        TasksViewModel.GetSortDescription(TaskFilterOption.Current)));
            }
        }

        /// <summary>
        /// An alias that returns the same instance as PastViewSource.
        /// </summary>
        [Obsolete("Renamed to PastViewSource")]
        public CollectionViewSource<Task> CompletedViewSource => PastViewSource;

        private CollectionViewSource<Task> _pastViewSource;
        public CollectionViewSource<Task> PastViewSource
        {
            get
            {
                return _pastViewSource ?? (_pastViewSource =
                    new CollectionViewSource<Task>(
                        Items,
                        TasksViewModel.GetFilterPredicate(TaskFilterOption.Past),
                        TasksViewModel.GetSortDescription(TaskFilterOption.Past)));
            }
        }

        protected override void OnItemsChanged()
        {
            // Immediately update any sources that are currently created
            // as they won't receive the receive the new items collection.

            if (_viewSource != null)
            {
                _viewSource.Source = Items;
            }

            if (_groupedViewSource != null)
            {
                _groupedViewSource.Source = Items;
            }

            if (_currentViewSource != null)
            {
                _currentViewSource.Source = Items;
            }

            if (_pastViewSource != null)
            {
                _pastViewSource.Source = Items;
            }
        }

        private void InvalidateGroupings()
        {
            // Clears the list in place, so its instance stays the same and no property change is
            // raised.
            this.Groupings.Clear();
        }

        public TaskGrouping GetGrouping(Int32 position)
        {
            // Positions at or past the end of the main view return null. The main view source must
            // already exist, because it is read directly here.
            if (_viewSource.Count <= position) { return null; }

            var groupings = this.Groupings;

            // Fills the gap from the cached count up to position. Example: with 2 cached and
            // position 4, groupings for view items 2, 3 and 4 are computed and appended.
            if (groupings.Count <= position)
            {
                for (var i = groupings.Count; i <= position; i++)
                {
                    groupings.Insert(i, TaskGrouping.For(_viewSource.View[i]));
                }
            }

            return groupings[position];
        }

        private void SelectedItemsOnCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only tasks leaving the selection matter here, and only when the event carries the
            // removed items.
            if (e.OldItems != null && e.Action.In(NotifyCollectionChangedAction.Remove, NotifyCollectionChangedAction.Replace, NotifyCollectionChangedAction.Reset))
            {
                var requiresSetLonelyText = false;

                foreach (var task in e.OldItems.Cast<Task>())
                {
                    // A past task shown while the filter is not Past leaves the main and current
                    // views. The next branch does the same for a current task under a filter other
                    // than Current, removing it from the main and past views.
                    if (TaskFilter.FilterPastPredicate(task) && this.Filter != TaskFilterOption.Past)
                    {
                        requiresSetLonelyText = true;

                        _viewSource?.View?.Remove(task);
                        _currentViewSource?.View?.Remove(task);
                    }
                    else if (TaskFilter.FilterCurrentPredicate(task) && this.Filter != TaskFilterOption.Current)
                    {
                        requiresSetLonelyText = true;

                        _viewSource?.View?.Remove(task);
                        _pastViewSource?.View?.Remove(task);
                    }
                }

                // The lonely text is refreshed only when some deselected task was sent for removal
                // from a view.
                if (requiresSetLonelyText)
                {
                    this.SetLonelyText();
                }
            }
        }

        protected override void OnItemAddedLocal(Task item)
        {
            // Switches to the filter under which the new task appears, so a task added as past
            // opens the Past list.
            this.SetFilter(TaskFilter.FilterPastPredicate(item) ? TaskFilterOption.Past : TaskFilterOption.Current);
        }

        protected override void OnItemUpdatedLocal(Task item)
        {
            // When the schedule or item changes, all groupings need
            // to be created again, as we can't guarantee a solo updated
            // task is still in order.
            // We must do this BEFORE ReSort() to ensure that any use of the
            // viewsource after sorting finds all required groupings already in
            // new positions in collection.
            InvalidateGroupings();

            // Check if there are zero selected tasks or the only selected task is this task.
            if (this.SelectedItems.Count == 0 || (this.SelectedItems.Count == 1 && ((Task)this.SelectedItems.First()).Guid == item.Guid))
            {
                // Remove from invisible view
                // Event raised on view sources below will update
                // their collections.
                // Sorting locally as source collections aren't added
                // to this.Items in order they come from server after
                // modification.
                if (Filter == TaskFilterOption.Current && TaskFilter.FilterPastPredicate(item))
                {
                    // Under the Current filter, a task that has become past leaves the main and
                    // current views, and the past source is told its items changed.
                    _viewSource?.View.Remove(item);
                    _currentViewSource?.View.Remove(item);

                    _pastViewSource?.NotifyItemsSourceChanged();
                }
                else if (Filter != TaskFilterOption.Current && TaskFilter.FilterCurrentPredicate(item))
                {
                    // If a task became current while another filter is shown, the screen switches
                    // to Current, and SetFilter re-applies filter and sort.
                    this.SetFilter(TaskFilterOption.Current);

                    _currentViewSource?.NotifyItemsSourceChanged();
                    _pastViewSource?.NotifyItemsSourceChanged();
                }
                else
                {
                    // The task stayed on the same side, so only its position may have changed, and
                    // each existing source is resorted.
                    _viewSource?.ReSort();
                    _currentViewSource?.ReSort();
                    _pastViewSource?.ReSort();
                }

                this.SetLonelyText();

                // This has to be called outside of the condition as the itemsource of the 
                // GroupingSource may have changed it its new position without any other views
                // being updated.
                this._groupedViewSource?.NotifyItemChanged(item);
            }
        }

        protected override async void OnSyncCompleted(SyncCompletedEventArgs e)
        {
            if (e.SubjectsModified)
            {
                // Re-populate tasks if we're using subject colors
                await this.Invalidate();
            }
            else if (e.TasksModified)
            {
                // Otherwise only the tasks the sync reports as modified are merged into Items,
                // without a full reload.
                this.MergeModified(e.ModifiedTasks);
            }
        }
    }
}

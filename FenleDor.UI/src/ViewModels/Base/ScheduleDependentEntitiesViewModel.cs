/*
 * Shows entities of one type, filtered by an academic year or term. Invalidate reloads the
 * academic years and, on first load only, picks a schedule: the navigation target, or else the
 * closest to the current one. It relies on the SelectedSchedule setter to load items and the
 * current flag whenever the selection changes; subclasses supply the loading through
 * SetItemsByScheduleAsync. SelectedScheduleText and FilterText are derived from the selection,
 * IsCurrentSchedule and AcademicYears, and are raised again when these change. Invalidate runs on
 * start, after a sync that modified academic years, and on any entity message for academic years
 * or TEntity.
 */
using FenleDor.Data;
using FenleDor.Globalization;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Plugin.Messenger;
using FenleDor.Messaging;
using MvvmCross.Exceptions;
using FenleDor.Sync;
using System.ComponentModel;
using MvvmCross.ViewModels;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.UI.ViewModels.Base
{
    public abstract class ScheduleDependentEntitiesViewModel<TEntity> : BaseViewModel
        where TEntity : BaseEntity, IScheduleRestrictable
    {
        private readonly IAcademicYearRepository _academicYearRepository;

        /// <summary>
        /// Called with the new selection, which may be null when no year or term is chosen;
        /// implementations fill Items.
        /// </summary>
        protected abstract Task SetItemsByScheduleAsync(IAcademicSchedule schedule);

        private ObservableCollection<AcademicYear> _academicYears;
        public ObservableCollection<AcademicYear> AcademicYears
        {
            get { return _academicYears ?? (_academicYears = new ObservableCollection<AcademicYear>()); }
            private set
            {
                // Compares through the getter, which creates an empty collection when none exists
                // yet. Both text properties read AcademicYears.Any(), so they are raised along
                // with it.
                if (Equals(AcademicYears, value)) { return; }

                _academicYears = value;
                RaisePropertyChanged(() => SelectedScheduleText);
                RaisePropertyChanged(() => FilterText);

                RaisePropertyChanged(() => AcademicYears);
            }
        }

        private IAcademicSchedule _selectedSchedule;
        public IAcademicSchedule SelectedSchedule
        {
            get { return _selectedSchedule; }
            set
            {
                // object.Equals respects any value equality the schedule type defines, while
                // SetProperty below only compares references.
                if (object.Equals(_selectedSchedule, value)) { return; }

                var oldSchedule = _selectedSchedule;

                if (SetProperty(ref _selectedSchedule, value))
                {
                    // OnSelectedScheduleChanged is async void and not awaited, so the setter
                    // returns before the items reload.
                    OnSelectedScheduleChanged(oldSchedule, value);
                }

                RaisePropertyChanged(() => SelectedScheduleText);
                RaisePropertyChanged(() => FilterText);
            }
        }

        public string SelectedScheduleText
        {
            get
            {
                // With no selection, existing years give "No year/term", and no years at all give
                // null.
                if (SelectedSchedule == null)
                {
                    return AcademicYears.Any() ? "No year/term" : null;
                }

                return SelectedSchedule.ToString();
            }
        }

        private bool _isCurrentSchedule;
        public bool IsCurrentSchedule
        {
            get { return _isCurrentSchedule; }
            set
            {
                if (_isCurrentSchedule == value) { return; }

                if (SetProperty(ref _isCurrentSchedule, value))
                {
                    this.RaisePropertyChanged(() => this.FilterText);
                }

                RaisePropertyChanged(() => FilterText);
            }
        }

        /// <summary>
        /// Compares the selection with the repository's current schedule by Guid. No selection, or
        /// no current schedule, gives false.
        /// </summary>
        public async Task SetIsCurrentScheduleAsync()
        {
            if (this.SelectedSchedule == null)
            {
                this.IsCurrentSchedule = false;
                return;
            }

            var currentSchedule = await _academicYearRepository.GetCurrentScheduleAsync();

            // The selection is read again, as the user may have picked none during the lookup.
            this.IsCurrentSchedule = currentSchedule != null && this.SelectedSchedule?.Guid == currentSchedule.Guid;
        }

        private async void OnSelectedScheduleChanged(IAcademicSchedule oldSchedule, IAcademicSchedule newSchedule)
        {
            // The current flag is settled before the items load, and the text is raised again
            // after both.
            await SetIsCurrentScheduleAsync();
            await SetItemsByScheduleAsync(newSchedule);

            await this.RaisePropertyChanged(() => this.SelectedScheduleText);
        }

        private ObservableCollection<TEntity> _items;
        public ObservableCollection<TEntity> Items
        {
            get { return _items ?? (_items = new ObservableCollection<TEntity>()); }
            protected set
            {
                // SetProperty compares references, so assigning a new collection always calls
                // OnItemsChanged, even when its contents match.
                if (SetProperty(ref _items, value))
                {
                    OnItemsChanged();
                }
            }
        }

        protected virtual void OnItemsChanged()
        {
        }

        public string FilterText
        {
            get
            {
                string str = null;

                // Cases in order: a selected term that is not current gives "Showing non-current
                // term: " plus the term text. No selection while years exist gives the
                // all-subjects text. A current selection, or no years at all, gives null.
                if (SelectedSchedule != null && !IsCurrentSchedule)
                {
                    str = String.Format("Showing non-current {0}: {1}", (SelectedSchedule is AcademicYear) ? "year" : "term", this.SelectedSchedule);
                }
                else if (AcademicYears.Any() && SelectedSchedule == null)
                {
                    str = "Showing all subjects which do not have a year / term assigned";
                }

                return str;
            }
        }

        protected ScheduleDependentEntitiesViewModel(IAcademicYearRepository academicYearRepository)
        {
            this._academicYearRepository = academicYearRepository;
        }

        private Guid? _navScheduleGuid;

        public void Init(NavObject navObject)
        {
            // A null object or an empty Guid leaves _navScheduleGuid null, so Invalidate falls
            // back to the closest schedule.
            if (navObject == null || navObject.ScheduleGuid.IsEmpty())
            {
                return;
            }

            _navScheduleGuid = navObject.ScheduleGuid;
        }

        protected async override Task<bool> StartAsync()
        {
            await Invalidate();

            // Returning true makes Start set IsLoaded after this first Invalidate, which stops
            // later calls from replacing the selection.
            return true;
        }

        protected async Task Invalidate()
        {
            // The previous selection is kept so the check below can tell whether it changed.
            var schedule = SelectedSchedule;

            this.AcademicYears = (await _academicYearRepository.GetAllNonDeletedAsync()).ToObservableCollection();

            // The navigation target and the closest schedule pick the first selection only;
            // later reloads keep the one the user made, none included.
            if (_navScheduleGuid != null && !IsLoaded)
            {
                // If this yields null, the next step falls back to the closest schedule.
                SelectedSchedule = await _academicYearRepository.GetSchedule(_navScheduleGuid.GetValueOrDefault());
            }
            if (SelectedSchedule == null && !IsLoaded)
            {
                SelectedSchedule = await _academicYearRepository.GetClosestScheduleToCurrentAsync();
            }
            // When the selection stays as it was (none included), the SelectedSchedule setter
            // never fires, so items and the current flag must load here.
            if (ReferenceEquals(SelectedSchedule, schedule))
            {
                await SetItemsByScheduleAsync(SelectedSchedule);
                await SetIsCurrentScheduleAsync();
            }
        }

        protected override MvxInpcInterceptionResult InterceptRaisePropertyChanged(PropertyChangedEventArgs e)
        {
            // Any change to SelectedSchedule or AcademicYears also raises FilterText, even when
            // the setters already did.
            if (e.PropertyName.In("SelectedSchedule", "AcademicYears"))
            {
                RaisePropertyChanged(() => FilterText);
            }

            return base.InterceptRaisePropertyChanged(e);
        }

        protected async override void OnSyncCompleted(SyncCompletedEventArgs e)
        {
            // Only changes to academic years trigger a reload; other sync results leave the list
            // as it is.
            if (e.AcademicYearsModified)
            {
                await Invalidate();
            }

            base.OnSyncCompleted(e);
        }

        protected override void SubscribeToMessages(IMvxMessenger messenger)
        {
            base.SubscribeToMessages(messenger);

            // Called from the base constructor. Each message for an academic year or a TEntity
            // triggers a full Invalidate on the publisher's thread.
            this.On<EntityEventMessage<AcademicYear>>(this.OnMessage, Thread.CurrentThread);
            this.On<EntityEventMessage<TEntity>>(this.OnMessage, Thread.CurrentThread);
        }

        private async void OnMessage(EntityEventMessage<AcademicYear> message)
        {
            await Invalidate();
        }

        private async void OnMessage(EntityEventMessage<TEntity> message)
        {
            await Invalidate();
        }

        #region Nested types
        /// <summary>
        /// The navigation parameter read by Init; ScheduleGuid names the schedule to select first.
        /// </summary>
        public class NavObject
        {
            public Guid ScheduleGuid { get; set; }
        }
        #endregion
    }
}

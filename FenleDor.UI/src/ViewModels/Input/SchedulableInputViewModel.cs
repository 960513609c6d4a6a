/*
 * Extends the input screen for entities tied to an academic year or term. It holds the non-deleted
 * academic years, loaded from the constructor, and a SelectedSchedule whose changes go to an
 * overridable hook and refresh the summary text. Its Init replaces the base one: a new item gets
 * the schedule named in the navigation object or the current one, and permission to add years
 * comes from a feature check. Insert messages for academic years append the year and select it.
 */
namespace FenleDor.UI.ViewModels.Input
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows.Input;
    using FenleDor.Data;
    using MvvmCross;
    using MvvmCross.Commands;
    using MvvmCross.Plugin.Messenger;
    using Messaging;
    using FenleDor.ObjectModel;
    using FenleDor.Utility;
    using FenleDor.UI.ViewModels.Base;

    public abstract class SchedulableInputViewModel<T> : InputViewModel<T>
        where T : BaseUserEntity
    {
        private IAcademicSchedule _selectedSchedule;
        private bool _canAddYears;
        private MvxAsyncCommand _newAcademicYearCommand;

        public ObservableCollection<AcademicYear> AcademicYears
        {
            get => this._academicYears;
            protected set
            {
                // SelectedScheduleText depends on the list's count, so it is raised too.
                if (Equals(this.AcademicYears, value)) return;

                this._academicYears = value;

                this.RaisePropertyChanged(() => this.SelectedScheduleText);
                this.RaisePropertyChanged(() => this.AcademicYears);
            }
        }

        public IAcademicSchedule SelectedSchedule
        {
            get => this._selectedSchedule;
            set
            {
                var oldSelection = this._selectedSchedule;

                // The second clause also runs the hook and text refresh when null is set over a
                // selection that is already null.
                if (this.SetProperty(ref this._selectedSchedule, value) || (this._selectedSchedule == null && value == null))
                {
                    this.OnSelectedScheduleChanged(oldSelection, value);
                    RaisePropertyChanged(() => SelectedScheduleText);
                }
            }
        }

        public string SelectedScheduleText
        {
            get
            {
                if (this.SelectedSchedule == null)
                {
                    // With no years loaded the text reads "No years/terms"; with years but no
                    // selection, "No year/term selected".
                    return this.AcademicYears.Count == 0 ? "No years/terms" : "No year/term selected";
                }

                var term = this.SelectedSchedule as AcademicTerm;

                if (term != null)
                {
                    // A term shows its Year and Name separated by " | "; any other schedule uses
                    // its ToString.
                    return $"{term.Year} | {term.Name}";
                }

                return this.SelectedSchedule.ToString();
            }
        }

        protected virtual void OnSelectedScheduleChanged(
            IAcademicSchedule oldSchedule,
            IAcademicSchedule newSchedule)
        {
        }

        public bool CanAddYears
        {
            get => this._canAddYears;
            set
            {
                // SetProperty returns true only on a real change, so the command's can-execute
                // state is re-queried only then.
                if (this.SetProperty(ref this._canAddYears, value))
                {
                    this._newAcademicYearCommand?.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Opens the academic year input screen; the Insert message for the new year later selects
        /// it through OnMessage.
        /// </summary>
        public ICommand NewAcademicYearCommand => this._newAcademicYearCommand
                                                  ?? (this._newAcademicYearCommand =
                                                      new MvxAsyncCommand(
                                                          () => this.ShowViewModel<AcademicYearInputViewModel>(),
                                                          () => this.CanAddYears
                                                      )
                                                  );

        /// <summary>
        /// Starts empty so SelectedScheduleText can read Count before Invalidate has finished.
        /// </summary>
        private ObservableCollection<AcademicYear> _academicYears = new ObservableCollection<AcademicYear>();

        protected SchedulableInputViewModel()
        {
            // Invalidate is async void, so the constructor returns before the years arrive and the
            // list is replaced whole later.
            this.Invalidate();
        }

        protected virtual async void Invalidate()
        {
            using (var acYearsRepo = new AcademicYearRepository())
            {
                // Assigning through the property replaces the collection and raises both
                // notifications; the repository is disposed once the query completes.
                this.AcademicYears = (await acYearsRepo.GetAllNonDeletedAsync()).ToObservableCollection();
            }
        }

        /// <summary>
        /// Replaces the base NavObject; ScheduleGuid chooses the schedule for a new item.
        /// </summary>
        public class NavObject
        {
            public Guid Guid { get; set; }
            public Guid ScheduleGuid { get; set; }
        }

        /// <summary>
        /// Hides the base Init. An existing item's schedule is set by the subclass's
        /// OnInputItemChanged; the change tracker and year permission are set for it as for a new
        /// one.
        /// </summary>
        public virtual async void Init(NavObject navObject)
        {
            IAcademicSchedule schedule;

            if (!navObject.Guid.IsEmpty())
            {
                var item = await this.Repo.GetAsync(navObject.Guid);

                if (item != null)
                {
                    this.InputItem = item.Clone();
                    // Unlike the base Init, CanDelete is set here for any item found, and stays
                    // false for new ones.
                    this.CanDelete = await this.GetCanDeleteAsync(this.InputItem);
                }
            }

            // Also reached when a non-empty Guid found nothing, so that item gets a default and a
            // schedule like a new one.
            if (this.InputItem == null)
            {
                this.InputItem = await this.GetDefaultItemAsync();

                using (var acYearsRepo = new AcademicYearRepository())
                {
                    // If there's no schedule set in the nav object, use the current one
                    schedule = navObject.ScheduleGuid.IsEmpty()
                        ? await acYearsRepo.GetCurrentScheduleAsync()
                        : await acYearsRepo.GetAsync(navObject.ScheduleGuid);
                }

                this.SelectedSchedule = schedule;
            }

            this.ChangeTracker = new ChangeTracker(this.InputItem);

            // Checked on every Init, for new and existing items alike.
            this.CanAddYears = await Mvx.IoCProvider.Resolve<IFeatureService>()
                .CanUseFeatureAsync(Feature.MultipleScheduleYears);

            this.IsLoaded = true;
        }


        protected override void SubscribeToMessages(IMvxMessenger messenger)
        {
            base.SubscribeToMessages(messenger);

            // Academic year events are handled on the thread that subscribes here.
            this.On<EntityEventMessage<AcademicYear>>(this.OnMessage, Thread.CurrentThread);
        }

        private void OnMessage(EntityEventMessage<AcademicYear> message)
        {
            // Only inserts are handled; updated or deleted years leave the list unchanged.
            if (message.Action == ItemAction.Insert)
            {
                if (message.Entity != null)
                {
                    this.AcademicYears.Add(message.Entity);
                    // The inserted year becomes the selection, replacing any previous one and
                    // running OnSelectedScheduleChanged.
                    this.SelectedSchedule = message.Entity;
                }
            }
        }
    }
}

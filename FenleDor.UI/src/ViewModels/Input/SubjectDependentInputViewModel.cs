/*
 * Base view model for input screens whose entity belongs to a subject. It loads or creates the
 * edited item, picks an academic schedule, fills Subjects with that schedule's subjects sorted by
 * name, and keeps the item's Subject pointing at an entry of that list. Init drives the load: it
 * resolves item, subject and schedule from the NavObject, assigns InputItem and fills the subject
 * list. It then sets SelectedSchedule with the change handler suppressed, so the list is not
 * loaded a second time, and finally creates the change tracker and permission flags. Later
 * schedule changes and added-subject messages reload the list, and subject changes refresh Color.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using FenleDor.Data;
using FenleDor.Data.UI;
using FenleDor.Messaging;
using FenleDor.ObjectModel;
using FenleDor.UI.ViewModels.Base;
using FenleDor.Utility;

namespace FenleDor.UI.ViewModels.Input
{
    public abstract class SubjectDependentInputViewModel<T> : SchedulableInputViewModel<T> where T : SubjectDependentEntity
    {
        #region Protected Members

        private IAcademicYearRepository academicScheduleRepo;

        /// <summary>
        /// Gets or sets the <see cref="IAcademicYearRepository"/>.
        /// </summary>
        protected IAcademicYearRepository AcademicYearRepo
        {
            get => this.academicScheduleRepo;
            set
            {
                if (Equals(this.academicScheduleRepo, value))
                {
                    return;
                }

                this.academicScheduleRepo = value;
                RaisePropertyChanged(() => this.AcademicYearRepo);
            }
        }

        /// <summary>
        /// While true, OnSelectedScheduleChanged returns at once; Init sets it around its own
        /// SelectedSchedule assignment because Subjects is already filled for that schedule.
        /// </summary>
        protected bool _suppressScheduleChangedHandler;
        #endregion

        private readonly IFeatureService _featureService;
        private readonly ISubjectRepository _subjectRepository;

        /// <summary>
        /// Set at the start of Init from the ColorPriority feature and passed to
        /// UserColors.GetColor when mapping a subject's stored color.
        /// </summary>
        private bool _canUseExtendedColors;
        private ObservableCollection<Subject> _subjects = new ObservableCollection<Subject>();
        public ObservableCollection<Subject> Subjects
        {
            get => _subjects;
            private set
            {
                if (Equals(this.Subjects, value))
                {
                    return;
                }

                _subjects = value;
                this.RaisePropertyChanged(() => this.Subjects);
            }
        }

        private readonly Color _fallbackColor = Color.FromArgb(28, 141, 118);
        private Color? _color;

        /// <summary>
        /// With the base SetColor, _color holds the fallback instead of null after its first run,
        /// so ColorOrNull is null only until then.
        /// </summary>
        public virtual Color Color => _color ?? _fallbackColor;

        public virtual Color? ColorOrNull => _color;

        public SubjectDependentInputViewModel(
            IAcademicYearRepository academicScheduleRepo,
            IFeatureService featureService,
            ISubjectRepository subjectRepository)
        {
            this.AcademicYearRepo = academicScheduleRepo;

            _featureService = featureService;
            _subjectRepository = subjectRepository;
        }

        public virtual async void Init(NavObject navObject)
        {
            _canUseExtendedColors = await _featureService.CanUseFeatureAsync(Feature.ColorPriority);

            T item = null;
            IAcademicSchedule schedule = null;
            Subject subject = null;

            // An empty Guid means create mode, and an item that cannot be found also falls through
            // to the default-item branch.
            if (!navObject.Guid.IsEmpty())
            {
                item = await Repo.GetAsync(navObject.Guid);
            }

            if (item != null)
            {
                subject = item.Subject;

                // Only IScheduleRestrictable items with a stored ScheduleGuid take their schedule
                // from the item; the others get it from the subject further down.
                var scheduleRestrictableItem = item as IScheduleRestrictable;
                if (scheduleRestrictableItem?.ScheduleGuid != null)
                {
                    schedule = await this.AcademicYearRepo.GetSchedule(scheduleRestrictableItem.ScheduleGuid.Value);
                }

                // Cleared here and reassigned by SetSubjectsByScheduleAsync, which picks the
                // matching instance from the freshly loaded Subjects list by Guid.
                item.Subject = null;
            }
            else
            {
                item = await GetDefaultItemAsync();

                if (!navObject.SubjectGuid.IsEmpty())
                {
                    subject = await _subjectRepository.GetAsync(navObject.SubjectGuid);
                }

                // This takes the first entry of whatever list is currently loaded, which is still
                // empty before the first load.
                if (subject == null)
                {
                    subject = this.Subjects.FirstOrDefault();
                }

                if (!navObject.ScheduleGuid.IsEmpty())
                {
                    schedule = await this.AcademicYearRepo.GetSchedule(navObject.ScheduleGuid);

                    // A navigation schedule is dropped when the subject has a Schedule that
                    // differs from it; with no subject or no subject schedule the coalesced true
                    // keeps it. Example: the subject is in schedule A and ScheduleGuid points to
                    // B, so schedule becomes null and A is loaded below.
                    if ((schedule != null) && !(subject?.Schedule?.EqualsRecursive(schedule) ?? true))
                    {
                        schedule = null;
                    }
                }
            }

            InputItem = item;

            // Fallback order is the subject's own schedule, then GetDefaultAcademicSchedule, which
            // by default asks for the schedule closest to the current one.
            if (schedule == null)
            {
                if (subject?.ScheduleGuid != null)
                {
                    schedule = await AcademicYearRepo.GetSchedule(subject.ScheduleGuid.Value);
                }
                else
                {
                    schedule = await this.GetDefaultAcademicSchedule();
                }
            }

            await SetSubjectsByScheduleAsync(schedule, subject);

            if (schedule != null)
            {
                _suppressScheduleChangedHandler = true;
                SelectedSchedule = schedule;
                _suppressScheduleChangedHandler = false;
            }

            // Created only after Init's own assignments to InputItem, including the Subject chosen
            // by SetSubjectsByScheduleAsync.
            this.ChangeTracker = new ChangeTracker(InputItem);

            // The && short-circuits, so GetCanDeleteAsync is awaited only when editing an existing
            // item.
            CanDelete = this.IsUpdate && await GetCanDeleteAsync(InputItem);
            CanAddSubjects = await Mvx.IoCProvider.Resolve<IFeatureService>().CanUseFeatureAsync(Feature.SubjectManagement);
            IsLoaded = true;
        }

        /// <summary>
        /// Both inherited Init overloads do nothing; loading happens only through Init taking this
        /// class's NavObject.
        /// </summary>
        public override void Init(InputViewModel<T>.NavObject navObject) { /* Use InputModelBase.Init instead */ }
        public override void Init(SchedulableInputViewModel<T>.NavObject navObject) { /* Use InputModelBase.Init instead */ }

        protected virtual async Task<IAcademicSchedule> GetDefaultAcademicSchedule()
        {
            return await this.AcademicYearRepo.GetClosestToCurrentAsync();
        }

        protected override void OnInputItemChanged(T oldItem, T newItem)
        {
            base.OnInputItemChanged(oldItem, newItem);

            this.SetColor();
        }

        protected override void OnInputItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnInputItemPropertyChanged(sender, e);

            if (e.PropertyName == nameof(InputItem.Subject))
            {
                this.SetColor();
            }
        }

        protected virtual async void SetColor()
        {
            // A null from GetColor, as when there is no subject, becomes the fallback; because
            // this is async void, Color is raised only after the await finishes.
            _color = await this.GetColor() ?? _fallbackColor;
            this.RaisePropertyChanged(() => this.Color);
        }

        protected virtual Task<Color?> GetColor()
        {
            return Task.FromResult(this.InputItem?.Subject == null
                ? null
                : (Color?)UserColors.GetColor(this.InputItem.Subject.Color, _canUseExtendedColors).Color);
        }

        /// <summary>
        /// Without suppression, every schedule switch reloads Subjects and reselects the item's
        /// subject, keeping it only if the new schedule contains a subject with the same Guid.
        /// </summary>
        protected override async void OnSelectedScheduleChanged(IAcademicSchedule oldSchedule, IAcademicSchedule newSchedule)
        {
            if (_suppressScheduleChangedHandler)
            {
                return;
            }

            await SetSubjectsByScheduleAsync(newSchedule);
        }

        protected async Task SetSubjectsByScheduleAsync(
            IAcademicSchedule schedule,
            Subject subject = null)
        {
            // Captured before Subjects is replaced; an explicit subject argument wins over the
            // item's current Subject.
            var itemSubject = subject ?? this.InputItem?.Subject;

            var subjects = await _subjectRepository.GetByScheduleAsync(schedule);

            Subjects = subjects
                .OrderBy(x => x.Name)
                .ToObservableCollection();

            if (this.InputItem != null)
            {
                // Matching is by Guid against the new list; if the subject is absent or none was
                // given, the first subject by name is used, and null when the schedule has no
                // subjects. SingleOrDefault throws if two entries share that Guid.
                this.InputItem.Subject = 
                    (itemSubject != null ? Subjects.SingleOrDefault(x => x.Guid == itemSubject.Guid) : null) 
                    ??
                    this.Subjects.FirstOrDefault();
            }
        }

        protected override void SubscribeToMessages(IMvxMessenger messenger)
        {
            base.SubscribeToMessages(messenger);

            this.On<EntityEventMessage<Subject>>(this.OnMessage, Thread.CurrentThread);
        }

        private async void OnMessage(EntityEventMessage<Subject> message)
        {
            // Only additions are handled: the list is reloaded for the new subject's schedule and
            // that subject becomes the item's Subject, even when its schedule differs from
            // SelectedSchedule.
            if (message.Action == ItemAction.Add && message.Entity != null)
            {
                await SetSubjectsByScheduleAsync(message.Entity.Schedule, message.Entity);
            }
        }

        /// <summary>
        /// Hides the inherited NavObject; in each field an empty Guid means the value was not
        /// given.
        /// </summary>
        public new class NavObject
        {
            public Guid Guid { get; set; }
            public Guid SubjectGuid { get; set; }
            public Guid ScheduleGuid { get; set; }
        }

        #region Commands

        #region CanAddSubjects

        private bool _canAddSubjects;

        public bool CanAddSubjects
        {
            get => _canAddSubjects;
            set
            {
                // SetProperty returns true only on a real change, so CanExecute is re-evaluated
                // only then; the command is null until NewSubjectCommand is first read.
                if (SetProperty(ref _canAddSubjects, value))
                {
                    _newSubjectCommand?.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        #region NewSubjectCommand

        private MvxAsyncCommand _newSubjectCommand;

        /// <summary>
        /// Created on first access, with CanExecute bound to CanAddSubjects.
        /// </summary>
        public ICommand NewSubjectCommand => _newSubjectCommand ?? (_newSubjectCommand = new MvxAsyncCommand(NewSubject, () => CanAddSubjects));

        private async Task NewSubject()
        {
            // The new subject defaults to the selected schedule, or Guid.Empty when none is
            // selected.
            await this.ShowViewModel<SubjectInputViewModel>(new SchedulableInputViewModel<Subject>.NavObject
            {
                ScheduleGuid = SelectedSchedule?.Guid ?? Guid.Empty
            });
        }

        #endregion

        #endregion
    }
}

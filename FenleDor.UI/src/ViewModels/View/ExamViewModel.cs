/*
 * Shows one exam, with derived text, a state color, the tasks linked to it and the classes that
 * clash with it. Every Item assignment runs OnItemChanged. That hook detaches both lists, rebuilds
 * the fields from repository lookups, and attaches the lists again. When the exam's subject has no
 * schedule, the academic year closest to the exam date supplies one. Task messages refresh the
 * task list when a task points to this exam or is already listed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MvvmCross.Plugin.Messenger;
using FenleDor.Data;
using FenleDor.Data.UI;
using FenleDor.Scheduling;
using FenleDor.UI.Data;
using FenleDor.UI.Extensions;
using FenleDor.ObjectModel;
using FenleDor.UI.Utilities;
using FenleDor.Utility;
using FenleDor.Globalization;
using FenleDor.Messaging;

namespace FenleDor.UI.ViewModels.View
{
    public class ExamViewModel : EntityViewModel<Exam>
    {
        private readonly IClassRepository _classRepository;
        private readonly ITaskRepository _taskRepository;
        private readonly IAcademicYearRepository _academicYearRepository;

        private string _title;
        public override string Title
        {
            get => _title;
            protected set
            {
                if (string.Equals(_title, value)) return;

                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        private string _subTitle;
        public override string SubTitle
        {
            get => _subTitle;
            protected set
            {
                if (string.Equals(_subTitle, value)) return;

                _subTitle = value;
                RaisePropertyChanged(() => SubTitle);
            }
        }

        private string _instance;
        public string Instance
        {
            get => _instance;
            private set
            {
                if (string.Equals(_instance, value)) return;

                _instance = value;
                RaisePropertyChanged(() => Instance);
            }
        }

        private string _duration;
        public string Duration
        {
            get => _duration;
            private set
            {
                if (string.Equals(_duration, value)) return;

                _duration = value;
                RaisePropertyChanged(() => Duration);
            }
        }

        private bool _isAfterToday;
        public bool IsAfterToday
        {
            get => _isAfterToday;
            private set
            {
                if (_isAfterToday == value) return;

                _isAfterToday = value;
                RaisePropertyChanged(() => IsAfterToday);
            }
        }

        private ExamState _state;
        public ExamState State
        {
            get => _state;
            private set
            {
                if (_state == value) return;

                _state = value;
                RaisePropertyChanged(() => State);
            }
        }

        private Color? _stateColor;
        public Color? StateColor
        {
            get => _stateColor;
            private set
            {
                if (StateColor == value) return;

                _stateColor = value;
                RaisePropertyChanged(() => StateColor);
            }
        }

        private string _dateRelativeText;

        public string DateRelativeText
        {
            get => _dateRelativeText;
            private set
            {
                if (string.Equals(_dateRelativeText, value))
                    return;

                _dateRelativeText = value;
                RaisePropertyChanged(() => DateRelativeText);
            }
        }

        /// <summary>
        /// A schedule found by the date lookup wins over the subject's own schedule.
        /// </summary>
        public override IAcademicSchedule EffectiveSchedule => _effectiveSchedule ?? base.EffectiveSchedule;

        private IAcademicSchedule _effectiveSchedule;

        private SortedObservableCollection<Task> _tasksForExam;
        public SortedObservableCollection<Task> TasksForExam
        {
            // Created on first read, with tasks kept in due-date order; ConflictingClasses is
            // likewise ordered by start time.
            get => _tasksForExam ?? (_tasksForExam = new SortedObservableCollection<Task>(x => x.DueDate));
            private set
            {
                // Reassigning the same instance raises no notification.
                if (Equals(TasksForExam, value)) return;

                SetProperty(ref _tasksForExam, value);
            }
        }

        private SortedObservableCollection<ScheduledClass> _conflictingClasses;
        public SortedObservableCollection<ScheduledClass> ConflictingClasses
        {
            get => _conflictingClasses ?? (_conflictingClasses = new SortedObservableCollection<ScheduledClass>(x => x.StartTime));
            private set
            {
                if (Equals(ConflictingClasses, value)) return;

                SetProperty(ref _conflictingClasses, value);
            }
        }

        public ExamViewModel(
            IAcademicYearRepository academicYearRepository,
            IClassRepository classRepository,
            IExamRepository examRepository,
            ITaskRepository taskRepository,
            IFeatureService featureService)
            : base(examRepository, featureService)
        {
            _classRepository = classRepository;
            _taskRepository = taskRepository;
            _academicYearRepository = academicYearRepository;
        }

        /// <summary>
        /// Async void, so the Item setter resumes at the first await and raises its own
        /// notifications before this finishes. Each await is followed by a check that Item is still
        /// newItem, so a newer assignment wins and stale results are dropped.
        /// </summary>
        protected override async void OnItemChanged(Exam oldItem, Exam newItem)
        {
            var tasksForExam = TasksForExam;
            var conflictingClasses = ConflictingClasses;

            // Setting both lists to null notifies bindings, so they let go before the lists are
            // cleared and refilled; reassigning them at the end notifies again.
            TasksForExam = null;
            ConflictingClasses = null;

            tasksForExam.Clear();
            conflictingClasses.Clear();

            if (newItem != null)
            {
                if (newItem.Subject.Schedule == null)
                {
                    // Finds a schedule for exams whose subject has none, from the academic year
                    // nearest to the exam date.
                    var schedule = await _academicYearRepository.GetClosestScheduleToDateAsync(newItem.Date);

                    if (!ReferenceEquals(Item, newItem)) return;

                    this.SetProperty(ref _effectiveSchedule, schedule, "EffectiveSchedule");
                }

                Title = newItem.Title;
                // The subtitle shows schedule text only when a looked-up schedule is stored;
                // otherwise it is empty.
                SubTitle = _effectiveSchedule != null ? ScheduleText : string.Empty;
                Instance = $"{newItem.Date.ToShortTimeStringEx()} {newItem.Date.ToContextualDateString()}";
                // For example, a duration of 90 gives "90 minutes".
                Duration = $"{newItem.Duration} minutes";

                tasksForExam.AddRange(await _taskRepository.GetForExamAsync(newItem));
                conflictingClasses.AddRange(await _classRepository.GetConflictsForExamAsync(newItem));

                // A second staleness check, after both lookups have already filled the detached
                // lists.
                if (!ReferenceEquals(Item, newItem)) return;

                // Compared against the end of today, so an exam later today is not after today.
                IsAfterToday = newItem.Date.IsAfter(DateTimeEx.Now.EndOfDay());
                State = newItem.State;

                if (IsAfterToday)
                {
                    // Only future exams get a color: Alert maps to the attention color and Warning
                    // to the warning color. Every other state gets none.
                    switch (newItem.State)
                    {
                        case ExamState.Alert:
                            StateColor = UserColors.Attention;
                            break;
                        case ExamState.Warning:
                            StateColor = UserColors.Warning;
                            break;
                        default:
                            StateColor = null;
                            break;
                    }

                    // Reads newItem, as Item is cleared while an update message reloads it during
                    // the lookups above.
                    DateRelativeText = newItem.Date.ToRelativeDateString(Tense.Future).ToSentenceCase();
                }
                else
                {
                    // Exams today or earlier show neither a state color nor relative date text.
                    StateColor = null;
                    DateRelativeText = null;
                }
            }
            else
            {
                // Only Title and SubTitle are cleared when the item is removed.
                Title = null;
                SubTitle = null;
            }

            // Attaching the refilled lists raises change notifications, so bindings pick up their
            // new contents.
            this.TasksForExam = tasksForExam;
            this.ConflictingClasses = conflictingClasses;
        }

        protected override void SubscribeToMessages(IMvxMessenger messenger)
        {
            base.SubscribeToMessages(messenger);

            // Task messages are handled on the main thread, alongside the exam messages from the
            // base class.
            On<EntityEventMessage<Task>>(OnMessage, Thread.MainThread);
        }

        private async void OnMessage(EntityEventMessage<Task> message)
        {
            var task = message.Entity;
            var exam = Item;

            // Skipped while no exam is loaded or while OnItemChanged holds the list detached as
            // null.
            if (task != null && exam != null && _tasksForExam != null)
            {
                // A task already in the list also triggers a refresh, so unlinking or deleting it
                // removes it. The whole list is reloaded from the repository rather than patched.
                if ((task.ExamGuid.HasValue && task.ExamGuid == exam.Guid) || _tasksForExam.Any(t => t.Guid == task.Guid))
                {
                    var tasksForExam = await _taskRepository.GetForExamAsync(exam);

                    // The list is replaced on the main thread, after the repository call.
                    InvokeOnMainThread(() =>
                    {
                        _tasksForExam.Clear();
                        _tasksForExam.AddRange(tasksForExam);
                    });
                }
            }
        }
    }
}

/*
 * Presents one task for display: titles, due text, a state and its colour, completed text, and the
 * task's earliest class and linked exam. OnItemChanged rebuilds all of this when the bound task
 * changes, checking after each await that the task is still current. OnItemPropertyChanged reacts
 * to edits of the same task. It debounces Progress changes by 500 ms before saving and publishing
 * an update, and refreshes the completed text when completion changes. The two commands set
 * progress to 0 or 100 and save directly.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using FenleDor.Data;
using FenleDor.Scheduling;
using FenleDor.Data.Annotations;
using FenleDor.Data.UI;
using FenleDor.Messaging;
using FenleDor.Data.Utility;
using FenleDor.Linq;
using FenleDor.UI.Core;
using FenleDor.UI.Extensions;
using FenleDor.UI.Helpers;
using FenleDor.UI.Utilities;
using FenleDor.Utility;

namespace FenleDor.UI.ViewModels.View
{
    using System.Linq;
    using FenleDor.ObjectModel;
    using Task = FenleDor.Data.Task;

    public class TaskViewModel : EntityViewModel<Task>
    {
        /// <summary>
        /// Analytics event action names, all sent under the "Task" category.
        /// </summary>
        public const string SetCompleteEventAction = "Set Complete";
        public const string SetIncompleteEventAction = "Set Incomplete";
        public const string ChangeProgressEventAction = "Change Progress";

        private readonly IClassRepository _classRepository;
        private readonly IExamRepository _examRepository;
        private readonly ITaskRepository _taskRepository;

        public override string Title
        {
            get { return _title; }
            protected set
            {
                if (String.Equals(_title, value, StringComparison.Ordinal))
                    return;
                _title = value;
                RaisePropertyChanged(Cn.Title);
            }
        }

        public override string SubTitle
        {
            get { return _subTitle; }
            protected set
            {
                if (String.Equals(_subTitle, value, StringComparison.Ordinal))
                    return;
                _subTitle = value;
                RaisePropertyChanged(Cn.SubTitle);
            }
        }

        public TaskState State
        {
            get { return _state; }
            private set
            {
                if (_state == value)
                    return;
                _state = value;
                RaisePropertyChanged(Cn.State);
            }
        }

        public Color? StateColor
        {
            get { return _stateColor; }
            private set
            {
                if (StateColor == value)
                    return;
                _stateColor = value;
                RaisePropertyChanged(Cn.StateColor);
            }
        }

        public string DueText
        {
            get { return _dueText; }
            private set
            {
                if (String.Equals(_dueText, value, StringComparison.Ordinal))
                    return;
                _dueText = value;
                RaisePropertyChanged(Cn.DueText);
            }
        }

        public string DueRelativeText
        {
            get { return _dueRelativeText; }
            private set
            {
                if (String.Equals(_dueRelativeText, value, StringComparison.Ordinal))
                    return;
                _dueRelativeText = value;
                RaisePropertyChanged(Cn.DueRelativeText);
            }
        }

        public bool ShowDueRelativeText
        {
            get { return _showDueRelativeText; }
            private set
            {
                if (_showDueRelativeText == value)
                    return;
                _showDueRelativeText = value;
                RaisePropertyChanged(Cn.ShowDueRelativeText);
            }
        }

        public string CompletedRelativeText
        {
            get { return _completedRelativeText; }
            private set
            {
                if (String.Equals(_completedRelativeText, value, StringComparison.Ordinal))
                    return;
                _completedRelativeText = value;
                RaisePropertyChanged(Cn.CompletedRelativeText);
            }
        }

        /// <summary>
        /// Filled by OnItemChanged with the task's class that has the earliest StartTime; the
        /// collection itself orders by Date.
        /// </summary>
        private readonly SortedObservableCollection<ScheduledClass> _classForTask = new SortedObservableCollection<ScheduledClass>(c => c.Date);
        public SortedObservableCollection<ScheduledClass> ClassForTask
        {
            get { return _classForTask; }
        }

        /// <summary>
        /// Filled only for revision tasks that carry an exam id and whose exam is found.
        /// </summary>
        private readonly SortedObservableCollection<Exam> _examForTask = new SortedObservableCollection<Exam>(e => e.Date);
        public SortedObservableCollection<Exam> ExamForTask
        {
            get { return _examForTask; }
        }

        public ICommand SetIncompleteCommand
        {
            get
            {
                return Command.Create(ref _setIncompleteCommand, () =>
                {
                    SetProgress(0);
                });
            }
        }

        public ICommand MarkAsCompleteCommand
        {
            get
            {
                return Command.Create(ref _markAsCompleteCommand, () =>
                {
                    SetProgress(100);
                });
            }
        }

        #region Construct

        public TaskViewModel(IFeatureService featureService, IClassRepository classRepository, ITaskRepository taskRepository, IExamRepository examRepository) : base(taskRepository, featureService)
        {
            _classRepository = classRepository;
            _taskRepository = taskRepository;
            _examRepository = examRepository;
        }

        #endregion

        /// <summary>
        /// Used by the two commands. The analytics event is tracked before the null check, so it is
        /// sent even when no task is loaded.
        /// </summary>
        private async void SetProgress(int progress)
        {
            // 0 maps to Set Incomplete, 100 to Set Complete, anything else to Change Progress;
            // e.g. 40 gives Change Progress.
            var eventAction = progress == 0 ? SetIncompleteEventAction : progress == 100 ? SetCompleteEventAction : ChangeProgressEventAction;

            Analytics.TrackEvent("Task", eventAction);

            var task = Item;

            if (task == null) return;

            task.Progress = progress;

            await _taskRepository.UpdateProgressAsync(task);
        }

        /// <summary>
        /// Clears the text for a missing or incomplete task; otherwise shows a relative completed
        /// time, using the current time when CompletedAt is null.
        /// </summary>
        private void SetCompletedRelativeText()
        {
            var item = Item;
            if (item == null || item.IsIncomplete)
            {
                CompletedRelativeText = null;
            }
            else
            {
                CompletedRelativeText = "Completed " + DateTimeFormatEx.ToRelativeDateString(item.CompletedAt ?? DateTime.Now, tense: Tense.Auto);
            }
        }

        /// <summary>
        /// Each await is followed by a check that Item is still newItem, so a slower lookup for an
        /// earlier task cannot add its class or exam after the selection has moved on.
        /// </summary>
        protected override async void OnItemChanged(Task oldItem, Task newItem)
        {
            // Cleared first so entries from the previous task are removed, including when newItem
            // is null.
            ClassForTask.Clear();
            ExamForTask.Clear();

            if (newItem == null)
            {
                // DueText, State, colour and relative texts are not reset here, so they keep their
                // previous values when the item becomes null.
                Title = null;
                SubTitle = null;
            }
            else
            {
                Title = Item.Title;

                // The task type's enum name is localised through Catalog; e.g. subject "Maths" and
                // type Homework give "Maths " followed by the translation of "Homework".
                SubTitle = newItem.Subject.Name + " " + Catalog.GetString(newItem.Type.ToString());

                DueText = "Due " + newItem.DueDate.ToContextualDateString();

                // Of the classes returned for the task, only the one with the earliest StartTime
                // is shown.
                var @class = (await _classRepository.GetForTaskAsync(newItem)).OrderBy(x => x.StartTime).FirstOrDefault();

                if (!ReferenceEquals(Item, newItem)) return;

                if (@class != null)
                {
                    ClassForTask.Add(@class);
                }

                if (newItem.IsRevision && newItem.ExamGuid != null)
                {
                    var exam = await _examRepository.GetAsync(newItem.ExamGuid.Value);

                    if (!ReferenceEquals(Item, newItem)) return;

                    if (exam != null)
                    {
                        ExamForTask.Add(exam);
                    }
                }

                // The relative due span is computed in past tense without time or a "due" word,
                // then prefixed or suffixed according to the state.
                var state = newItem.GetState();
                var overdueOrDueIn = DateTimeFormatEx.ToRelativeDateString(newItem.DueDate, tense: Tense.Past,
                    includeTime: false, addDue: false);

                State = state;

                // Complete gets no relative text or colour, and Overdue uses the attention colour.
                // Any other state reads "... to complete", with the warning colour only for
                // DueSoon. Placing the default label before Complete does not affect matching.
                switch (state)
                {
                    case TaskState.Overdue:
                        DueRelativeText = $"Overdue by {overdueOrDueIn}";
                        StateColor = UserColors.Attention;
                        break;

                    default:
                        DueRelativeText = $"{overdueOrDueIn} to complete";
                        StateColor = state == TaskState.DueSoon ? UserColors.Warning : (Color?)null;
                        break;
                        
                    case TaskState.Complete:
                        DueRelativeText = null;
                        StateColor = null;
                        break;
                }

                // Derived from IsComplete on its own, not from the computed State.
                ShowDueRelativeText = !newItem.IsComplete;

                SetCompletedRelativeText();
            }
        }

        protected override void OnItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (Item == null) return;

            // Each Progress change cancels the pending save and starts a new 500 ms timer. For
            // example, five changes 100 ms apart cause a single save about 500 ms after the last
            // one.
            if (e.PropertyName == "Progress")
            {
                var ts = _updateTaskProgressCancellationTokenSource;

                ts?.Cancel();

                ts = _updateTaskProgressCancellationTokenSource = new CancellationTokenSource();

                // The continuation is registered with the same token, so a delay cancelled before
                // it starts skips the continuation entirely.
                System.Threading.Tasks.Task.Delay(500, ts.Token).ContinueWith(t =>
                {
                    if (!ts.IsCancellationRequested)
                    {
                        InvokeOnMainThread(async () =>
                        {
                            var task = Item;

                            // Checked again on the main thread because a newer change may have
                            // cancelled this token while the invoke was queued.
                            if (task == null || ts.IsCancellationRequested) return; // check again

                            await _taskRepository.UpdateProgressAsync(task);

                            // Progress 100 is tracked as Set Complete and every other value,
                            // including 0, as Change Progress, unlike the mapping in SetProgress.
                            Analytics.TrackEvent("Task", task.Progress == 100 ? SetCompleteEventAction : ChangeProgressEventAction);
                            Messenger.Publish(new EntityEventMessage<Task>(this, task, ItemAction.Update));
                        });
                    }

                    _updateTaskProgressCancellationTokenSource?.Dispose();
                    _updateTaskProgressCancellationTokenSource = null;
                }, ts.Token);
            }
            else if (e.PropertyName.In("IsComplete", "CompletedAt"))
            {
                SetCompletedRelativeText();
            }
        }

        #region Fields

        private string _title;
        private string _subTitle;
        private TaskState _state;
        private Color? _stateColor;
        private string _dueText;
        private string _dueRelativeText;
        private bool _showDueRelativeText;
        private string _completedRelativeText;

        private MvxCommand _setIncompleteCommand;
        private MvxCommand _markAsCompleteCommand;
        private CancellationTokenSource _updateTaskProgressCancellationTokenSource;

        #endregion
    }
}

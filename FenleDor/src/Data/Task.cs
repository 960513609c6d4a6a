/*
 * A bindable task entity under a subject, with a title, a type, a due date, a progress value and
 * an optional exam link. The setters of Type, DueDate and Progress also raise notices for the
 * flags computed from them, and setting Exam updates ExamGuid. GetState ranks those flags into one
 * TaskState.
 */
using System;
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace FenleDor.Data
{
    /// <summary>
    /// A homework, revision or reminder task due on a day; Progress 100 means complete.
    /// </summary>
    [JsonObject, Table("Tasks")]
    public class Task : SubjectDependentEntity
    {
        private string _title;

        [JsonProperty("title"), Validation.Required, Validation.StringLength(MaxLength = 255)]
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private string _detail;

        [JsonProperty("detail")]
        public string Detail
        {
            get => _detail;
            set => SetProperty(ref _detail, value);
        }

        private TaskType _type;

        [JsonProperty("type")]
        public TaskType Type
        {
            get => _type;
            set
            {
                // IsRevision is computed from Type, so bindings to it refresh only through this
                // extra notice.
                if (SetProperty(ref _type, value)) RaisePropertyChanged(() => IsRevision);
            }
        }

        [JsonIgnore]
        public bool IsRevision => Type == TaskType.Revision;

        private DateTime _dueDate;

        [JsonProperty("due_date")]
        public DateTime DueDate
        {
            get => _dueDate;
            set
            {
                // IsOverdue depends on the due day, so it is raised again when the date changes.
                if (SetProperty(ref _dueDate, value)) RaisePropertyChanged(() => IsOverdue);
            }
        }

        private int _progress;

        [JsonProperty("progress"), Validation.Range(0, 100)]
        public int Progress
        {
            get => _progress;
            set
            {
                // Progress drives all three flags, and they are notified only when the value
                // really changes.
                if (!SetProperty(ref _progress, value)) return;

                RaisePropertyChanged(() => IsComplete);
                RaisePropertyChanged(() => IsIncomplete);
                RaisePropertyChanged(() => IsOverdue);
            }
        }

        private DateTime? _completedAt;

        [JsonProperty("completed_at")]
        public DateTime? CompletedAt
        {
            get => _completedAt;
            set => SetProperty(ref _completedAt, value);
        }

        private Guid? _examGuid;

        [JsonProperty("exam_guid"), ForeignKey(typeof(Exam))]
        public Guid? ExamGuid
        {
            get => _examGuid;
            set => SetProperty(ref _examGuid, value);
        }

        private Exam _exam;

        [JsonIgnore, ManyToOne]
        public Exam Exam
        {
            get => _exam;
            set
            {
                // A null exam clears ExamGuid and unlinks the task.
                if (SetProperty(ref _exam, value)) ExamGuid = value?.Guid;
            }
        }

        [JsonIgnore]
        public bool IsComplete => Progress >= 100;

        [JsonIgnore]
        public bool IsIncomplete => !IsComplete;

        /// <summary>
        /// Only dates are compared with DateTimeEx.Today. A task under 100 that was due yesterday
        /// at any hour is overdue, while one due today is not.
        /// </summary>
        [JsonIgnore]
        public bool IsOverdue => IsIncomplete && DueDate.Date < DateTimeEx.Today;

        /// <summary>
        /// Complete; Overdue when due before today; Warning when due today or tomorrow; Okay when
        /// started; otherwise Upcoming.
        /// </summary>
        public TaskState GetState()
        {
            // The order matters, because a finished task reports Complete even after its due date
            // has passed.
            if (IsComplete) return TaskState.Complete;
            if (IsOverdue) return TaskState.Overdue;
            // This is reached only for tasks due today or later, so it catches today and tomorrow.
            // If today is Monday, a task due Tuesday gives Warning and one due Wednesday falls
            // through.
            if (DueDate.Date <= DateTimeEx.Today.AddDays(1)) return TaskState.Warning;

            // A task due later is Okay once it has any progress, such as 10, and Upcoming at 0.
            return Progress > 0 ? TaskState.Okay : TaskState.Upcoming;
        }
    }
}

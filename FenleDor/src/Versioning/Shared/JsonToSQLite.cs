/*
 * Moves data from four JSON files (Subjects, Classes, Tasks, Exams) into the SQLite store as one
 * upgrade step. DoUpgradeAsync loads and deserializes the files into the nested V3 types and keeps
 * one record per Guid. It converts each record with its ToNew method and drops classes, tasks and
 * exams whose subject is not among the imported subjects. It then fills in missing Guids and
 * inserts, under the connection lock, only rows whose Guid is not already stored. Each inserted
 * class also gets a ClassTime row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SQLite;
using SQLiteNetExtensions.Attributes;
using MvvmCross;
using FenleDor.Data;
using FenleDor.Data.Store;
using Newtonsoft.Json;
using Task = FenleDor.Data.Task;

namespace FenleDor.Versioning.Shared
{
    /// <summary>
    /// Subclasses supply only the version pair; the whole migration lives in DoUpgradeAsync.
    /// </summary>
    public abstract class JsonToSQLite : IUpgrade
    {
        public abstract Version FromVersion { get; }
        public abstract Version ToVersion { get; }

        protected JsonToSQLite() { }

        /// <summary>
        /// Returns false without touching the database when any file is empty or all four lists are
        /// empty, and true once the inserts have run.
        /// </summary>
        public async Task<bool> DoUpgradeAsync()
        {
            // Both services come from the MvvmCross container, so they must be registered before
            // an upgrade runs.
            var storageProv = Mvx.IoCProvider.Resolve<IStorageProvider>();
            var store = Mvx.IoCProvider.Resolve<IDataStore>();

            var subjectsJson = await storageProv.LoadFileContentsAsync("Subjects.json");
            var classesJson = await storageProv.LoadFileContentsAsync("Classes.json");
            var tasksJson = await storageProv.LoadFileContentsAsync("Tasks.json");
            var examsJson = await storageProv.LoadFileContentsAsync("Exams.json");

            // A single missing or empty file stops the whole import, even if the other three hold
            // data.
            if (String.IsNullOrEmpty(subjectsJson) ||
                String.IsNullOrEmpty(classesJson) ||
                String.IsNullOrEmpty(tasksJson) ||
                String.IsNullOrEmpty(examsJson))
            {
                return false;
            }

            IList<V3Subject> subjects = JsonConvert.DeserializeObject<IList<V3Subject>>(subjectsJson);
            IList<V3Class> classes = JsonConvert.DeserializeObject<IList<V3Class>>(classesJson);
            IList<V3Task> tasks = JsonConvert.DeserializeObject<IList<V3Task>>(tasksJson);
            IList<V3Exam> exams = JsonConvert.DeserializeObject<IList<V3Exam>>(examsJson);

            if (subjects.Count == 0 &&
                classes.Count == 0 &&
                tasks.Count == 0 &&
                exams.Count == 0)
            {
                return false;
            }

            // Create list of distinct entities (based on
            // latest updated/created date)
            subjects = Distinctify(subjects);
            classes = Distinctify(classes);
            tasks = Distinctify(tasks);
            exams = Distinctify(exams);

            // Subjects are converted first because every later filter matches against their Guids.
            var subjs = subjects.Select(x => x.ToNew()).ToList();

            // Shared by tasks and exams: an entity is kept only if it names a subject that is in
            // the imported list. A task whose subject was absent from Subjects.json is dropped
            // here.
            Predicate<SubjectDependentEntity> sdeGuidPredicate =
                x =>
                    !x.SubjectGuid.IsEmpty() &&
                    subjs.Any(s => s.Guid == x.SubjectGuid);

            // Classes convert to V4Class rather than SubjectDependentEntity, so the same subject
            // rule is written out inline.
            var cls = classes.Select(x => x.ToNew())
                .Where(x =>
                       !x.SubjectGuid.IsEmpty() &&
                       subjs.Any(s => s.Guid == x.SubjectGuid))
                .ToList();

            var ts = tasks.Select(x => x.ToNew())
                .Where(x => sdeGuidPredicate(x))
                .ToList();

            var exs = exams.Select(x => x.ToNew())
                .Where(x => sdeGuidPredicate(x))
                .ToList();

            // Only revision tasks are checked against exs. Because exs was already filtered by
            // subject, an exam dropped for a missing subject also clears the link.
            foreach (var task in ts.Where(task => task.Type == TaskType.Revision))
            {
                var examGuid = task.ExamGuid;

                // If the exam has been deleted,
                // the task should no longer have an ExamGuid
                if (examGuid.HasValue && !exs.Any(x => x.Guid == examGuid.Value))
                {
                    task.ExamGuid = null;
                }
            }

            // Guids are filled in only after filtering and exam linking, so a freshly generated
            // Guid can never match a reference made earlier.
            SetGuidIfWithout(subjs);
            // V4Class does not derive from BaseEntity, so SetGuidIfWithout cannot take it and the
            // same loop is written here.
            foreach (var cl in cls.Where(x => x.Guid.IsEmpty()))
            {
                cl.Guid = Guid.NewGuid();
            }
            SetGuidIfWithout(ts);
            SetGuidIfWithout(exs);

            // Plain Guid lists give the table queries below something to test with Contains.
            var subjectGuids = subjs.Select(x => x.Guid).ToList();
            var classGuids = cls.Select(x => x.Guid).ToList();
            var taskGuids = ts.Select(x => x.Guid).ToList();
            var examGuids = exs.Select(x => x.Guid).ToList();

            var connection = store.GetConnection();

            // The app's Classes table lacks columns of the V4 row shape (Created, Days, RotationWeek,
            // ...); CreateTable adds them to the existing table. The app reads a class's days and
            // times from its ClassTimes, which are written beside the class below.
            connection.GetConnection().CreateTable<V4Class>();

            // The lock covers both the existence checks and the inserts, so the rows found to be
            // present stay accurate for the whole batch.
            using (connection.Lock())
            {
                // Rows whose Guid is already in the table are skipped. Running the upgrade again
                // over the same files therefore inserts nothing twice for records that carried a
                // Guid.
                var subjectGuidsToIgnore = connection.Table<Subject>().Where(x => subjectGuids.Contains(x.Guid)).ToList().Select(x => x.Guid);
                var classGuidsToIgnore = connection.Table<V4Class>().Where(x => classGuids.Contains(x.Guid)).ToList().Select(x => x.Guid);
                var examGuidsToIgnore = connection.Table<Exam>().Where(x => examGuids.Contains(x.Guid)).ToList().Select(x => x.Guid);
                var taskGuidsToIgnore = connection.Table<Task>().Where(x => taskGuids.Contains(x.Guid)).ToList().Select(x => x.Guid);

                connection.InsertAll(subjs.Where(x => !subjectGuidsToIgnore.Contains(x.Guid)), typeof(Subject));
                connection.InsertAll(cls.Where(x => !classGuidsToIgnore.Contains(x.Guid)), typeof(V4Class));
                // Each newly inserted class gets exactly one ClassTime with a fresh Guid, copying
                // its Days, RotationWeek, StartTime and EndTime. The classGuidsToIgnore filter is
                // repeated so that class rows and ClassTime rows stay in step.
                connection.InsertAll(cls.Where(x => !classGuidsToIgnore.Contains(x.Guid)).Select(x => new ClassTime { Guid = Guid.NewGuid(), ClassGuid = x.Guid, Days = x.Days, RotationWeek = x.RotationWeek, StartTime = x.StartTime, EndTime = x.EndTime }), typeof(ClassTime));
                connection.InsertAll(exs.Where(x => !examGuidsToIgnore.Contains(x.Guid)), typeof(Exam));
                connection.InsertAll(ts.Where(x => !taskGuidsToIgnore.Contains(x.Guid)), typeof(Task));
            }

            return true;
        }

        /// <summary>
        /// Keeps one entity per Guid. Entities are sorted newest first, and GroupBy keeps that
        /// order inside each group, so FirstOrDefault takes the newest.
        /// </summary>
        private IList<TEntity> Distinctify<TEntity>(IEnumerable<TEntity> entities)
            where TEntity : V3BaseEntity
        {
            // The sort is by Created, ties broken by Updated. Nulls sort lowest, so a descending
            // order puts them last. Example: two copies with the same Created, one Updated at ten
            // and one with null, keep the one updated at ten.
            return entities.OrderByDescending(x => x.Created).ThenByDescending(x => x.Updated).ThenByDescending(x => x.Created).GroupBy(x => x.Guid).Select(Enumerable.FirstOrDefault).ToList();
        }

        /// <summary>
        /// Gives a new random Guid to each entity that has none, changing the objects in place.
        /// </summary>
        private void SetGuidIfWithout<TEntity>(IEnumerable<TEntity> entities)
            where TEntity : BaseEntity
        {
            foreach (var entity in entities.Where(x => x.Guid.IsEmpty()))
            {
                entity.Guid = Guid.NewGuid();
            }
        }

        #region Local V3 Entities

        /// <summary>
        /// Mirrors the JSON shape of the old files; JsonProperty maps the snake_case keys onto
        /// these properties.
        /// </summary>
        public abstract class V3BaseEntity
        {
            [JsonProperty("guid")]
            public Guid Guid { get; set; }

            [JsonProperty("user_id")]
            public int UserId { get; set; }

            [JsonProperty("created")]
            public DateTime Created { get; set; }

            [JsonProperty("updated")]
            public DateTime? Updated { get; set; }

            [JsonProperty("deleted")]
            public DateTime? Deleted { get; set; }

            protected V3BaseEntity() { }

            /// <summary>
            /// Copies the shared fields onto a new entity, renaming Created, Updated and Deleted to
            /// CreatedAt, UpdatedAt and DeletedAt.
            /// </summary>
            protected void SetNew<TEntity>(TEntity entity)
                where TEntity : BaseUserEntity
            {
                entity.Guid = this.Guid;
                entity.UserId = this.UserId;
                entity.CreatedAt = this.Created;
                entity.UpdatedAt = this.Updated;
                entity.DeletedAt = this.Deleted;
            }
        }

        [JsonObject]
        public class V3Subject : V3BaseEntity
        {
            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("color")]
            public string Color { get; set; }

            public Subject ToNew()
            {
                var e = new Subject() { Name = Name, Color = Color };

                SetNew(e);

                return e;
            }
        }

        /// <summary>
        /// The old format nests a whole subject object; only its Guid is carried over.
        /// </summary>
        public abstract class V3SubjectDependentEntity : V3BaseEntity
        {
            [JsonProperty("subject")]
            public V3Subject Subject { get; set; }
            
            protected V3SubjectDependentEntity() { }

            /// <summary>
            /// Hides the base SetNew so that the subject Guid is added after the shared fields.
            /// When Subject is null, SubjectGuid is left as the new entity holds it, and the
            /// subject filter in DoUpgradeAsync then decides whether the entity is kept.
            /// </summary>
            protected void SetNew<TEntity>(TEntity entity)
                where TEntity : SubjectDependentEntity
            {
                base.SetNew(entity);
                if (Subject != null) entity.SubjectGuid = Subject.Guid;
            }
        }

        [JsonObject]
        public class V3Class : V3SubjectDependentEntity
        {
            [JsonProperty("module")]
            public string Module { get; set; }

            [JsonProperty("day")]
            public DayOfWeek Day { get; set; }

            [JsonProperty("start_time")]
            public TimeSpan StartTime { get; set; }

            [JsonProperty("end_time")]
            public TimeSpan EndTime { get; set; }

            [JsonProperty("room")]
            public string Room { get; set; }

            [JsonProperty("building")]
            public string Building { get; set; }

            [JsonProperty("tutor")]
            public string Tutor { get; set; }

            [JsonProperty("week")]
            public int TwoWeekTimetableWeek { get; set; }

            /// <summary>
            /// Builds the row field by field, because V4Class has no base type to share SetNew
            /// with; the single Day becomes the Days value through ToFlag.
            /// </summary>
            public V4Class ToNew()
            {
                var e = new V4Class
                {
                    Guid = Guid,
                    UserId = UserId,
                    Created = Created,
                    Updated = Updated,
                    Deleted = Deleted,
                    Type = 1,
                    Days = Day.ToFlag(),
                    Module = Module,
                    StartTime = StartTime,
                    EndTime = EndTime,
                    Room = Room,
                    Building = Building,
                    Tutor = Tutor
                };

                if (Subject != null) e.SubjectGuid = Subject.Guid;
                // Only positive week numbers survive: week 2 stays 2, while 0 becomes null,
                // meaning no rotation week.
                if (TwoWeekTimetableWeek > 0)
                {
                    e.RotationWeek = TwoWeekTimetableWeek;
                }
                else
                {
                    e.RotationWeek = null;
                }

                return e;
            }
        }

        [JsonObject]
        public class V3Task : V3SubjectDependentEntity
        {
            [JsonProperty("type")]
            public int Type { get; set; }

            [JsonProperty("exam_guid")]
            public Guid? ExamGuid { get; set; }

            [JsonProperty("due_date")]
            public DateTime DueDate { get; set; }

            [JsonProperty("title")]
            public string Title { get; set; }

            [JsonProperty("detail")]
            public string Detail { get; set; }

            [JsonProperty("progress")]
            public int Progress { get; set; }

            /// <summary>
            /// Casts the stored int straight to TaskType; SetNew then adds the shared fields and
            /// the subject Guid.
            /// </summary>
            public Task ToNew()
            {
                var e = new Task()
                {
                    Type = (TaskType)Type,
                    ExamGuid = ExamGuid,
                    DueDate = DueDate,
                    Title = Title,
                    Detail = Detail,
                    Progress = Progress
                };

                SetNew(e);

                return e;
            }
        }

        [JsonObject]
        public class V3Exam : V3SubjectDependentEntity
        {
            [JsonProperty("module")]
            public string Module { get; set; }

            [JsonProperty("length")]
            public int Length { get; set; }

            [JsonProperty("date")]
            public DateTime Date { get; set; }

            [JsonProperty("seat")]
            public string Seat { get; set; }

            [JsonProperty("room")]
            public string Room { get; set; }

            [JsonProperty("resit")]
            public bool Resit { get; set; }

            /// <summary>
            /// The old Length value becomes Duration, unchanged in number.
            /// </summary>
            public Exam ToNew()
            {
                var e = new Exam()
                {
                    Module = Module,
                    Duration = Length,
                    Date = Date,
                    Seat = Seat,
                    Room = Room,
                    Resit = Resit
                };

                SetNew(e);

                return e;
            }
        }

        /// <summary>
        /// Maps onto the app's existing Classes table with the column set DoUpgradeAsync needs. It
        /// is nested here so that CreateTable can add the missing columns during this upgrade.
        /// </summary>
        [Table("Classes")]
        public class V4Class
        {
            [PrimaryKey]
            public Guid Guid { get; set; }

            /// <summary>
            /// SQLiteNetExtensions metadata marking SubjectGuid as a reference to Subject, with
            /// cascading delete.
            /// </summary>
            [ForeignKey(typeof(Subject), OnDeleteAction = OnDeleteAction.Cascade)]
            public Guid SubjectGuid { get; set; }

            public int UserId { get; set; }

            public DateTime Created { get; set; }

            public DateTime? Updated { get; set; }

            public DateTime? Deleted { get; set; }

            public int Type { get; set; }

            public TimeSpan StartTime { get; set; }

            public TimeSpan EndTime { get; set; }

            public DateTime? Date { get; set; }

            public DaysOfWeek? Days { get; set; }

            public int? RotationDays { get; set; }

            public int? RotationWeek { get; set; }

            public DateTime? StartDate { get; set; }

            public DateTime? EndDate { get; set; }

            public string Module { get; set; }

            public string Room { get; set; }

            public string Building { get; set; }

            public string Tutor { get; set; }
        }

        #endregion

    }
}

/*
 * Backs the form for a task. New tasks default to today's due date, and the first save of a new
 * task due in a holiday asks for confirmation. Revision tasks can be linked to one exam of their
 * subject. SetExams rebuilds the exam lists whenever the item, its subject, type or due date, or
 * the selected schedule changes. The picker list carries a leading "No Exam" entry that clears the
 * link.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using MvvmCross.ViewModels;
using MvvmCross.IoC;
using MvvmCross;
using FenleDor.Data;
using FenleDor.Data.UI;
using FenleDor.Utility;
using Task = FenleDor.Data.Task;

namespace FenleDor.UI.ViewModels.Input
{
	public class TaskInputViewModel : SubjectDependentInputViewModel<Task>
	{
	    private readonly IExamRepository _examRepository;

		#region Properties

        public override string ItemTypeName => "Task";

	    private ObservableCollection<Exam> _exams;
        public ObservableCollection<Exam> Exams
        {
            // A null list reads as a new empty collection, so after SetExams clears the lists,
            // bindings get an empty collection rather than null.
            get { return _exams ?? (_exams = new ObservableCollection<Exam>()); }
            private set { SetProperty(ref _exams, value); }
        }

	    private ObservableCollection<Exam> _examsWithNull;
        public ObservableCollection<Exam> ExamsWithNull
        {
            get { return _examsWithNull ?? (_examsWithNull = new ObservableCollection<Exam>()); }
            private set { SetProperty(ref _examsWithNull, value); }
        }

		private Exam _selectedExam;
		public Exam SelectedExam
		{
			get { return _selectedExam; }
			set
			{
                SetProperty(ref _selectedExam, value);

			    // The "No Exam" entry has an empty Guid, so picking it stores no exam on the item.
			    if (value == null || value.Guid.IsEmpty())
			    {
			        InputItem.Exam = null;
			    }
			    else
			    {
                    InputItem.Exam = value;
			    }				
			}
		}

		#endregion

        public TaskInputViewModel(
            IAcademicYearRepository academicYearRepo,
            IFeatureService featureService,
            ISubjectRepository subjectRepository,
            IExamRepository examRepository) : base(academicYearRepo, featureService, subjectRepository)
        {
            _examRepository = examRepository;
        }

		public override string GetConflictErrorMessage(IEnumerable<Task> conflictingItems)
		{
			return "A task already exists for that subject with the entered title and due date.";
		}

        public override Task<Task> GetDefaultItemAsync()
        {
            // Task here names the data type, so the threading Task is written out in full.
            return System.Threading.Tasks.Task.FromResult(new Task { DueDate = DateTimeEx.Today });
        }

		private bool _holidayWarningIgnored;
        protected override async Task<SavingInterceptionResult> OnInputItemSaving(Task item)
		{
		    // Updates skip the check, and so does a new task whose holiday warning was already
		    // accepted once in this view model.
		    if (IsUpdate || _holidayWarningIgnored)
		    {
		        return SavingInterceptionResult.Save;
		    }

			var holiday = await AcademicYearRepo.GetHolidayForDate(item.DueDate);

			if (holiday != null)
			{
				// The wording follows the holiday's length: with Duration 1 it reads "occurs on"
				// the holiday, with 3 "occurs in" it.
				var response = await DialogService.ShowCustomAsync(
                    Catalog.GetString("Due date is a holiday"),
					Catalog.GetString("The due date of the task ({0}) occurs {1} {2} ({3})").WithArgs(
                        item.DueDate.ToString("D"),
						Catalog.GetString(holiday.Duration > 1 ? "in" : "on"),
						holiday.Name,
						holiday.Dates
					), "Save", "Cancel");

			    if (!response.ChosePositiveAction)
			    {
			        return SavingInterceptionResult.Cancel;
			    }

			    _holidayWarningIgnored = true;
			}

			return SavingInterceptionResult.Save;
		}

        protected override async Task<IAcademicSchedule> GetDefaultAcademicSchedule()
        {
            IAcademicSchedule schedule = null;

            if (IsUpdate)
            {
                schedule = await AcademicYearRepo.GetClosestScheduleToDateAsync(InputItem.DueDate);
            }

            // An update prefers the schedule nearest its due date. A new task, or an update with
            // no match, falls back to the schedule nearest now.
            return schedule ?? await AcademicYearRepo.GetClosestScheduleToCurrentAsync();
        }

        protected override void OnInputItemChanged(Task oldItem, Task newItem)
        {
            base.OnInputItemChanged(oldItem, newItem);

            this.SetExams(newItem);
        }

	    protected override void OnInputItemPropertyChanged(object sender, PropertyChangedEventArgs e)
	    {
            // Only these three properties change which exams are offered.
            if (e.PropertyName.In(nameof(Task.Subject), nameof(Task.Type), nameof(Task.DueDate)))
            {
                this.SetExams((Task)sender);
            }

            base.OnInputItemPropertyChanged(sender, e);
	    }

        protected override void OnSelectedScheduleChanged(IAcademicSchedule oldSchedule, IAcademicSchedule newSchedule)
        {
            base.OnSelectedScheduleChanged(oldSchedule, newSchedule);

            this.SetExams(InputItem);
        }

        private async void SetExams(Task task)
		{
		    // Only revision tasks with a subject get exams; anything else clears both lists.
		    if (task?.Subject == null || !task.IsRevision)
		    {
		        Exams = null;
		        ExamsWithNull = null;

                return;
		    }

		    if (task.Exam != null)
		    {
                // Drops a linked exam that belongs to another subject, as after the subject was
                // changed.
                if (!task.Exam.SubjectGuid.Equals(task.Subject.Guid)) task.Exam = null;
		    }

            // OPTIMISATIION: The set of exams should at least be confined to the set that overlaps the selected schedule because no
            // task should be able to occur outside it.
            var searchStart = DateTimeEx.Max(SelectedSchedule?.StartDate.StartOfDay() ?? DateTime.MinValue, task.DueDate);
            DateTime? searchEnd = SelectedSchedule?.EndDate.EndOfDay();

            // If there is no set end date (different corners of the planner), we don't want to set exams from the selected schedule going forever
            if (searchEnd < searchStart) searchEnd = null;

            // With a schedule of 1 Sep to 30 Jun and a due date of 10 Mar, exams from 10 Mar to
            // the end of 30 Jun are fetched. With no schedule, the search starts at the due date
            // and has no end.
            var exams = (await _examRepository.GetBySubjectGuidAndDateRangeAsync(task.Subject.Guid, searchStart, searchEnd)).ToList();

            var examGuid = task.Exam?.Guid;

            // A linked exam outside the window is fetched and added so it can still be shown as
            // selected.
            if (examGuid.HasValue && exams.All(x => !x.Guid.Equals(examGuid.Value)))
            {
                exams.Add(await _examRepository.GetAsync(examGuid.Value));
            }

            this.Exams = exams.OrderBy(x => x.Date).ToObservableCollection();

            var examsWithNull = this.Exams.ToObservableCollection();
            var noExam = new Exam() { Guid = Guid.Empty, Module = "No Exam" };
            // The placeholder goes first only in ExamsWithNull; Exams keeps real exams alone.
            examsWithNull.Insert(0, noExam);
            this.ExamsWithNull = examsWithNull;

            // Selects the linked exam, or the placeholder when none is linked. Assigning through
            // the setter also writes the choice to InputItem.
            this.SelectedExam = (task.IsRevision && task.ExamGuid.HasValue) ? exams.FirstOrDefault(exam => exam.Guid.Equals(task.ExamGuid.Value)) : noExam;
		}
	}
}

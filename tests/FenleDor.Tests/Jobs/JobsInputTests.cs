using System;
using System.Linq;
using FenleDor.Data;
using FenleDor.UI.ViewModels.Input;
using MvvmCross;
using MvvmCross.Commands;
using Xunit;
using DataTask = FenleDor.Data.Task;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class JobsInputTests
    {
        [Fact]
        public void Job15_ATaskWithoutATitleIsRefusedAndTitledOnesAreStored()
        {
            using (var host = JobSteps.SignedIn())
            {
                var chemistry = host.Await(() => JobSteps.AddSubjectAsync("Chemistry"));

                foreach (var (title, due) in new[] { ("", JobSteps.Tomorrow), ("Lab report", JobSteps.Tomorrow), ("Worksheet", JobSteps.Tomorrow.AddDays(1)) })
                {
                    var input = host.Open<TaskInputViewModel>(new SubjectDependentInputViewModel<DataTask>.NavObject { SubjectGuid = chemistry.Guid });
                    input.InputItem.Title = title;
                    input.InputItem.DueDate = due;

                    Assert.Equal(title != "", host.Save(input));
                    Assert.Equal(title == "", input.HasErrors && input.Errors.ContainsKey("Title"));
                }

                var tasks = host.Await(() => Mvx.IoCProvider.Resolve<ITaskRepository>().GetAllNonDeletedAsync());
                Assert.Equal(new[] { "Lab report", "Worksheet" }, tasks.OrderBy(x => x.DueDate).Select(x => x.Title));
                Assert.All(tasks, x => Assert.Equal(chemistry.Guid, x.SubjectGuid));
            }
        }

        [Fact]
        public void Job16_AnExamClashingWithAnotherIsRefusedWithADialog()
        {
            using (var host = JobSteps.SignedIn())
            {
                var chemistry = host.Await(() => JobSteps.AddSubjectAsync("Chemistry"));

                foreach (var (module, start) in new[] { ("Paper 1", JobSteps.Tomorrow.AddHours(9)), ("Paper 2", JobSteps.Tomorrow.AddHours(9.5)), ("Paper 2", JobSteps.Tomorrow.AddDays(1).AddHours(9)) })
                {
                    var input = host.Open<ExamInputViewModel>(new SubjectDependentInputViewModel<Exam>.NavObject { SubjectGuid = chemistry.Guid });
                    input.InputItem.Module = module;
                    input.InputItem.Date = start;
                    input.InputItem.Duration = 60;

                    var clash = start == JobSteps.Tomorrow.AddHours(9.5);
                    Assert.Equal(!clash, host.Save(input));
                    if (clash) Assert.Contains("The dates and duration of the exam 'Chemistry: Paper 1", ShownDialog.Text);
                }

                var exams = host.Await(() => Mvx.IoCProvider.Resolve<IExamRepository>().GetAllNonDeletedAsync());
                Assert.Equal(new[] { JobSteps.Tomorrow.AddHours(9), JobSteps.Tomorrow.AddDays(1).AddHours(9) }, exams.Select(x => x.Date).OrderBy(x => x));
            }
        }

        [Fact]
        public void Job17_AHolidayOverlappingAnotherIsRefusedWithADialog()
        {
            using (var host = JobSteps.SignedIn())
            {
                var years = Mvx.IoCProvider.Resolve<IAcademicYearRepository>();
                var year = new AcademicYear { Name = "2026/27", StartDate = new DateTime(2026, 9, 1), EndDate = new DateTime(2027, 7, 16) };
                host.Await(() => years.AddOrUpdateAsync(year));

                foreach (var (name, start, end) in new[] { ("Christmas", new DateTime(2026, 12, 21), new DateTime(2027, 1, 1)), ("Inset day", new DateTime(2027, 1, 1), new DateTime(2027, 1, 1)), ("Half term", new DateTime(2027, 2, 15), new DateTime(2027, 2, 19)) })
                {
                    var input = host.Open<HolidayInputViewModel>(new BaseInputViewModel<Holiday>.NavObject { YearGuid = year.Guid });
                    input.InputItem.Name = name;
                    input.InputItem.StartDate = start;
                    input.InputItem.EndDate = end;

                    Assert.Equal(name != "Inset day", host.Save(input));
                }

                Assert.Contains("The entered dates overlap with Christmas. Holidays cannot overlap.", ShownDialog.Text);
                Assert.Equal(new[] { "Christmas", "Half term" }, host.Await(() => years.GetHolidaysAsync(year.Guid)).OrderBy(x => x.StartDate).Select(x => x.Name));
            }
        }

        [Fact]
        public void Job18_ASubjectNamedLikeAnotherIsRefusedWithADialog()
        {
            using (var host = JobSteps.SignedIn())
            {
                foreach (var name in new[] { "Biology", "Physics", " biology" })
                {
                    var input = host.Open<SubjectInputViewModel>(new SchedulableInputViewModel<Subject>.NavObject());
                    input.InputItem.Name = name;

                    Assert.Equal(name != " biology", host.Save(input));
                    Assert.NotNull(input.InputItem.Color);
                }

                Assert.Contains("A subject with that name already exists.", ShownDialog.Text);
                var subjects = host.Await(() => Mvx.IoCProvider.Resolve<ISubjectRepository>().GetAllNonDeletedAsync());
                Assert.Equal(new[] { "Biology", "Physics" }, subjects.Select(x => x.Name).OrderBy(x => x));
            }
        }

        [Fact]
        public void Job19_AYearIsStoredWithTheTermAddedOnItsTermScreenAndAnOverlappingYearIsRefused()
        {
            using (var host = JobSteps.SignedIn())
            {
                var year = host.Open<AcademicYearInputViewModel>(new BaseInputViewModel<AcademicYear>.NavObject());
                year.InputItem.Name = "2026/27";
                year.InputItem.StartDate = new DateTime(2026, 9, 1);
                year.InputItem.EndDate = new DateTime(2027, 7, 16);

                year.NewTermCommand.Execute(null);
                host.Until(() => (host.Shown as AcademicTermInputViewModel)?.IsLoaded == true);
                var autumn = (AcademicTermInputViewModel)host.Shown;
                autumn.InputItem.Name = "Autumn";
                autumn.InputItem.StartDate = new DateTime(2026, 9, 1);
                autumn.InputItem.EndDate = new DateTime(2026, 12, 18);
                Assert.True(host.Save(autumn));
                Assert.True(host.Save(year));

                var overlapping = host.Open<AcademicYearInputViewModel>(new BaseInputViewModel<AcademicYear>.NavObject());
                overlapping.InputItem.Name = "2027";
                overlapping.InputItem.StartDate = new DateTime(2027, 1, 4);
                overlapping.InputItem.EndDate = new DateTime(2027, 12, 17);
                Assert.False(host.Save(overlapping));

                Assert.Contains("The entered dates overlap with 2026/27. Academic years cannot overlap.", ShownDialog.Text);
                var stored = Assert.Single(host.Await(() => Mvx.IoCProvider.Resolve<IAcademicYearRepository>().GetAllNonDeletedAsync()));
                Assert.Equal("Autumn", Assert.Single(stored.Terms).Name);
            }
        }
    }
}

/*
 * Drives the schedule screens through a signed-in test host the way a user would. Data is seeded
 * through the repositories inside host.Await, a screen is opened from the drawer, and the Screen
 * and ShownDialog helpers tap, type and read views. Each step is followed by host.Until, which
 * waits for what the app shows, so the assertions do not depend on how long loading or saving
 * takes. The four jobs cover picking a year or term, managing subjects, adding a class with its
 * times, and acting on tasks, exams and a school class.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using FenleDor.Data;
using FenleDor.Data.Settings;
using FenleDor.Droid;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Input;
using FenleDor.UI.ViewModels.View;
using MiroVo.DiscreteSeekBar;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    /// <summary>
    /// xUnit does not run tests of one collection in parallel, so these jobs do not overlap with
    /// the other jobs in the JobHost collection.
    /// </summary>
    [Collection(JobHost.Collection)]
    public class JobsScheduleTests
    {
        [Fact]
        public void Job11_TheScheduleShowsTheClassesAndHolidaysOfTheYearOrTermChosenInItsPicker()
        {
            using (var host = Timetable.SignedInHost())
            {
                // Last year runs from today-450 to today-100 days, and its Summer term is its last
                // 60 days, from today-160 to today-100.
                var lastYear = new AcademicYear { Name = "Last year", StartDate = DateTime.Today.AddDays(-450), EndDate = DateTime.Today.AddDays(-100) };
                lastYear.Terms.Add(new AcademicTerm { Name = "Summer", StartDate = lastYear.EndDate.AddDays(-60), EndDate = lastYear.EndDate });
                host.Await(async () =>
                {
                    var years = new AcademicYearRepository();
                    await years.AddOrUpdateAsync(lastYear);
                    // Winter break falls at today-360 to today-355, before the Summer term, so it
                    // must drop out once the term is picked.
                    await years.AddOrUpdateHolidayAsync(lastYear, new Holiday { Name = "Winter break", StartDate = lastYear.StartDate.AddDays(90), EndDate = lastYear.StartDate.AddDays(95) });
                    // Whitsun falls at today-130 to today-126, inside the Summer term, so it is
                    // the only page left after the switch.
                    await years.AddOrUpdateHolidayAsync(lastYear, new Holiday { Name = "Whitsun", StartDate = lastYear.EndDate.AddDays(-30), EndDate = lastYear.EndDate.AddDays(-26) });
                });
                host.OpenFromDrawer<ScheduleViewModel>("Schedule");
                var pages = host.Find<ViewPager>(Resource.Id.PlaceholderPager);
                // The pager must first show the current selection, so the later wait shows that
                // the picker changed it.
                host.Until(() => pages.Texts().SequenceEqual(new[] { "Maths", "Art", "Half term" }));

                // The title opens the picker; the term shows under its year once the year's term
                // count is tapped.
                host.Tap("This year");
                host.Tap("1 term");
                host.TapRow(Resource.Id.listview, "Summer");
                host.Until(() => pages.Texts().SequenceEqual(new[] { "Whitsun" }));
            }
        }

        [Fact]
        public void Job12_ManagedSubjectsAreRenamedOnTheirScreenButASchoolSubjectIsRefused()
        {
            using (var host = Timetable.SignedInHost())
            {
                var year = host.Await(() => new AcademicYearRepository().GetAllNonDeletedAsync()).Single();
                // SchoolId 1 makes Chemistry a school subject, and it is added to the existing
                // year so that it joins the managed list.
                host.Await(() => new SubjectRepository().AddOrUpdateAsync(new Subject { Name = "Chemistry", Color = "green", SchoolId = 1, YearGuid = year.Guid }));
                host.OpenFromDrawer<ScheduleViewModel>("Schedule");
                host.TapMenu(Resource.Id.ManageSubjectsMenuItem);
                // The rows are flattened to their texts and compared in order, and the expected
                // order is alphabetical.
                host.Until(() => host.Rows(Resource.Id.subject_list).SelectMany(r => r.Texts()).SequenceEqual(new[] { "Art", "Chemistry", "Maths" }));

                host.TapRow(Resource.Id.subject_list, "Chemistry");
                // The refusal comes as a toast, and the last toast shown must carry the message.
                Assert.Equal("This subject is from your school and cannot be edited.", Toast.Shown.Last().Text);

                host.TapRow(Resource.Id.subject_list, "Maths");
                // Typing waits until the input screen has loaded the old name, so the new name
                // goes into the filled-in field.
                host.Until(() => host.Shown is SubjectInputViewModel && host.Text(Resource.Id.name) == "Maths");
                host.Type(Resource.Id.name, "Mathematics");
                Assert.True(host.Save());
                host.Until(() => host.Rows(Resource.Id.subject_list).SelectMany(r => r.Texts()).SequenceEqual(new[] { "Art", "Chemistry", "Mathematics" }));

                // With "no year/term" picked, the list stays on it when a subject added there
                // reloads it.
                host.Tap("This year");
                host.Tap(Resource.Id.none);
                host.Tap("Add a subject");
                // IsLoaded in the pattern waits for the new subject's form to finish loading
                // before the name is typed.
                host.Until(() => host.Shown is SubjectInputViewModel { IsLoaded: true });
                host.Type(Resource.Id.name, "Drama");
                Assert.True(host.Save());
                // Drama sorts between Chemistry and Mathematics.
                host.Until(() => host.Rows(Resource.Id.subject_list).SelectMany(r => r.Texts()).SequenceEqual(new[] { "Art", "Chemistry", "Drama", "Mathematics" }));
            }
        }

        [Fact]
        public void Job14_AClassIsAddedFromTheScheduleWithTwoTimesAndATooShortTimeIsRefused()
        {
            using (var host = Timetable.SignedInHost())
            {
                host.OpenFromDrawer<ScheduleViewModel>("Schedule");
                // Finding Maths waits for the schedule to load before the add button is tapped.
                host.Find<TextView>("Maths");
                host.Tap(Resource.Id.AddClassButton);
                host.Until(() => host.Shown is ClassInputViewModel { IsLoaded: true });
                host.Type(Resource.Id.name, "Drawing");

                // Fills in and saves one class time and returns whether Save was accepted. The
                // days are ticked in a dialog that OK closes, the week is picked from its list,
                // then the start and end times are set. Each call first waits for the time screen
                // to load.
                bool SaveTime(string[] days, string week, double start, double end)
                {
                    host.Until(() => host.Shown is ClassTimeInputViewModel { IsLoaded: true });
                    host.Tap(Resource.Id.select_days);
                    Array.ForEach(days, host.TapItem);
                    ShownDialog.Press("OK");
                    host.Tap(Resource.Id.select_date);
                    host.TapItem(week);
                    host.PickTime(Resource.Id.start_time, TimeSpan.FromHours(start));
                    host.PickTime(Resource.Id.end_time, TimeSpan.FromHours(end));
                    return host.Save();
                }

                host.Tap(Resource.Id.button_time);
                // 11.05 hours is 11:03, three minutes after the start, so Save is refused with the
                // error below.
                Assert.False(SaveTime(new[] { "Mon", "Wed" }, "Week 1", 11, 11.05));
                Assert.Equal("End time must be 5 or more minutes after the start time", host.Find<View>(Resource.Id.input_errorSummaryContainer).Texts().Single());
                // The refused screen stays open with its choices, so only the end time changes, to
                // 12:00, and the first time saves.
                host.PickTime(Resource.Id.end_time, TimeSpan.FromHours(12));
                Assert.True(host.Save());
                host.Tap(Resource.Id.button_time);
                Assert.True(SaveTime(new[] { "Fri" }, "Week 2", 14, 15));

                // A time is edited from its row.
                host.Until(() => host.Rows(Resource.Id.timesContainer).Length == 2);
                // The first row is the Mon/Wed time, which was added first.
                Screen.Tap(host.Rows(Resource.Id.timesContainer)[0]);
                host.Until(() => host.Shown is ClassTimeInputViewModel { IsLoaded: true } && host.Text(Resource.Id.select_days) == "Mon, Wed");
                Assert.Equal("Week 1", host.Text(Resource.Id.select_date));
                // 12.5 hours is 12:30.
                host.PickTime(Resource.Id.end_time, TimeSpan.FromHours(12.5));

                // The time is saved, its row shows the edited time, then the class is saved.
                Assert.True(host.Save());
                host.Until(() => host.Rows(Resource.Id.timesContainer)[0].Texts().SequenceEqual(new[] { "Monday, Wednesday", "11:00-12:30" }));
                // This second Save belongs to the class screen, which shows again once the time
                // screen closes.
                Assert.True(host.Save());

                // The new class is the last row.
                host.Until(() => host.Rows(Resource.Id.ClassList).Length == 3);
                Screen.Tap(host.Rows(Resource.Id.ClassList).Last());
                host.Until(() => host.Shown is ClassViewModel { IsLoaded: true });
                var times = host.Find<View>(Resource.Id.ClassTimes);
                // The class view lists each time as its days and range, in the order the times
                // were added.
                host.Until(() => times.Texts().SequenceEqual(new[] { "Monday, Wednesday 11:00-12:30", "Friday 14:00-15:00" }));
            }
        }

        [Fact]
        public void Job20_ATaskIsCompletedAndDeletedAnExamEditedAndDeletedOnceConfirmedAndASchoolClassLeftOnTheirScreens()
        {
            // The host is signed in by hand here, so the dashboard's Get started step is part of
            // the job.
            using (var host = new JobHost())
            {
                host.SignIn("amira@harbourside.example", "correct horse");
                host.Tap("Get started");
                host.Until(() => host.Shown is DashboardViewModel);
                var (exam, _) = host.Await(JobSteps.AddExamAndTasksAsync);
                // A school class (SchoolId 1) of the exam's subject, meeting Mondays from 9:00 to
                // 10:00; it is the class the schedule leaves at the end.
                host.Await(() => new ClassRepository().AddOrUpdateAsync(new Class { SubjectGuid = exam.SubjectGuid, Module = "Organic", SchoolId = 1, Type = ClassType.Recurring,
                    Times = new ObservableCollection<ClassTime> { new ClassTime { Days = DaysOfWeek.Monday, StartTime = TimeSpan.FromHours(9), EndTime = TimeSpan.FromHours(10) } } }));
                // Flattens every row of a list into one array of texts.
                string[] Rows(int list) => host.Rows(list).SelectMany(r => r.Texts()).ToArray();

                // The task's progress is dragged, then it is marked complete; its edit opens it.
                host.OpenFromDrawer<TasksViewModel>("Tasks");
                host.TapRow(Resource.Id.recyclerview, "Lab report");
                host.Until(() => host.Text(Resource.Id.tvProgressText) == "0");
                // The seek bar is dragged to 60 and the progress text follows it; Mark as complete
                // then sets 100.
                host.Find<DiscreteSeekBar>(Resource.Id.seekBar).Drag(60);
                host.Until(() => host.Text(Resource.Id.tvProgressText) == "60");
                host.Tap("Mark as complete");
                host.Until(() => host.Text(Resource.Id.tvProgressText) == "100");
                host.Tap("Edit");
                host.Until(() => host.Shown is TaskInputViewModel && host.Text(Resource.Id.name) == "Lab report");
                // Back leaves the edit screen without saving and returns to the task, where Delete
                // is tapped.
                host.Top.OnBackPressed();
                host.Tap("Delete");
                ShownDialog.Press("OK");
                // Only the other two tasks remain.
                host.Until(() => Rows(Resource.Id.recyclerview).SequenceEqual(new[] { "Worksheet", "Poster" }));

                host.OpenFromDrawer<ExamsViewModel>("Exams");
                host.TapRow(Resource.Id.recyclerview, "Chemistry: Paper 1");

                // The exam is edited with its view open, which the save and then the sync reload.
                host.Until(() => host.Shown is ExamViewModel { IsLoaded: true });
                host.Tap("Edit");
                host.Until(() => host.Shown is ExamInputViewModel && host.Text(Resource.Id.name) == "Paper 1");
                host.Type(Resource.Id.name, "Paper 2");
                Assert.True(host.Save());
                // Settle lets the save and the reloads run before the wait reads the window.
                host.Settle();
                // The exam view's window must show the new name and the date as Tomorrow.
                host.Until(() => new[] { "Chemistry: Paper 2", "Tomorrow" }.All(host.Top.Window.DecorView.Texts().Contains));

                // Delete tapped by mistake is cancelled; the second time it is confirmed.
                foreach (var button in new[] { "Cancel", "OK" })
                {
                    host.Tap("Delete");
                    // Each tap must raise the confirmation; after Cancel the exam is still there
                    // for the second tap.
                    Assert.Contains("Are you sure?", ShownDialog.Text);
                    ShownDialog.Press(button);
                    host.Settle();
                }

                // After OK the app goes back to the exams list, which is now empty.
                host.Until(() => host.Shown is ExamsViewModel && host.Top.Window.DecorView.Texts().Contains("No exams."));

                host.OpenFromDrawer<ScheduleViewModel>("Schedule");
                host.TapRow(Resource.Id.ClassList, "Chemistry");
                host.Until(() => host.Find<View>(Resource.Id.ClassTimes).Texts().SequenceEqual(new[] { "Monday 09:00-10:00" }));
                host.Tap("Leave class");
                ShownDialog.Press("Leave");
                // Leaving removes the only class, so the schedule's list ends with no rows.
                host.Until(() => host.Shown is ScheduleViewModel && Rows(Resource.Id.ClassList).Length == 0);
            }
        }
    }
}

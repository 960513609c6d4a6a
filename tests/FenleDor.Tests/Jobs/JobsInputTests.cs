/*
 * End-to-end tests of the input forms: each test signs in, opens a list or settings screen, adds
 * entries through a form, and checks that one invalid entry is refused with its message while the
 * valid ones appear in the list. Each test defines a local Save helper. The helper waits for the
 * form's view model to be ready, fills the fields and returns host.Save. A false result means the
 * form stayed open, so the next Save call refills the same form without another tap.
 */
using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using FenleDor.Data;
using FenleDor.Droid;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Input;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time, never in parallel, so the shared host and
    /// app state are used by one test at a time.
    /// </summary>
    [Collection(JobHost.Collection)]
    public class JobsInputTests
    {
        [Fact]
        public void Job15_TasksAreAddedWithTheirDueDateAndOneWithoutATitleIsRefused()
        {
            using (var host = JobSteps.SignedIn())
            {
                // Save below waits for the form's item to carry a subject, and this step adds the
                // subject it gets.
                host.Await(JobSteps.AddSubjectOfTermAsync);
                host.OpenFromDrawer<TasksViewModel>("Tasks");
                // Waits for the title bar to show the current term before the add button is
                // tapped.
                host.Until(() => host.TitleBar().Contains("This term"));

                bool Save(string title, DateTime due)
                {
                    // Waits for the input view model because the tap opens the form
                    // asynchronously. The helper also runs again on a form left open after a
                    // refused save, where this wait passes at once.
                    host.Until(() => host.Shown is TaskInputViewModel { InputItem.Subject: not null });
                    host.Type(Resource.Id.name, title);
                    host.PickDate(Resource.Id.due_date, due);
                    // The field shows the picked date in the long date format ("D"), so the check
                    // formats the same DateTime.
                    Assert.Equal(due.ToString("D"), host.Text(Resource.Id.due_date));
                    return host.Save();
                }

                host.Tap(Resource.Id.fab);
                // The empty title is refused: Save returns false and the form stays open for the
                // next call.
                Assert.False(Save("", JobSteps.Tomorrow));
                // Single fails if the error summary lists any other message besides the missing
                // title.
                Assert.Equal("Title is required", host.Find<View>(Resource.Id.input_errorSummaryContainer).Texts().Single());
                Assert.True(Save("Lab report", JobSteps.Tomorrow));
                host.Tap(Resource.Id.fab);
                // A new tap opens a fresh form for the second task, due two days after the first.
                Assert.True(Save("Worksheet", JobSteps.Tomorrow.AddDays(2)));

                // Only the two saved titles appear, in this order; the refused entry adds no row.
                host.Until(() => host.Rows(Resource.Id.recyclerview).SelectMany(r => r.Texts()).SequenceEqual(new[] { "Lab report", "Worksheet" }));
            }
        }

        [Fact]
        public void Job16_ExamsAreAddedWithTheirDateAndStartTimeAndOneClashingWithAnotherIsRefused()
        {
            using (var host = JobSteps.SignedIn())
            {
                // The returned subject's year is reused, so the second subject joins the same year
                // and the form offers two subjects.
                var chemistry = host.Await(JobSteps.AddSubjectOfTermAsync);
                host.Await(() => JobSteps.AddSubjectAsync("Biology", chemistry.YearGuid));
                host.OpenFromDrawer<ExamsViewModel>("Exams");
                host.Until(() => host.TitleBar().Contains("This term"));

                bool Save(string module, DateTime start)
                {
                    host.Until(() => host.Shown is ExamInputViewModel { InputItem.Subject: not null });
                    // Both exams are set on the same subject, picked by name from the form's
                    // choices.
                    host.Pick("Chemistry");
                    host.Type(Resource.Id.name, module);
                    host.PickDate(Resource.Id.exam_date, start);
                    // Date and time come from one DateTime, so Tomorrow plus 9 hours gives 09:00
                    // and plus 9.5 hours gives 09:30.
                    host.PickTime(Resource.Id.exam_time, start.TimeOfDay);
                    return host.Save();
                }

                host.Tap(Resource.Id.fab);
                Assert.True(Save("Paper 1", JobSteps.Tomorrow.AddHours(9)));
                host.Tap(Resource.Id.fab);
                // Half an hour after the first exam on the same day, the second one is refused,
                // and a dialog names the first.
                Assert.False(Save("Paper 2", JobSteps.Tomorrow.AddHours(9.5)));
                Assert.Contains("The dates and duration of the exam 'Chemistry: Paper 1", ShownDialog.Text);
                // Closing the dialog returns to the still open form, so the next Save refills it
                // without another tap.
                ShownDialog.Press("OK");
                // Moved to the next day at 09:00, the same module is accepted.
                Assert.True(Save("Paper 2", JobSteps.Tomorrow.AddDays(1).AddHours(9)));

                // Each row reads subject and module joined by a colon, one row per saved exam.
                host.Until(() => host.Rows(Resource.Id.recyclerview).SelectMany(r => r.Texts()).SequenceEqual(new[] { "Chemistry: Paper 1", "Chemistry: Paper 2" }));
            }
        }

        [Fact]
        public void Job17_HolidaysAreAddedOnTheSchedulesHolidayPageAndOneOverlappingAnotherIsRefused()
        {
            // Starts from a seeded timetable whose holiday list already holds one holiday.
            using (var host = Timetable.SignedInHost())
            {
                host.OpenFromDrawer<ScheduleViewModel>("Schedule");
                var pages = host.Find<ViewPager>(Resource.Id.PlaceholderPager);
                // Pages to the second tab, the holiday list, and keeps that page's view to read
                // its texts and find its add button.
                pages.CurrentItem = 1;
                var holidays = pages.GetChildAt(1);
                host.Until(() => holidays.Texts().Contains("Half term"));

                // Start and end days are offsets from the seeded holiday's start, so (1, 1) is a
                // single day one day after it.
                bool Save(string name, int startDay, int endDay)
                {
                    host.Until(() => host.Shown is HolidayInputViewModel { IsLoaded: true });
                    host.Type(Resource.Id.name, name);
                    host.PickDate(Resource.Id.start_date, Timetable.HolidayStart.AddDays(startDay));
                    host.PickDate(Resource.Id.end_date, Timetable.HolidayStart.AddDays(endDay));
                    return host.Save();
                }

                // The add button is looked up inside the holiday page, so the button on the other
                // page is not the one tapped.
                Screen.Tap(holidays.FindViewById(Resource.Id.AddClassButton));
                // One day after the seeded holiday's start falls inside it, so the entry is
                // refused.
                Assert.False(Save("Inset day", 1, 1));
                // The dialog's text joins its title, message and button label with newlines.
                Assert.Equal("Something you've entered is not quite right\nThe entered dates overlap with Half term. Holidays cannot overlap.\nOK", ShownDialog.Text);
                ShownDialog.Press("OK");
                // Seven days after the start, the same single day is saved, so it lies outside the
                // seeded holiday.
                Assert.True(Save("Inset day", 7, 7));
                Screen.Tap(holidays.FindViewById(Resource.Id.AddClassButton));
                // A five-day holiday, days 30 to 34, both included.
                Assert.True(Save("Exam leave", 30, 34));

                host.Until(() => holidays.Texts().SequenceEqual(new[] { "Half term", "Inset day", "Exam leave" }));
            }
        }

        [Fact]
        public void Job18_SubjectsAreAddedWithTheirColourAndDeletedAndOneNamedLikeAnotherIsRefused()
        {
            using (var host = Timetable.SignedInHost())
            {
                host.OpenFromDrawer<ScheduleViewModel>("Schedule");
                host.TapMenu(Resource.Id.ManageSubjectsMenuItem);
                // Reads all texts of the subject list's rows, one per subject, in display order.
                string[] Subjects() => host.Rows(Resource.Id.subject_list).SelectMany(r => r.Texts()).ToArray();
                // The seeded timetable starts with two subjects.
                host.Until(() => Subjects().SequenceEqual(new[] { "Art", "Maths" }));

                bool Save(string name, string color)
                {
                    host.Tap("Add a subject");

                    // The new subject is loaded once it shows the year of the list.
                    host.Until(() => host.Shown is SubjectInputViewModel);
                    host.Find<Button>("This year");
                    host.Type(Resource.Id.name, name);
                    host.Tap(Resource.Id.color_button);
                    var circles = host.Find<ViewGroup>(Resource.Id.colors_layout);
                    // Picks the colour circle whose tag string equals the wanted colour; Single
                    // fails if none or several match.
                    Screen.Tap(Enumerable.Range(0, circles.ChildCount).Select(circles.GetChildAt).Single(x => x.Tag.ToString() == color));
                    return host.Save();
                }

                Assert.True(Save("Biology", "red"));
                Assert.True(Save("Physics", "teal"));
                // " art" differs from the seeded "Art" only by a leading space and case, and it is
                // refused as a duplicate.
                Assert.False(Save(" art", "red"));
                Assert.Contains("A subject with that name already exists", ShownDialog.Text);
                ShownDialog.Press("OK");
                // Leaves the refused form; the list then shows the two new subjects among the
                // seeded ones, sorted by name.
                host.Top.OnBackPressed();
                host.Until(() => Subjects().SequenceEqual(new[] { "Art", "Biology", "Maths", "Physics" }));
                host.TapRow(Resource.Id.subject_list, "Biology");
                // Reopening a saved subject shows its stored colour on the colour button.
                host.Until(() => host.Shown is SubjectInputViewModel && host.Text(Resource.Id.color_button) == "red");
                host.Tap("Delete subject");
                // Confirms the deletion in the dialog that the delete button opens.
                ShownDialog.Press("Delete");
                host.Until(() => Subjects().SequenceEqual(new[] { "Art", "Maths", "Physics" }));
            }
        }

        [Fact]
        public void Job19_AYearIsAddedWithItsTwoTermsWhereThereIsNoneAndAnOverlappingYearIsRefused()
        {
            using (var host = JobSteps.SignedIn())
            {
                host.OpenFromDrawer<ScheduleViewModel>("Schedule");
                host.Tap("New year");

                void Dates(DateTime start, DateTime end)
                {
                    host.PickDate(Resource.Id.start_date, start);
                    host.PickDate(Resource.Id.end_date, end);
                }

                // The year form's fields are typed only once its view model reports that it has
                // loaded.
                host.Until(() => host.Shown is AcademicYearInputViewModel { IsLoaded: true });
                host.Type(Resource.Id.name, "2026/27");
                Dates(new DateTime(2026, 9, 1), new DateTime(2027, 7, 16));
                // Each term is added from the year's form and saved back into it; the year itself
                // is saved only after both terms are in its list.
                foreach (var (term, start, end) in new[] { ("Autumn", new DateTime(2026, 9, 1), new DateTime(2026, 12, 18)), ("Spring", new DateTime(2027, 1, 4), new DateTime(2027, 7, 16)) })
                {
                    // Keeps the year screen so the wait after saving a term ends once that screen
                    // is back on top.
                    var year = host.Top;
                    host.Tap("Add a term");
                    host.Until(() => host.Shown is AcademicTermInputViewModel { IsLoaded: true });
                    host.Type(Resource.Id.name, term);
                    Dates(start, end);
                    Assert.True(host.Save());
                    host.Until(() => host.Top == year);
                }

                Assert.Equal(new[] { "Autumn", "Spring" }, host.Rows(Resource.Id.term_list).SelectMany(r => r.Texts()));
                // Saving the year also stores the two terms listed on its form.
                Assert.True(host.Save());

                host.TapMenu(Resource.Id.NewAcademicYearMenuItem);
                host.Until(() => host.Shown is AcademicYearInputViewModel { IsLoaded: true });
                host.Type(Resource.Id.name, "2027");
                // This year begins on the day the saved year's second term begins, so the two
                // years overlap and the save is refused.
                Dates(new DateTime(2027, 1, 4), new DateTime(2027, 12, 17));
                Assert.False(host.Save());
                Assert.Contains("The entered dates overlap with 2026/27. Academic years cannot overlap.", ShownDialog.Text);
                ShownDialog.Press("OK");
                // Leaves the refused year without saving it.
                host.Top.OnBackPressed();

                // The schedule's picker lists the year and, under it, its terms.
                host.Tap("2026/27");
                host.Tap("2 terms");
                // Only the first text of each picker row is compared: the year, then its terms in
                // order.
                Assert.Equal(new[] { "2026/27", "Autumn", "Spring" }, host.Rows(Resource.Id.listview).Select(r => r.Texts()[0]));

                // The selected year is renamed; the schedule's title shows the new name.
                host.TapRow(Resource.Id.listview, "2026/27");
                host.TapMenu(Resource.Id.EditAcademicYearMenuItem);
                host.Until(() => host.Shown is AcademicYearInputViewModel { IsLoaded: true });
                host.Type(Resource.Id.name, "School year 2026/27");
                Assert.True(host.Save());
                // The title updates to the new name once the edit is saved.
                host.Until(() => host.TitleBar().Contains("School year 2026/27"));
            }
        }
    }
}

using System;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenleDor.Droid;
using FenleDor.Droid.Fragments;
using FenleDor.Droid.Widgets;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Calendar;
using MikePhil.Charting.Charts;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class JobsAgendaTests
    {
        [Fact]
        public void Job06_TheDashboardShowsTodaysClassesAndWhatIsDueButNotWhatIsDoneOrPast()
        {
            // Today's Maths is still to come, as for a student in the morning (under way late at night).
            using (var host = Timetable.SignedInHost(TimeSpan.FromMinutes(Math.Min((int)DateTime.Now.TimeOfDay.TotalMinutes + 10, 23 * 60 - 1))))
            {
                // The student opens the app again, now with a timetable: the dashboard's pages are
                // today, the tasks due and the exams due.
                host.Restart();
                Assert.IsType<DashboardViewModel>(host.Shown);
                var pages = host.Find<ViewGroup>(Resource.Id.viewpager);
                var (today, tasks, exams) = (pages.GetChildAt(0), pages.GetChildAt(1).FindViewById<RecyclerView>(Resource.Id.fragment_dashboard_recycler), pages.GetChildAt(2).FindViewById<RecyclerView>(Resource.Id.fragment_dashboard_recycler));
                float[] Dial(View chart) => ((PieChart)chart).Data?.DataSet.Entries.Select(e => e.Value).ToArray();
                host.Until(() => exams.ChildCount == 1 && Dial(today.FindViewById(Resource.Id.todayChart))?.Length == 1);

                Assert.Equal("Today", Assert.Single(host.TitleBar()));
                Assert.StartsWith("Today - ", today.Texts()[0]);
                Assert.Equal(new[] { "Maths: Algebra 0 TASKS DUE" }, today.FindViewById<ViewGroup>(Resource.Id.list_today).RowTexts());
                Assert.Equal(new[] { "Algebra sheet", "Sketchbook" }, tasks.RowTexts());
                Assert.Equal(new[] { "Due Tomorrow", "Due In The Next 7 Days" }, tasks.Headers());
                Assert.Equal(new[] { "Maths: Algebra mock", "In The Next 7 Days" }, exams.RowTexts().Concat(exams.Headers()));

                // The dials: today's hour of Maths, the two tasks and the exam due; the next day's,
                // named above its dials: its first class is an hour long, and the sheet is due then.
                Assert.StartsWith("Tomorrow - " + JobSteps.Tomorrow.ToString("dddd d MMMM"), today.Texts().Last());
                var nextDays = today.FindViewById<ViewGroup>(Resource.Id.nextDays).Children().Select(x => ((ViewGroup)x).GetChildAt(0)).ToArray();
                Assert.Equal((60f, 2f, 1f), (Dial(today.FindViewById(Resource.Id.todayChart)).Single(), Dial(today.FindViewById(Resource.Id.taskChart)).Sum(), Dial(today.FindViewById(Resource.Id.examChart)).Single()));
                Assert.Equal((60f, 1f), (Dial(nextDays[0])[0], Dial(nextDays[1]).Single()));
            }
        }

        [Fact]
        public void Job07_TheWeekCalendarShowsTheClassesOfEachRotationWeekAndTheHoliday()
        {
            using (var host = Timetable.SignedInHost())
            {
                host.OpenFromDrawer<CalendarWeekViewModel>("Calendar");
                var pager = host.Find<MvxViewPager>(Resource.Id.pager);
                var holidayDays = Enumerable.Range(0, 7).Select(i => Timetable.HolidayStart.StartOfWeek().AddDays(i)).Select(d => d == Timetable.HolidayStart || d == Timetable.HolidayStart.AddDays(1)).ToArray();
                int[] columns = null;

                // This week (week 1 of the rotation), the next (week 2, with Art) and the holiday's
                // week two weeks on, each reached by a swipe: each entry's left margin is its day's
                // column, and the holiday's days show its name above them.
                foreach (var (week, art, holiday) in new[] { ("Week 1", false, false), ("Week 2", true, false), ("Week 1", false, true) })
                {
                    ViewGroup Page(int id) => pager.GetCurrentItemView().FindViewById<ViewGroup>(id);
                    int[] Columns(string text) => Page(Resource.Id.CalendarWeekLayout).Children().Where(v => v.Texts().Single().Trim() == text).Select(v => ((ViewGroup.MarginLayoutParams)v.LayoutParameters).LeftMargin).ToArray();

                    host.Until(() => host.TitleBar().Last() == week && Columns("Maths: Algebra").Length == (holiday ? 7 - holidayDays.Count(x => x) : 7));
                    columns = columns ?? Columns("Maths: Algebra").OrderBy(x => x).ToArray();
                    Assert.Equal(columns.Where((_, i) => !holiday || !holidayDays[i]), Columns("Maths: Algebra").OrderBy(x => x));
                    Assert.Equal(art ? columns : new int[0], Columns("Art").OrderBy(x => x));
                    Assert.Equal(holidayDays.Select(h => holiday && h ? "Half term" : ""), Page(Resource.Id.LL_CalendarWeekHolidays).Children().Select(v => ((Android.Widget.TextView)v).Text ?? ""));
                    pager.CurrentItem++;
                }

                // Opened from the next month (the title switches to the month view, paged on once,
                // and back) and paged two weeks on, "today" lays the weeks out around this week:
                // one back is last week.
                host.SwitchCalendar<CalendarMonthViewModel>("Month");
                host.Find<MvxViewPager>(Resource.Id.pager).CurrentItem++;
                host.SwitchCalendar<CalendarWeekViewModel>("Week");
                pager = host.Find<MvxViewPager>(Resource.Id.pager);
                pager.CurrentItem++;
                pager.CurrentItem++;
                host.TapMenu(Resource.Id.menu_current);
                pager.CurrentItem--;
                host.Until(() => host.TitleBar()[0].Contains(DateTime.Today.StartOfWeek().AddDays(-1).ToString("d MMM, yyyy")));
            }
        }

        [Fact]
        public void Job08_TheMonthCalendarShowsTheChosenDaysClassesAndTasks()
        {
            using (var host = Timetable.SignedInHost())
            {
                // The month is reached from the week calendar's title, whose popup switches views.
                host.OpenFromDrawer<CalendarWeekViewModel>("Calendar");
                host.SwitchCalendar<CalendarMonthViewModel>("Month");
                Assert.Equal(DateTime.Today.ToString("MMM yyyy"), host.TitleBar().Single());

                // The cell of the day in three days is tapped: its classes and the task due then
                // are listed below the month.
                var cells = host.Find<MvxViewPager>(Resource.Id.pager).GetCurrentItemView().Children().OfType<CalendarMonthDayLayout>();
                Screen.Tap(cells.Single(c => ((CalendarMonthModel.DayAndEntries)c.DataContext).Day == DateTime.Today.AddDays(3)));
                host.Until(() => host.Find<ViewGroup>(Resource.Id.task_list).ChildCount == 1 && host.Find<ViewGroup>(Resource.Id.agenda_list).ChildCount > 0);
                Assert.Equal("Maths: Algebra", host.Find<ViewGroup>(Resource.Id.agenda_list).RowTexts()[0]);
                Assert.StartsWith("Sketchbook Art ", host.Find<ViewGroup>(Resource.Id.task_list).RowTexts().Single());

                // Opened from three months on (paged there, to the week view and back) and paged two
                // months on, "today" lays the months out around this month: one back is last month.
                var pager = host.Find<MvxViewPager>(Resource.Id.pager);
                for (var i = 0; i < 3; i++) pager.CurrentItem++;
                host.SwitchCalendar<CalendarWeekViewModel>("Week");
                host.SwitchCalendar<CalendarMonthViewModel>("Month");
                pager = host.Find<MvxViewPager>(Resource.Id.pager);
                pager.CurrentItem++;
                pager.CurrentItem++;
                host.TapMenu(Resource.Id.menu_current);
                pager.CurrentItem--;
                host.Until(() => host.TitleBar().Single() == DateTime.Today.AddMonths(-1).ToString("MMM yyyy"));
            }
        }
    }
}

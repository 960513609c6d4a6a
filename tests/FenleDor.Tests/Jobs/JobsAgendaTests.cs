using System;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenleDor.Droid;
using FenleDor.UI.ViewModels;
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
            using (var host = Timetable.SignedInHost())
            {
                // The student opens the app again, now with a timetable: the dashboard's pages are
                // today, the tasks due and the exams due.
                host.Restart();
                Assert.IsType<DashboardViewModel>(host.Shown);
                var pages = host.Find<ViewGroup>(Resource.Id.viewpager);
                var (today, tasks, exams) = (pages.GetChildAt(0), pages.GetChildAt(1).FindViewById<RecyclerView>(Resource.Id.fragment_dashboard_recycler), pages.GetChildAt(2).FindViewById<RecyclerView>(Resource.Id.fragment_dashboard_recycler));
                float[] Dial(View chart) => ((PieChart)chart).Data?.DataSet.Entries.Select(e => e.Value).ToArray();

                Assert.Equal("Today", Assert.Single(host.TitleBar()));
                Assert.StartsWith("Today - ", today.Texts()[0]);
                Assert.Equal(new[] { "Maths: Algebra" }, today.FindViewById<ViewGroup>(Resource.Id.list_today).RowTexts());
                Assert.Equal(new[] { "Algebra sheet", "Sketchbook" }, tasks.RowTexts());
                Assert.Equal(new[] { "Due Tomorrow", "Due In The Next 7 Days" }, tasks.Headers());
                Assert.Equal(new[] { "Maths: Algebra mock", "In The Next 7 Days" }, exams.RowTexts().Concat(exams.Headers()));

                // The dials: today's hour of Maths, the two tasks and the exam due; the next day's
                // classes begin with Maths, and the sheet is due then.
                var nextDays = today.FindViewById<ViewGroup>(Resource.Id.nextDays).Children().Select(x => ((ViewGroup)x).GetChildAt(0)).ToArray();
                Assert.Equal((60f, 2f, 1f), (Dial(today.FindViewById(Resource.Id.todayChart)).Single(), Dial(today.FindViewById(Resource.Id.taskChart)).Sum(), Dial(today.FindViewById(Resource.Id.examChart)).Single()));
                Assert.Equal((60f, 1f), (Dial(nextDays[0])[0], Dial(nextDays[1]).Single()));
            }
        }
    }
}

/*
 * Builds a recurring class whose times are given Friday first, and checks that its schedule view
 * model lists them in order as start-end text.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using FenleDor.Data;
using FenleDor.UI.ViewModels.View;
using Xunit;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Tests.UI
{
    public class ClassScheduleTests
    {
        [Fact]
        public async Task TheScheduleOfAClassListsEachOfItsTimesInOrder()
        {
            using (var host = new UiHost())
            {
                User.Current = await host.SignedInUserAsync(DateTime.UtcNow);
                var cls = new Class
                {
                    Subject = new Subject { Name = "Art", Color = "red" },
                    Type = ClassType.Recurring,
                    Times = new ObservableCollection<ClassTime>
                    {
                        new ClassTime { Days = DaysOfWeek.Friday, StartTime = TimeSpan.FromHours(14), EndTime = TimeSpan.FromHours(15) },
                        new ClassTime { Days = DaysOfWeek.Monday, StartTime = TimeSpan.FromHours(9), EndTime = TimeSpan.FromHours(10) }
                    }
                };

                // The expected output is 09:00-10:00 then 14:00-15:00: Monday's slot comes first
                // although it was added second, each as hours and minutes joined by a hyphen.
                var schedule = new ClassViewModel.ClassScheduleViewModel(cls, false);

                Assert.Equal(new[] { "09:00-10:00", "14:00-15:00" }, schedule.Times.Select(x => x.Time));
            }
        }
    }
}

/*
 * Seeds a temporary device with the JSON files and settings left by an older version, runs
 * UpgradeService, and checks what its steps did. From 2.0, the later steps move the JSON files
 * into SQLite, drop the sync timestamp and leave the user's school null. From 4.0, the files and
 * the timestamp are left alone and the stored school gains has_logo. Both cases must end with no
 * upgrade pending.
 */
using System;
using System.Linq;
using FenleDor.Data;
using FenleDor.Droid.Versioning;
using FenleDor.Sync;
using FenleDor.Tests.TestSupport;
using FenleDor.Versioning;
using MvvmCross;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using DataTask = FenleDor.Data.Task;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Tests.Services
{
    public class UpgradeTests
    {
        [Theory]
        [InlineData("2.0.0", true)]
        [InlineData("4.0.0", false)]
        public async Task AnUpdateRunsTheStepsAfterTheStoredVersionInOrder(string previousVersion, bool fromJsonFiles)
        {
            using (var storage = new TempStorage())
            {
                Mvx.IoCProvider.RegisterSingleton<IUserStore>(new UserStore(storage));
                _ = typeof(V2ToV3).Assembly; // the platform's steps, loaded as in the app

                // 2.0 kept no school with the user, 4.0 one without its logo; both find 3.0's data files.
                var user = JObject.FromObject(new { id = 7, first_name = "Amira", type = "Student", picture = (string)null, settings = new { default_start_time = "09:00:00", first_day_of_week = 1 } });
                if (!fromJsonFiles) user["school"] = new JObject { ["id"] = 1, ["name"] = "Harbourside Academy" };
                await storage.WriteFileContentsAsync("User.json", user.ToString());
                // The upgrade screen reads the user before any step runs.
                Assert.Equal(fromJsonFiles, new UserStore(storage).GetCurrentUser().School == null);

                // The whole subject is embedded in each class, exam and task, and the task points
                // at the exam through exam_guid.
                var subject = new { guid = Guid.NewGuid(), user_id = 7, created = new DateTime(2015, 9, 1), name = "Chemistry", color = "green" };
                var examGuid = Guid.NewGuid();
                await storage.WriteFileContentsAsync("Subjects.json", JsonConvert.SerializeObject(new[] { subject }));
                // Day 1 with a 09:00 start is expected to become one ClassTime on Monday at hour
                // 9, with tutor becoming TeacherName.
                await storage.WriteFileContentsAsync("Classes.json", JsonConvert.SerializeObject(new[] { new { guid = Guid.NewGuid(), subject, module = "Organic", day = 1, start_time = "09:00:00", end_time = "10:00:00", tutor = "Helen Marsh" } }));
                // A length of 90 is expected to become the exam's Duration of 90.
                await storage.WriteFileContentsAsync("Exams.json", JsonConvert.SerializeObject(new[] { new { guid = examGuid, subject, module = "Paper 1", length = 90, date = new DateTime(2016, 6, 1) } }));
                await storage.WriteFileContentsAsync("Tasks.json", JsonConvert.SerializeObject(new[] { new { guid = Guid.NewGuid(), subject, type = 1, exam_guid = examGuid, title = "Revise alkanes" } }));

                // RequiresUpgrade must hold for both stored versions; the steps that run are those
                // after the stored one.
                storage.AddOrUpdateSetting("APP_VERSION", previousVersion);
                // Gives the 4.0 step a timestamp to remove; from 4.0 it stays at 42.
                storage.AddOrUpdateSetting(SyncService.TimestampSettingKey, "42");

                var upgradeService = new UpgradeService(storage);
                Assert.True(upgradeService.RequiresUpgrade);
                await upgradeService.DoUpgradeAsync();

                // A new service over the same storage must see no pending upgrade, so the finished
                // upgrade recorded itself in the settings.
                Assert.False(new UpgradeService(storage).RequiresUpgrade);

                // The logo step (5.0.9) could read the user only after the 3.0 step gave it a school.
                var school = JObject.Parse(await storage.LoadFileContentsAsync("User.json"))["school"];
                // From 2.0 the school ends as an explicit null; from 4.0 it stays an object and
                // gains has_logo.
                Assert.Equal(fromJsonFiles, school.Type == JTokenType.Null);
                Assert.Equal(!fromJsonFiles, school is JObject stored && stored.Property("has_logo") != null);

                // From 2.0 only: 3.0's files went into SQLite and the sync timestamp was dropped (4.0).
                Assert.Equal(fromJsonFiles, storage.GetSetting<string>(SyncService.TimestampSettingKey) == null);
                var classes = (await storage.DataStore.GetAsync<Class>()).ToList();
                var tasks = (await storage.DataStore.GetAsync<DataTask>()).ToList();
                var exams = (await storage.DataStore.GetAsync<Exam>()).ToList();

                // From 4.0 none of these rows exist, because the JSON files are not read.
                Assert.Equal(fromJsonFiles, classes.Any(x => x.Module == "Organic" && x.TeacherName == "Helen Marsh" && x.Subject.Name == "Chemistry"
                    && x.Times.Single() is { Days: DaysOfWeek.Monday, StartTime.Hours: 9 }));
                Assert.Equal(fromJsonFiles, tasks.Any(x => x.Title == "Revise alkanes" && x.ExamGuid == examGuid));
                Assert.Equal(fromJsonFiles, exams.Any(x => x.Guid == examGuid && x.Duration == 90));
            }
        }
    }
}

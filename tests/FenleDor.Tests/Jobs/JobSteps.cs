using System;
using System.Linq;
using Android.Content;
using FenleDor.Data;
using FenleDor.Data.Store;
using FenleDor.Droid.Views;
using FenleDor.Reminders;
using FenleDor.Tests.Services;
using FenleDor.Sync;
using FenleDor.UI.ViewModels.Base;
using FenleDor.UI.ViewModels.Input;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Commands;
using Newtonsoft.Json;
using SQLite;
using Task = System.Threading.Tasks.Task;
using DataTask = FenleDor.Data.Task;

namespace FenleDor.Tests.Jobs
{
    /// <summary>
    /// Steps that the job tests of the second half share: a signed-in device with data, opening
    /// and saving an input screen, a restart of the app, another device of the same user.
    /// </summary>
    public static class JobSteps
    {
        public static readonly DateTime Tomorrow = DateTime.Today.AddDays(1);

        public static JobHost SignedIn()
        {
            var host = new JobHost();
            host.SignIn("tomas@example.org", "battery staple");
            return host;
        }

        /// <summary>
        /// The app's process ends and the launcher starts it again on the same device.
        /// </summary>
        public static void Restart(this JobHost host)
        {
            MvxSingleton.ClearAllSingletons();
            SQLiteAsyncConnection.ResetPool();
            host.Application.StartActivity(new Intent(host.Application, typeof(LauncherView)).AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask));
            host.RunStartedActivities();
        }

        /// <summary>
        /// Another device of the same user, signed in to the host's API stand-in; the host's app
        /// keeps its own storage and sync.
        /// </summary>
        public static SignedInClient OtherDevice(string email, string password)
        {
            var ioc = Mvx.IoCProvider;
            var (storage, dataStore, singletonStore, sync) = (ioc.Resolve<IStorageProvider>(), ioc.Resolve<IDataStore>(), ioc.Resolve<ISingletonDataStore>(), ioc.Resolve<ISyncService>());
            var other = new SignedInClient(email, password);

            ioc.RegisterSingleton(storage);
            ioc.RegisterSingleton(dataStore);
            ioc.RegisterSingleton(singletonStore);
            ioc.RegisterSingleton(sync);
            return other;
        }

        public static async System.Threading.Tasks.Task<T> OpenAsync<T>(this JobHost host, object navObject) where T : BaseViewModel
        {
            var screen = await host.NavigateAsync<T>(navObject);
            host.Until(() => screen.IsLoaded);
            return screen;
        }

        /// <summary>
        /// Taps Save; true when the screen closed, which it does once the item is stored.
        /// </summary>
        public static async System.Threading.Tasks.Task<bool> SaveAsync(this JobHost host, IInputViewModel input)
        {
            await ((IMvxAsyncCommand)input.SaveCommand).ExecuteAsync();
            return host.Top.IsFinishing;
        }

        public static async System.Threading.Tasks.Task<Subject> AddSubjectAsync(string name)
        {
            var subject = new Subject { Name = name, Color = "green" };
            await Mvx.IoCProvider.Resolve<ISubjectRepository>().AddOrUpdateAsync(subject);
            return subject;
        }

        /// <summary>
        /// Chemistry with an exam tomorrow at 10:00 and three tasks due the day after: one not
        /// started, one begun and one done.
        /// </summary>
        public static async System.Threading.Tasks.Task<(Exam Exam, DataTask[] Tasks)> AddExamAndTasksAsync()
        {
            var chemistry = await AddSubjectAsync("Chemistry");
            var exam = new Exam { SubjectGuid = chemistry.Guid, Module = "Paper 1", Date = Tomorrow.AddHours(10), Duration = 60 };
            await Mvx.IoCProvider.Resolve<IExamRepository>().AddOrUpdateAsync(exam);

            var tasks = new[] { ("Lab report", 0), ("Worksheet", 40), ("Poster", 100) }.Select(x => new DataTask { SubjectGuid = chemistry.Guid, Title = x.Item1, DueDate = Tomorrow.AddDays(1), Progress = x.Item2 }).ToArray();
            foreach (var task in tasks)
            {
                await Mvx.IoCProvider.Resolve<ITaskRepository>().AddOrUpdateAsync(task);
            }

            return (exam, tasks);
        }

        /// <summary>
        /// The reminders that the alarms set on the device carry, by type.
        /// </summary>
        public static Reminder[] AlarmedReminders(this JobHost host) => host.Alarms.Where(x => x.Operation.Intent.HasExtra("REMINDER"))
            .Select(x => JsonConvert.DeserializeObject<Reminder>(x.Operation.Intent.GetStringExtra("REMINDER"))).OrderBy(x => x.Type).ToArray();
    }
}

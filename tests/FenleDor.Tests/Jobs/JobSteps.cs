using System;
using System.Linq;
using Android.Content;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using FenleDor.Data;
using FenleDor.Data.Store;
using FenleDor.Droid;
using FenleDor.Droid.Views;
using FenleDor.Reminders;
using FenleDor.Tests.Services;
using FenleDor.Sync;
using FenleDor.UI;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Base;
using FenleDor.UI.ViewModels.Settings;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using DataTask = FenleDor.Data.Task;
using TimePickerDialog = Wdullaer.MaterialDateTimePicker.Time.TimePickerDialog;

namespace FenleDor.Tests.Jobs
{
    /// <summary>
    /// Steps that the job tests share: signing in on the sign-in screen, a signed-in device with
    /// data, a restart of the app, another device of the same user.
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
        /// On the sign-in screen in front: opens the e-mail form, types the e-mail address and the
        /// password and taps Sign in; returns once the next screen is in front or an error is shown.
        /// </summary>
        public static void SignIn(this JobHost host, string email, string password)
        {
            var signIn = host.Top;
            var started = host.StartedActivities.Count;
            if (!((SignInViewModel)host.Shown).ShowEmailSignIn) host.Tap(Resource.Id.signInToggle);
            host.Type(Resource.Id.emailInput, email);
            host.Type(Resource.Id.passwordInput, password);
            Screen.Tap(host.Find<Android.Widget.Button>("Sign in"));

            host.Until(() => host.Top != signIn || ShownDialog.Buttons.Length > 0);
            host.Settle();
        }

        /// <summary>
        /// On the main screen, signs out from the settings menu; returns once the sign-in screen is
        /// in front.
        /// </summary>
        public static void SignOut(this JobHost host)
        {
            host.OpenFromDrawer<SettingsViewModel>("Settings");
            host.TapMenu(Resource.Id.SignOutOption);
            host.Until(() => host.Shown is SignInViewModel);
        }

        /// <summary>
        /// On a calendar, picks <paramref name="view"/> from its title's popup; returns once that
        /// view's screen is in front.
        /// </summary>
        public static void SwitchCalendar<TViewModel>(this JobHost host, string view)
        {
            Screen.Tap(((AppCompatActivity)host.Top).SupportActionBar.CustomView);
            host.TapPopup(view);
            host.Until(() => host.Shown is TViewModel);
        }

        /// <summary>
        /// On the main screen, taps the drawer's row <paramref name="title"/> and returns the view
        /// model of the screen it opens.
        /// </summary>
        public static TViewModel OpenFromDrawer<TViewModel>(this JobHost host, string title) where TViewModel : BaseViewModel
        {
            host.TapRow(Resource.Id.drawer_items, title);
            host.Until(() => host.Shown is TViewModel);
            return (TViewModel)host.Shown;
        }

        /// <summary>
        /// Navigates as the app does (on its main thread) and returns the view model then in front.
        /// </summary>
        public static TViewModel Navigate<TViewModel>(this JobHost host, object parameter = null) where TViewModel : class, IMvxViewModel
        {
            var navigating = Mvx.IoCProvider.Resolve<INavigationService>().Navigate<TViewModel>(parameter);
            host.Until(() => navigating.IsCompleted && host.Shown is TViewModel);
            return (TViewModel)host.Shown;
        }

        public static T Open<T>(this JobHost host, object navObject) where T : BaseViewModel
        {
            var screen = host.Navigate<T>(navObject);
            host.Until(() => screen.IsLoaded);
            return screen;
        }

        /// <summary>
        /// Taps the input screen's Save; true when the screen closed, which it does once the item
        /// is stored, false when it shows an error (in its error box or a dialog) instead.
        /// </summary>
        public static bool Save(this JobHost host)
        {
            var (screen, dialogs) = (host.Top, Android.App.Dialog.Shown.Count);
            host.Tap(Resource.Id.action_save);
            host.Until(() => host.Top != screen || screen.FindViewById(Resource.Id.input_errorSummaryContainer).Visibility == Android.Views.ViewStates.Visible || Android.App.Dialog.Shown.Count > dialogs);
            return host.Top != screen;
        }

        /// <summary>
        /// Taps the item showing <paramref name="text"/> of the list in the dialog in front.
        /// </summary>
        public static void TapItem(this JobHost host, string text)
        {
            var item = host.Find<Android.Widget.TextView>(text);
            var list = (Android.Widget.AdapterView)item.Parent;
            var position = list.IndexOfChild(item);
            list.PerformItemClick(item, position, list.GetItemIdAtPosition(position));
        }

        /// <summary>
        /// Taps the button that opens a date picker, picks the date and presses OK.
        /// </summary>
        public static void PickDate(this JobHost host, int buttonId, DateTime date)
        {
            host.Tap(buttonId);
            var picker = (Android.App.DatePickerDialog)Android.App.Dialog.Shown.Last();
            picker.DatePicker.UpdateDate(date.Year, date.Month - 1, date.Day);
            picker.PerformPositiveClick();
        }

        /// <summary>
        /// Taps the button that opens a time picker, picks the time and presses OK.
        /// </summary>
        public static void PickTime(this JobHost host, int buttonId, TimeSpan time)
        {
            host.Tap(buttonId);
            var picker = (Android.App.TimePickerDialog)Android.App.Dialog.Shown.Last();
            (picker.TimePicker.Hour, picker.TimePicker.Minute) = (time.Hours, time.Minutes);
            picker.PerformPositiveClick();
        }

        /// <summary>
        /// In the time picker in front, the user sets the time and presses OK.
        /// </summary>
        public static void PickTime(this JobHost host, int hour, int minute)
        {
            TimePickerDialog picker = null;
            host.Until(() => (picker = ((FragmentActivity)host.Top).SupportFragmentManager.Fragments.OfType<TimePickerDialog>().LastOrDefault()) != null);
            picker.SetTime(hour, minute, 0);
        }

        /// <summary>
        /// The app's process ends and the launcher starts it again on the same device (which
        /// reopens the same database file, so the pooled connection serves it).
        /// </summary>
        public static void Restart(this JobHost host)
        {
            MvxSingleton.ClearAllSingletons();
            host.Application.StartActivity(new Intent(host.Application, typeof(LauncherView)).AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask));
            host.Until(() => host.Top != null && !(host.Top is LauncherView));
            host.Settle();
        }

        /// <summary>
        /// Another device of the same user, signed in to the host's API stand-in; the host's app
        /// keeps its own storage and sync.
        /// </summary>
        public static SignedInClient OtherDevice(this JobHost host, string email, string password)
        {
            var ioc = Mvx.IoCProvider;
            var (storage, dataStore, singletonStore, sync) = (ioc.Resolve<IStorageProvider>(), ioc.Resolve<IDataStore>(), ioc.Resolve<ISingletonDataStore>(), ioc.Resolve<ISyncService>());
            var other = host.Await(() => System.Threading.Tasks.Task.FromResult(new SignedInClient(email, password)));

            ioc.RegisterSingleton(storage);
            ioc.RegisterSingleton(dataStore);
            ioc.RegisterSingleton(singletonStore);
            ioc.RegisterSingleton(sync);
            return other;
        }

        public static async System.Threading.Tasks.Task<Subject> AddSubjectAsync(string name, Guid? yearGuid = null)
        {
            var subject = new Subject { Name = name, Color = "green", YearGuid = yearGuid };
            await Mvx.IoCProvider.Resolve<ISubjectRepository>().AddOrUpdateAsync(subject);
            return subject;
        }

        /// <summary>
        /// Chemistry of this year, whose term holds today, so the lists show that term at first.
        /// </summary>
        public static async System.Threading.Tasks.Task<Subject> AddSubjectOfTermAsync()
        {
            var year = new AcademicYear { Name = "This year", StartDate = DateTime.Today.AddDays(-100), EndDate = DateTime.Today.AddDays(200) };
            year.Terms.Add(new AcademicTerm { Name = "This term", StartDate = DateTime.Today.AddDays(-30), EndDate = DateTime.Today.AddDays(60) });
            await new AcademicYearRepository().AddOrUpdateAsync(year);
            return await AddSubjectAsync("Chemistry", year.Guid);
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
        /// The alarm goes off: the receiver its intent names gets the intent, as Android hands it.
        /// </summary>
        public static void Fire(this JobHost host, Android.App.AlarmManager.Alarm alarm) =>
            ((BroadcastReceiver)Activator.CreateInstance(alarm.Operation.Intent.Component.Type)).OnReceive(host.Application, alarm.Operation.Intent);

        /// <summary>
        /// The reminders that the alarms set on the device carry, by type.
        /// </summary>
        public static Reminder[] AlarmedReminders(this JobHost host) => host.Alarms.Where(x => x.Operation.Intent.HasExtra("REMINDER"))
            .Select(x => JsonConvert.DeserializeObject<Reminder>(x.Operation.Intent.GetStringExtra("REMINDER"))).OrderBy(x => x.Type).ToArray();
    }
}

/*
 * Builds the app's IoC container for one test and plays the platform's roles itself: view
 * dispatcher, view-model loader, network, analytics, task provider and dialog service. Screen
 * requests and presentation hints are appended to lists instead of being displayed. The network
 * always reports online, and analytics and external-link calls do nothing. Tests create a host,
 * read Navigation, Shown and Hints, then dispose it so the MvvmCross singletons are reset for the
 * next test.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using FenleDor.Data;
using FenleDor.Net;
using FenleDor.Tests.TestSupport;
using FenleDor.UI;
using FenleDor.UI.Analytics;
using FenleDor.UI.Services;
using FenleDor.UI.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace FenleDor.Tests.UI
{
    /// <summary>
    /// The app as App.Initialize joins it, over a temporary device, with the platform's part
    /// played here: it records the screens shown and the dialogs' messages and is online. View
    /// models are built and started only when asked for; otherwise just the requested screen is
    /// recorded.
    /// </summary>
    public sealed class UiHost : IMvxViewDispatcher, IMvxViewModelLoader, INetworkProvider, IAnalyticsService,
        ITaskProvider, IDisposable
    {
        private readonly IMvxViewModelLoader _loader;

        public UiHost(bool buildViewModels = false)
        {
            // Clearing first lets a new host start cleanly even if an earlier test left singletons
            // behind.
            MvxSingleton.ClearAllSingletons();
            var ioc = MvxIoCProvider.Initialize();

            new App().Initialize();
            Storage = new TempStorage();
            // Without buildViewModels no real loader exists, so LoadViewModel returns null and
            // navigation only records the request.
            _loader = buildViewModels ? new MvxViewModelLoader(ioc) : null;

            // These registrations are made after App.Initialize, so they take these interfaces
            // over from whatever the app registered for them.
            ioc.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            ioc.RegisterSingleton<ILoggerProvider>(NullLoggerProvider.Instance);
            ioc.RegisterSingleton<IMvxViewModelLoader>(this);
            ioc.RegisterSingleton<IMvxViewDispatcher>(this);
            ioc.RegisterSingleton<INetworkProvider>(this);
            ioc.RegisterSingleton<IAnalyticsService>(this);
            ioc.RegisterSingleton<ITaskProvider>(this);
            ioc.RegisterSingleton<IDialogService>(Dialogs);
        }

        public TempStorage Storage { get; }

        public RecordingDialogService Dialogs { get; } = new RecordingDialogService();

        public List<MvxViewModelRequest> Shown { get; } = new List<MvxViewModelRequest>();

        public List<MvxPresentationHint> Hints { get; } = new List<MvxPresentationHint>();

        /// <summary>
        /// Resolved on each access and cast to the concrete type so tests can reach BackStack; the
        /// cast throws if a different implementation is registered.
        /// </summary>
        public NavigationService Navigation => (NavigationService)Mvx.IoCProvider.Resolve<INavigationService>();

        /// <summary>
        /// Type of the most recent request; indexing throws when nothing has been shown yet.
        /// </summary>
        public Type ShownType => Shown[Shown.Count - 1].ViewModelType;

        /// <summary>
        /// Persists a student with id 7 through the user store and returns it. setupAt is copied
        /// into SetupAt as given, and managedSchool attaches a managed school.
        /// </summary>
        public async Task<User> SignedInUserAsync(DateTime? setupAt, bool managedSchool = false)
        {
            var user = new User { Id = 7, FirstName = "Amira", Email = "amira@harbourside.example", SetupAt = setupAt, Type = UserType.Student, Settings = new FenleDor.Data.Settings.UserSettings() };

            if (managedSchool)
            {
                user.School = new FenleDor.Data.Schools.School { Id = 1, Name = "Harbourside", IsManaged = true };
            }

            await Mvx.IoCProvider.Resolve<IUserStore>().PersistUserAsync(user);
            return user;
        }

        public Task<bool> ShowViewModel(MvxViewModelRequest request)
        {
            Shown.Add(request);
            return System.Threading.Tasks.Task.FromResult(true);
        }

        public Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            Hints.Add(hint);
            return System.Threading.Tasks.Task.FromResult(true);
        }

        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, object parameter = null) => _loader?.LoadViewModel(request, parameter);

        /// <summary>
        /// Returns the given view model unchanged, without applying the saved state.
        /// </summary>
        public IMvxViewModel ReloadViewModel(IMvxViewModel viewModel, MvxViewModelRequest request, object savedState, object navigationArgs) => viewModel;

        public bool IsOnline => true;

        public void TrackEvent(string category, string action, string label = null) { }

        public void ShowWebUri(Uri uri) { }

        public bool TryShowNativeUri(Uri uri) => false;

        public void ShowEmailComposer(string subject, string body, string to) { }

        public void ShowFacebookPage() { }

        public void ReviewApp() { }

        public void Dispose()
        {
            // Deletes the temporary storage, then clears the singletons so this container does not
            // leak into the next test.
            Storage.Dispose();
            MvxSingleton.ClearAllSingletons();
        }
    }
}

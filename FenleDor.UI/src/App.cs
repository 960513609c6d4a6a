/*
 * Sets up the app's shared services when MvvmCross starts. It first sets the default JSON
 * settings, then registers every interface the app resolves, then picks the start object.
 * RegisterType hands out a new instance on each resolve. LazyConstructAndRegisterSingleton builds
 * one instance on first resolve and reuses it. Registration only records how to build each type,
 * so the order of lines inside this method does not matter as long as they all run before anything
 * is resolved.
 */
using FenleDor.Authorization;
using FenleDor.Data;
using FenleDor.Data.Caching;
using FenleDor.Data.Store;
using FenleDor.Globalization;
using FenleDor.Scheduling;
using FenleDor.Net;
using FenleDor.Reminders;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using FenleDor.Sync;
using FenleDor.UI.Reactive;
using FenleDor.UI.Services;
using FenleDor.Data.Services;
using FenleDor.Versioning;
using FenleDor.UI.Caching;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using FenleDor.Data.Serialization;
using FenleDor.Utility;
using FenleDor.Services;
using FenleDor.Resources;

namespace FenleDor.UI
{
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            // Runs first so every later JsonConvert call that passes no settings uses this
            // contract resolver, including calls made by services built from these registrations.
            JsonConvert.DefaultSettings = () => new JsonSerializerSettings
            {
                ContractResolver = CalvezaJsonContractResolver.Default,
            };

            // General
            Mvx.IoCProvider.RegisterSingleton<ICache>(() => Cache.Current);
            // Registered per resolve, so each consumer gets its own API client, while the HTTP
            // client factory below is one shared instance.
            Mvx.IoCProvider.RegisterType<IHttpApiClient, HttpApiClient>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ISyncService, SyncService>();
            Mvx.IoCProvider.RegisterType<IAuthorizationService, AuthorizationService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IDataStore, DataStore>();
            // DataStore is registered once for each of its two interfaces, and each registration
            // builds its own lazy instance. Code that needs the same object must resolve the same
            // interface.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ISingletonDataStore, DataStore>();

            // Repositories
            Mvx.IoCProvider.RegisterType<IAcademicYearRepository, AcademicYearRepository>();
            // Each repository is registered under its own interface and under the generic
            // interfaces, all per resolve. Asking for IClassRepository and IRepository<Class>
            // therefore gives two separate ClassRepository objects, so no state is shared between
            // them.
            Mvx.IoCProvider.RegisterType<IRepository<AcademicYear>, AcademicYearRepository>();
            Mvx.IoCProvider.RegisterType<ISubjectRepository, SubjectRepository>();
            Mvx.IoCProvider.RegisterType<IRepository<Subject>, SubjectRepository>();
            Mvx.IoCProvider.RegisterType<IClassRepository, ClassRepository>();
            Mvx.IoCProvider.RegisterType<IRepository<Class>, ClassRepository>();
            Mvx.IoCProvider.RegisterType<ITaskRepository, TaskRepository>();
            Mvx.IoCProvider.RegisterType<IRepository<Task>, TaskRepository>();
            Mvx.IoCProvider.RegisterType<IExamRepository, ExamRepository>();
            Mvx.IoCProvider.RegisterType<IRepository<Exam>, ExamRepository>();
            Mvx.IoCProvider.RegisterType<ISubjectDependentRepository<Class>, ClassRepository>();
            Mvx.IoCProvider.RegisterType<ISubjectDependentRepository<Task>, TaskRepository>();
            Mvx.IoCProvider.RegisterType<ISubjectDependentRepository<Exam>, ExamRepository>();

            // Services
            Mvx.IoCProvider.RegisterType<IUserService, UserService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IAgendaScheduler, AgendaScheduler>();
            Mvx.IoCProvider.RegisterType<ICatalog, Catalog>();
            Mvx.IoCProvider.RegisterType<ISchoolResource, SchoolResource>();
            // One input cache per type (AcademicYear and Class) lives for the whole app run.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IInputCacheService<AcademicYear>, InputCacheService<AcademicYear>>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IInputCacheService<Class>, InputCacheService<Class>>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<INavigationService, NavigationService>();
            // View models that ask for MvvmCross's navigation get the same service.
            Mvx.IoCProvider.RegisterSingleton<IMvxNavigationService>(() => Mvx.IoCProvider.Resolve<INavigationService>());
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IReminderService, ReminderService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IHttpClientFactory, DefaultHttpClientFactory>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ITimerService, TimerService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IAppState, AppState>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IAppStateManager, AppStateManager>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IUserStore, UserStore>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IUpgradeService, UpgradeService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IRemoteAssetCache, RemoteAssetCache>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IFeatureService, FeatureService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IForceUpdateService, ForceUpdateService>();

            // Comes last so the start object can resolve any service registered above.
            RegisterCustomAppStart<CalvezaAppStart>();
        }
    }
}

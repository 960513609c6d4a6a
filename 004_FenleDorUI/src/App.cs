using FenleDor.Authorization;
using FenleDor.Data;
using FenleDor.Data.Caching;
using FenleDor.Data.Store;
using FenleDor.Globalization;
using FenleDor.Scheduling;
using FenleDor.Net;
using FenleDor.Reminders;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.ViewModels;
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

namespace FenleDor.UI
{
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            // Applies to all JsonConvert calls without explicit settings, so it is set first,
            // before any service can serialise.
            JsonConvert.DefaultSettings = () => new JsonSerializerSettings
            {
                ContractResolver = CalvezaJsonContractResolver.Default,
            };

            // General
            Mvx.RegisterSingleton<ICache>(() => Cache.Current);
            // RegisterType builds a new instance on every resolve;
            // LazyConstructAndRegisterSingleton builds one on first resolve and reuses it.
            Mvx.RegisterType<IHttpApiClient, HttpApiClient>();
            Mvx.LazyConstructAndRegisterSingleton<ISyncService, SyncService>();
            Mvx.RegisterType<IAuthorizationService, AuthorizationService>();
            // IDataStore and ISingletonDataStore are registered separately, so each resolves to
            // its own DataStore instance, not one shared object.
            Mvx.LazyConstructAndRegisterSingleton<IDataStore, DataStore>();
            Mvx.LazyConstructAndRegisterSingleton<ISingletonDataStore, DataStore>();

            // Repositories
            Mvx.RegisterType<IAcademicYearRepository, AcademicYearRepository>();
            // Each repository is also registered under IRepository<T> so generic code can resolve
            // it; every resolve creates a fresh instance.
            Mvx.RegisterType<IRepository<AcademicYear>, AcademicYearRepository>();
            Mvx.RegisterType<ISubjectRepository, SubjectRepository>();
            Mvx.RegisterType<IRepository<Subject>, SubjectRepository>();
            Mvx.RegisterType<IClassRepository, ClassRepository>();
            Mvx.RegisterType<IRepository<Class>, ClassRepository>();
            Mvx.RegisterType<ITaskRepository, TaskRepository>();
            Mvx.RegisterType<IRepository<Task>, TaskRepository>();
            Mvx.RegisterType<IExamRepository, ExamRepository>();
            Mvx.RegisterType<IRepository<Exam>, ExamRepository>();
            // Subject-dependent lookups resolve to the same concrete repositories as the specific
            // interfaces above.
            Mvx.RegisterType<ISubjectDependentRepository<Class>, ClassRepository>();
            Mvx.RegisterType<ISubjectDependentRepository<Task>, TaskRepository>();
            Mvx.RegisterType<ISubjectDependentRepository<Exam>, ExamRepository>();

            // Services
            Mvx.RegisterType<IUserService, UserService>();
            Mvx.LazyConstructAndRegisterSingleton<IAgendaScheduler, AgendaScheduler>();
            Mvx.RegisterType<ICatalog, Catalog>();
            // Only AcademicYear and Class have input caches; resolving the interface for another
            // type fails.
            Mvx.LazyConstructAndRegisterSingleton<IInputCacheService<AcademicYear>, InputCacheService<AcademicYear>>();
            Mvx.LazyConstructAndRegisterSingleton<IInputCacheService<Class>, InputCacheService<Class>>();
            Mvx.LazyConstructAndRegisterSingleton<INavigationService, NavigationService>();
            Mvx.LazyConstructAndRegisterSingleton<IReminderService, ReminderService>();
            Mvx.LazyConstructAndRegisterSingleton<IHttpClientFactory, DefaultHttpClientFactory>();
            Mvx.LazyConstructAndRegisterSingleton<ITimerService, TimerService>();
            // A singleton, so the cached prompt flag is shared app-wide.
            Mvx.LazyConstructAndRegisterSingleton<IAppState, AppState>();
            Mvx.LazyConstructAndRegisterSingleton<IUpgradeService, UpgradeService>();
            Mvx.LazyConstructAndRegisterSingleton<IRemoteAssetCache, RemoteAssetCache>();
            Mvx.LazyConstructAndRegisterSingleton<IFeatureService, FeatureService>();

            // Registered last so the start object runs only after all services above exist.
            RegisterAppStart(new CalvezaAppStart());
        }
    }
}

using Microsoft.Extensions.Logging;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Views;
using Serilog;
using Serilog.Events;
using Serilog.Extensions.Logging;
using FenleDor.Authorization;
using FenleDor.Configuration;
using FenleDor.Data;
using FenleDor.Diagnostics;
using FenleDor.Droid.Binding;
using FenleDor.Droid.Fragments;
using FenleDor.Droid.Platform;
using FenleDor.Droid.Presenters;
using FenleDor.Droid.Widgets;
using FenleDor.Net;
using FenleDor.Reminders;
using FenleDor.Services;
using FenleDor.UI;
using FenleDor.UI.Analytics;
using FenleDor.UI.Reactive;
using FenleDor.UI.Services;
using FenleDor.UI.Tasks;

namespace FenleDor.Droid
{
    /// <summary>
    /// Joins the app and Android: the platform services, logging through Serilog to logcat
    /// (standard error), the custom bindings and the presenter. The value converters are found by
    /// name in this assembly, the app's and MvvmCross's (Visibility). The app registers the HTTP
    /// client factory.
    /// </summary>
    public class Setup : MvxAndroidSetup<App>
    {
        protected override ILoggerFactory CreateLogFactory()
        {
            Log.Logger = new LoggerConfiguration()
                .WriteTo.Console(standardErrorFromLevel: LogEventLevel.Verbose)
                .CreateLogger();

            return new SerilogLoggerFactory();
        }

        protected override void InitializeFirstChance(IMvxIoCProvider iocProvider)
        {
            iocProvider.RegisterSingleton<ILoggerProvider>(new SerilogLoggerProvider());
            iocProvider.RegisterSingleton<ICalvezaConfig>(DroidConfig.Current);
            iocProvider.LazyConstructAndRegisterSingleton<IStorageProvider, DroidStorageProvider>();
            iocProvider.LazyConstructAndRegisterSingleton<IReminderScheduler, DroidReminderScheduler>();
            iocProvider.LazyConstructAndRegisterSingleton<ITaskProvider, DroidTaskProvider>();
            iocProvider.RegisterType<ITimer, DroidTimer>();
            iocProvider.LazyConstructAndRegisterSingleton<IAuthorizationProvider, DroidAuthorizationProvider>();
            iocProvider.LazyConstructAndRegisterSingleton<IPushNotificationService, DroidPushNotificationService>();
            iocProvider.LazyConstructAndRegisterSingleton<IBugReporter, DroidBugReporter>();
            iocProvider.LazyConstructAndRegisterSingleton<IDialogService, DroidDialogService>();
            iocProvider.LazyConstructAndRegisterSingleton<IAnalyticsService, DroidAnalyticsService>();
            iocProvider.LazyConstructAndRegisterSingleton<INetworkProvider, DroidNetworkProvider>();
        }

        /// <summary>
        /// The app registers the shared navigation service (and IMvxNavigationService as the same
        /// object); Android's takes its place, under both its interfaces.
        /// </summary>
        protected override void InitializeLastChance(IMvxIoCProvider iocProvider)
        {
            iocProvider.LazyConstructAndRegisterSingleton<IDroidNavigationService, DroidNavigationService>();
            iocProvider.RegisterSingleton<INavigationService>(() => (DroidNavigationService)iocProvider.Resolve<IDroidNavigationService>());
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter() => new CalvezaViewPresenter();

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            CalendarHeadingTargetBinding.Register(registry);
            EnumPicker.TargetBinding.Register(registry);
            DialDataTargetBinding.Register(registry);
        }
    }
}

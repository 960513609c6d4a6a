// Stand-in for MvvmCross's MvxAndroidSetup / MvxAndroidSetup<TApplication>, written for this project.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Microsoft.Extensions.Logging;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Core
{
    /// <summary>
    /// Starts MvvmCross for the app in two steps, as MvxAndroidSetupSingleton.EnsureInitialized
    /// runs them. InitializePrimary: the container, the main-thread dispatcher, logging
    /// (ILoggerFactory from CreateLogFactory, ILogger&lt;T&gt;) and the activity lifetime monitor
    /// (IMvxAndroidCurrentTopActivity, fed by the application's activity lifecycle callbacks), then
    /// InitializeFirstChance. InitializeSecondary: the navigation serializer, view model loader,
    /// messenger, views container (request translator and loader), the presenter from
    /// CreateViewPresenter, the view dispatcher, the navigation service, the binding registries
    /// (then FillTargetFactories and FillValueConverters), then the
    /// app from CreateApp and its Initialize, then InitializeLastChance. The app start is not run
    /// here: the launcher activity runs it.
    /// </summary>
    public abstract class MvxAndroidSetup
    {
        protected Context ApplicationContext { get; private set; }

        public void PlatformInitialize(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        public virtual void InitializePrimary()
        {
            var iocProvider = MvxIoCProvider.Initialize();
            iocProvider.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(new MvxAndroidMainThreadDispatcher());
            iocProvider.RegisterSingleton(CreateLogFactory());
            iocProvider.RegisterType(typeof(ILogger<>), typeof(Logger<>));

            var lifetimeMonitor = new MvxAndroidLifetimeMonitor();
            iocProvider.RegisterSingleton(lifetimeMonitor);
            iocProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(lifetimeMonitor);
            ((global::Android.App.Application)ApplicationContext.ApplicationContext).RegisterActivityLifecycleCallbacks(lifetimeMonitor);

            InitializeFirstChance(iocProvider);
        }

        public virtual void InitializeSecondary()
        {
            var iocProvider = Mvx.IoCProvider;
            var serializer = new MvxNavigationSerializer();
            iocProvider.RegisterSingleton<IMvxNavigationSerializer>(serializer);
            iocProvider.LazyConstructAndRegisterSingleton<IMvxViewModelLoader, MvxViewModelLoader>();
            iocProvider.LazyConstructAndRegisterSingleton<IMvxMessenger, MvxMessengerHub>();

            var viewsContainer = new MvxAndroidViewsContainer(ViewAssemblies, serializer, iocProvider.Resolve<IMvxViewModelLoader>());
            iocProvider.RegisterSingleton(viewsContainer);
            iocProvider.RegisterSingleton<IMvxAndroidViewModelRequestTranslator>(viewsContainer);
            iocProvider.RegisterSingleton<IMvxAndroidViewModelLoader>(viewsContainer);

            var presenter = CreateViewPresenter();
            iocProvider.RegisterSingleton(presenter);
            iocProvider.RegisterSingleton<IMvxViewPresenter>(presenter);
            iocProvider.LazyConstructAndRegisterSingleton<IMvxViewDispatcher, MvxViewDispatcher>();
            iocProvider.LazyConstructAndRegisterSingleton<IMvxNavigationService, MvxNavigationService>();

            var (targetFactories, valueConverters) = MvxAndroidBindingBuilder.Register(iocProvider, ValueConverterAssemblies.ToArray());
            FillTargetFactories(targetFactories);
            FillValueConverters(valueConverters);

            CreateApp().Initialize();

            InitializeLastChance(iocProvider);
        }

        /// <summary>
        /// Without providers by default; override to add them (a Serilog provider, for example).
        /// </summary>
        protected virtual ILoggerFactory CreateLogFactory() => new LoggerFactory();

        /// <summary>
        /// Before the MvvmCross services: register the platform's own services here.
        /// </summary>
        protected virtual void InitializeFirstChance(IMvxIoCProvider iocProvider) { }

        /// <summary>
        /// After the app's Initialize: override registrations of the app here.
        /// </summary>
        protected virtual void InitializeLastChance(IMvxIoCProvider iocProvider) { }

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter() => new MvxAndroidViewPresenter();

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry) { }

        protected virtual void FillValueConverters(IMvxValueConverterRegistry registry) { }

        protected abstract MvxApplication CreateApp();

        /// <summary>
        /// Where the views are looked for: the setup's assembly.
        /// </summary>
        protected virtual IEnumerable<Assembly> ViewAssemblies => new[] { GetType().Assembly };

        /// <summary>
        /// Whose IMvxValueConverter types are registered by name (MvvmCross's own always are): the
        /// setup's assembly.
        /// </summary>
        protected virtual IEnumerable<Assembly> ValueConverterAssemblies => new[] { GetType().Assembly };
    }

    public abstract class MvxAndroidSetup<TApplication> : MvxAndroidSetup where TApplication : MvxApplication, new()
    {
        protected override MvxApplication CreateApp() => new TApplication();

        /// <summary>
        /// The setup's and the app's assemblies.
        /// </summary>
        protected override IEnumerable<Assembly> ValueConverterAssemblies => base.ValueConverterAssemblies.Append(typeof(TApplication).Assembly).Distinct();
    }
}

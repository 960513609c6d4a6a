using System;
using MvvmCross.Base;
using MvvmCross.IoC;
using FenleDor.Data;
using MvvmCross.Plugin.Messenger;
using FenleDor.Sync;
using FenleDor.Versioning;
using Newtonsoft.Json;
using FenleDor.Configuration;
using FenleDor.Data.Caching;
using FenleDor.Data.Serialization;
using FenleDor.Data.Store;
using FenleDor.Diagnostics;
using FenleDor.Reminders;
using FenleDor.Scheduling;
using FenleDor.Utility;

namespace FenleDor
{
	/// <summary>
	/// Wires up services when the app runs without its normal startup, such as inside a background
	/// task.
	/// </summary>
	public static class BackgroundTaskHelper
	{
		private static Func<ICache> _cache;
		private static IMvxIoCProvider Mvx => MvvmCross.Mvx.IoCProvider;
		
		/// <summary>
		/// Returns false when the app has been upgraded since it last ran.
		/// </summary>
		public static bool CheckAndInitializeIoC<TCalvezaConfig, TSQLiteConnectionFactory, TStorageProvider, TReminderScheduler, TBugReporter>(Action initializeLastChance = null)
			where TCalvezaConfig : ICalvezaConfig
			where TSQLiteConnectionFactory : ISQLiteConnectionFactory
			where TStorageProvider : IStorageProvider
			where TReminderScheduler : IReminderScheduler
			where TBugReporter : IBugReporter
		{
			/* 
			 * Register our required serialization, in the interest of not
			 * passing objects around everywhere.
			 */
			JsonConvert.DefaultSettings = () => new JsonSerializerSettings { ContractResolver = CalvezaJsonContractResolver.Default };

			/*
			 * If the primary MvvmCross singleton is null then we know
			 * that we are running behind a Task.
			 */
			if (MvxSingleton<IMvxIoCProvider>.Instance == null)
			{
				// No IoC provider exists yet, so a container is created before anything is
				// registered.
				MvxIoCProvider.Initialize();
			}
			else
			{
				/*
				 * If the data store can be resolved then we know
				 * that we don't have to do anything else in this
				 * method.
				 */
				if (Mvx.CanResolve<IDataStore>()) return true;
			}

			/*
			 * Register our cache
			 */
			if (!Mvx.CanResolve<ICache>())
			{
				// Registered as a factory, so Cache.Current is read on each resolve.
				Mvx.RegisterSingleton<ICache>(() => Cache.Current);
			}

			// Each registration is skipped when the interface already resolves, so earlier host
			// registrations are kept.
			EnsureSingletonRegistered<ICalvezaConfig, TCalvezaConfig>();
			EnsureSingletonRegistered<IBugReporter, TBugReporter>();
			EnsureSingletonRegistered<ISQLiteConnectionFactory, TSQLiteConnectionFactory>();
			EnsureSingletonRegistered<IDataStore, DataStore>();
			// IDataStore and ISingletonDataStore get separate lazy registrations, so each may
			// build its own DataStore.
			EnsureSingletonRegistered<ISingletonDataStore, DataStore>();
			EnsureSingletonRegistered<IStorageProvider, TStorageProvider>();
			EnsureSingletonRegistered<IFeatureService, FeatureService>();
			EnsureSingletonRegistered<IReminderScheduler, TReminderScheduler>();
			EnsureSingletonRegistered<IReminderService, ReminderService>();
			EnsureSingletonRegistered<IMvxMessenger, MvxMessengerHub>();
			EnsureSingletonRegistered<IAcademicYearRepository, AcademicYearRepository>();
			EnsureSingletonRegistered<ISubjectRepository, SubjectRepository>();
			EnsureSingletonRegistered<IClassRepository, ClassRepository>();
			EnsureSingletonRegistered<ITaskRepository, TaskRepository>();
			EnsureSingletonRegistered<IExamRepository, ExamRepository>();
			EnsureSingletonRegistered<IAgendaScheduler, AgendaScheduler>();
			EnsureSingletonRegistered<ISyncService, SyncService>();
			EnsureSingletonRegistered<IUpgradeService, UpgradeService>();

			// Registered as a type, so every resolve yields a new client.
			Mvx.RegisterType<Net.IHttpApiClient, Net.HttpApiClient>();

			// Runs after the defaults, so the host can resolve or add registrations before the
			// version check.
			if (initializeLastChance != null)
				initializeLastChance();
			
			var upgradeService = Mvx.Resolve<IUpgradeService>();

			// A first run with no previous version counts as not upgraded, so only a differing
			// previous version returns false.
			return upgradeService.PreviousAppVersion == null || upgradeService.PreviousAppVersion == upgradeService.CurrentAppVersion;
		}

		private static void EnsureSingletonRegistered<TInterface, TType>()
			where TInterface : class
			where TType : TInterface
		{
			if (!Mvx.CanResolve<TInterface>()) Mvx.LazyConstructAndRegisterSingleton<TInterface, TType>();
		}
	}
}

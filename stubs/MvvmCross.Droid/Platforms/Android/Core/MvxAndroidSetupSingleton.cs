// Stand-in for MvvmCross's MvxAndroidSetupSingleton, written for this project.
using System;
using System.Linq;
using Android.Content;
using MvvmCross.Base;

namespace MvvmCross.Platforms.Android.Core
{
    /// <summary>
    /// The process's one setup: the single concrete MvxAndroidSetup among the loaded assemblies.
    /// MvxSingleton.ClearAllSingletons drops it with the container.
    /// </summary>
    public class MvxAndroidSetupSingleton : MvxSingleton<MvxAndroidSetupSingleton>
    {
        private static readonly object CreateLock = new object();

        private readonly MvxAndroidSetup _setup;
        private bool _initialized;

        private MvxAndroidSetupSingleton(MvxAndroidSetup setup)
        {
            _setup = setup;
        }

        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
        {
            lock (CreateLock)
            {
                if (Instance != null) return Instance;

                var setup = (MvxAndroidSetup)Activator.CreateInstance(FindSetupType());
                setup.PlatformInitialize(applicationContext);
                return new MvxAndroidSetupSingleton(setup);
            }
        }

        /// <summary>
        /// Runs the setup's InitializePrimary and InitializeSecondary once; later calls return at
        /// once.
        /// </summary>
        public void EnsureInitialized()
        {
            lock (CreateLock)
            {
                if (_initialized) return;

                _initialized = true;
                _setup.InitializePrimary();
                _setup.InitializeSecondary();
            }
        }

        private static Type FindSetupType()
        {
            var setupTypes = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a => a.GetExportedTypes())
                .Where(t => typeof(MvxAndroidSetup).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null)
                .ToArray();

            return setupTypes.Length == 1
                ? setupTypes[0]
                : throw new InvalidOperationException("Expected one MvxAndroidSetup among the loaded assemblies, found " + setupTypes.Length);
        }
    }
}

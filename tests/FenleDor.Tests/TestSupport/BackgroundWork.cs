using System;
using System.Threading;
using FenleDor.Sync;
using MvvmCross;

namespace FenleDor.Tests.TestSupport
{
    /// <summary>
    /// The work that the app leaves running in the background: the syncs it starts (after signing
    /// in, after each save) and the async void loading and saving of its view models, whose steps
    /// (database calls among them) run on the thread pool.
    /// </summary>
    public static class BackgroundWork
    {
        /// <summary>
        /// Waits until for 200 ms the sync service has been idle, no work has been queued on the
        /// thread pool and no more of its threads have been busy than the fewest seen (those of the
        /// test runner), so that no late step lands on a screen being read, on a folder being
        /// deleted or on the next test's services. On an app's main thread (a job test's other
        /// device) it does not wait: the app's work needs that thread, and the job host settles it.
        /// </summary>
        public static void WaitUntilQuiet()
        {
            if (Android.OS.Looper.MainLooper?.IsCurrentThread == true) return;

            var sync = Mvx.IoCProvider.Resolve<ISyncService>();
            var fewestBusy = int.MaxValue;

            for (var quietSince = DateTime.UtcNow; DateTime.UtcNow - quietSince < TimeSpan.FromMilliseconds(200); Thread.Sleep(10))
            {
                ThreadPool.GetMaxThreads(out var workers, out _);
                ThreadPool.GetAvailableThreads(out var available, out _);
                var busy = workers - available;

                if (sync.Status != SyncStatus.Idle || ThreadPool.PendingWorkItemCount > 0 || busy > fewestBusy) quietSince = DateTime.UtcNow;
                if (busy < fewestBusy) (fewestBusy, quietSince) = (busy, DateTime.UtcNow);
            }
        }
    }
}

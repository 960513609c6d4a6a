// Stand-in for MvvmCross's MvxAndroidMainThreadDispatcher, written for this project.
using System;
using System.Threading.Tasks;
using Android.OS;
using MvvmCross.Base;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// Runs work at once on the main thread and posts it to the main looper from any other thread;
    /// the returned task ends when the work has run there. Before the host prepares a main looper
    /// every thread counts as the main one.
    /// </summary>
    public class MvxAndroidMainThreadDispatcher : MvxMainThreadAsyncDispatcher
    {
        public override bool IsOnMainThread => Looper.MainLooper?.IsCurrentThread != false;

        public override Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true)
        {
            if (IsOnMainThread) return base.ExecuteOnMainThreadAsync(action, maskExceptions);

            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            new Handler(Looper.MainLooper).Post(async () =>
            {
                try
                {
                    await base.ExecuteOnMainThreadAsync(action, maskExceptions);
                    done.SetResult(true);
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
            });
            return done.Task;
        }
    }
}

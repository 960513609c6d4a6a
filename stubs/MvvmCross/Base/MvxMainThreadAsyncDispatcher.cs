// Stand-in for MvvmCross's main-thread dispatcher, written for this project: it runs work inline (the Android one posts to the main looper).
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using MvvmCross.Exceptions;

namespace MvvmCross.Base
{
    public class MvxMainThreadAsyncDispatcher : IMvxMainThreadAsyncDispatcher
    {
        private static readonly IMvxMainThreadAsyncDispatcher Inline = new MvxMainThreadAsyncDispatcher();

        /// <summary>
        /// The dispatcher registered in the container, or the inline one when none is registered.
        /// </summary>
        internal static IMvxMainThreadAsyncDispatcher Current =>
            Mvx.IoCProvider.TryResolve(out IMvxMainThreadAsyncDispatcher registered) ? registered : Inline;

        public virtual bool IsOnMainThread => true;

        public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            return ExecuteOnMainThreadAsync(() =>
            {
                action();
                return Task.CompletedTask;
            }, maskExceptions);
        }

        public virtual async Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true)
        {
            try
            {
                await action();
            }
            catch (Exception ex) when (maskExceptions)
            {
                Trace.TraceError("Masked exception on the main thread: " + ex.ToLongString());
            }
        }
    }
}

// Stand-in for MvvmCross's MvxMainThreadDispatchingObject, written for this project.
using System;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// Runs work through the registered IMvxMainThreadAsyncDispatcher (inline when none is registered).
    /// </summary>
    public abstract class MvxMainThreadDispatchingObject
    {
        protected void InvokeOnMainThread(Action action, bool maskExceptions = true)
        {
            _ = InvokeOnMainThreadAsync(action, maskExceptions);
        }

        protected Task InvokeOnMainThreadAsync(Action action, bool maskExceptions = true)
        {
            return MvxMainThreadAsyncDispatcher.Current.ExecuteOnMainThreadAsync(action, maskExceptions);
        }
    }
}

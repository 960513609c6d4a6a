// Stand-in for MvvmCross's IMvxMainThreadAsyncDispatcher, written for this project.
using System;
using System.Threading.Tasks;

namespace MvvmCross.Base
{
    public interface IMvxMainThreadAsyncDispatcher
    {
        bool IsOnMainThread { get; }

        Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);

        Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true);
    }
}

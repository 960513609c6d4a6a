using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenleDor
{
    public static class TaskEx
    {
        public static Task NoOp => Task.CompletedTask;

        /// <summary>
        /// Lets the continuation run on any thread rather than the captured context.
        /// </summary>
        public static ConfiguredTaskAwaitable AnyContext(this Task task)
        {
            return task.ConfigureAwait(false);
        }

        /// <summary>
        /// Waits for the task and returns its result.
        /// </summary>
        public static T GetResult<T>(this Task<T> task)
        {
            return task.GetAwaiter().GetResult();
        }
    }
}

// Stands in for Android.Gms.Extensions.TasksExtensions (Xamarin.GooglePlayServices.Tasks): lets a Play services
// task be awaited.
using System.Runtime.CompilerServices;

namespace Android.Gms.Extensions
{
    public static class TasksExtensions
    {
        public static TaskAwaiter<Java.Lang.Object> GetAwaiter(this Tasks.Task task) => System.Threading.Tasks.Task.FromResult(task.Result).GetAwaiter();
    }
}

// Stands in for Android.Gms.Tasks.Task (Xamarin.GooglePlayServices.Tasks): a Play services result, here one
// that is complete when made.
namespace Android.Gms.Tasks
{
    public class Task : Java.Lang.Object
    {
        internal Task(Java.Lang.Object result)
        {
            Result = result;
        }

        public Java.Lang.Object Result { get; }

        internal static Task FromResult(Java.Lang.Object result) => new Task(result);
    }
}

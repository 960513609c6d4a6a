// Stands in for Android.Views.ActionMode (Mono.Android).
namespace Android.Views
{
    public abstract class ActionMode : Java.Lang.Object
    {
        public abstract IMenu Menu { get; }

        public abstract void Finish();
    }
}

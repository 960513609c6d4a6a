// Stands in for AndroidX.Core.View.WindowInsetsControllerCompat (Xamarin.AndroidX.Core): which system bars are hidden.
namespace AndroidX.Core.View
{
    public class WindowInsetsControllerCompat : Java.Lang.Object
    {
        public int HiddenTypes { get; private set; }

        public void Hide(int types) => HiddenTypes |= types;

        public void Show(int types) => HiddenTypes &= ~types;
    }
}

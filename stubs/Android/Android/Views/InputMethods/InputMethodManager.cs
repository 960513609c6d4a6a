// Stands in for Android.Views.InputMethods.InputMethodManager (Mono.Android): remembers whether the keyboard is shown.
using Android.OS;

namespace Android.Views.InputMethods
{
    public sealed class InputMethodManager : Java.Lang.Object
    {
        public bool IsSoftInputShown { get; private set; }

        public static InputMethodManager FromContext(Content.Context context) => (InputMethodManager)context.GetSystemService(Content.Context.InputMethodService);

        /// <summary>
        /// Ignores window token and flags, which Android's applies to that window.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            var wasShown = IsSoftInputShown;
            IsSoftInputShown = false;
            return wasShown;
        }

        public void ToggleSoftInputFromWindow(IBinder windowToken, ShowSoftInputFlags showFlags, HideSoftInputFlags hideFlags) => IsSoftInputShown = !IsSoftInputShown;
    }
}

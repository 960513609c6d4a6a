using Android.OS;

namespace FenleDor.Droid.Common
{
    /// <summary>
    /// Checks of the Android version the app runs on.
    /// </summary>
    public static class OS
    {
        public static bool HasLollipops => CheckSystemVersion(BuildVersionCodes.Lollipop);

        public static bool CheckSystemVersion(BuildVersionCodes version)
        {
            return Build.VERSION.SdkInt >= version;
        }
    }
}

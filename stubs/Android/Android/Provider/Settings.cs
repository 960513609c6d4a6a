// Stands in for Android.Provider.Settings (Mono.Android): the device's secure settings; the Android id is fixed per process.
using System;
using Android.Content;

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            static readonly string _androidId = Guid.NewGuid().ToString("N").Substring(0, 16);

            public static string GetString(ContentResolver resolver, string name) => name == AndroidId ? _androidId : null;
        }
    }
}

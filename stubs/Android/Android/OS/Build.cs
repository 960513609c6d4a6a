// Stands in for Android.OS.Build (Mono.Android): the device is an Android 14 phone.
namespace Android.OS
{
    public static class Build
    {
        public static string Manufacturer { get; } = "Generic";

        public static string Model { get; } = "Host";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt { get; } = BuildVersionCodes.UpsideDownCake;

            public static string Release { get; } = "14";
        }
    }
}

// Stands in for Android.Content.PM.PackageInfo (Mono.Android).
namespace Android.Content.PM
{
    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string VersionName { get; set; } = "1.0";

        public int VersionCode { get; set; } = 1;
    }
}

// Stands in for Android.Content.PM.PackageManager (Mono.Android): an app installed by hand, version 1.
namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        public string GetInstallerPackageName(string packageName) => null;

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => new PackageInfo { PackageName = packageName };
    }
}

// Stands in for Android.Content.PM.PackageInfoFlags (Mono.Android).
namespace Android.Content.PM
{
    public enum PackageInfoFlags
    {
        None = 0
    }
}

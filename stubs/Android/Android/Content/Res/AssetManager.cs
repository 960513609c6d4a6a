// Stands in for Android.Content.Res.AssetManager (Mono.Android): assets are read from the project's Assets folder beside Resources.
using System.IO;

namespace Android.Content.Res
{
    public sealed class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(ResourceLoader.ResourceDirectory ?? ".", "..", "Assets", fileName));
    }
}

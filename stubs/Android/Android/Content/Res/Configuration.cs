// Stands in for Android.Content.Res.Configuration (Mono.Android).
namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }
}

namespace FenleDor.UI.Reactive
{
    public enum TimeUnit
    {
        Second,
        Minute,
        Hour
    }
}

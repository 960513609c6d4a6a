namespace FenleDor.UI.Reactive
{
    /// <summary>
    /// How often a TimerCallbackMessage is wanted.
    /// </summary>
    public enum TimeUnit
    {
        Minute
    }
}

namespace FenleDor.UI.Utilities
{
    /// <summary>
    /// The smallest unit a duration is written in.
    /// </summary>
    public enum TimeUnit
    {
        Seconds,
        Minutes,
        Hours,
        Days
    }
}

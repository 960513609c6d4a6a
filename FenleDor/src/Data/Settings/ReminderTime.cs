namespace FenleDor.Data.Settings
{
    /// <summary>
    /// How long before a class or exam its reminder goes off; each value is its number of minutes.
    /// </summary>
    public enum ReminderTime
    {
        FiveMinutesBefore = 5,
        FifteenMinutesBefore = 15,
        HalfHourBefore = 30
    }
}

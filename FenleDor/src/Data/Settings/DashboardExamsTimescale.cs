namespace FenleDor.Data.Settings
{
    /// <summary>
    /// How far ahead the dashboard lists exams; each value is its number of days.
    /// </summary>
    public enum DashboardExamsTimescale
    {
        SevenDays = 7,
        FourteenDays = 14,
        ThirtyDays = 30
    }
}

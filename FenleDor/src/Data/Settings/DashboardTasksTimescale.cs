namespace FenleDor.Data.Settings
{
    /// <summary>
    /// How far ahead the dashboard lists tasks; each value is its number of days.
    /// </summary>
    public enum DashboardTasksTimescale
    {
        OneDay = 1,
        ThreeDays = 3,
        SevenDays = 7,
        FourteenDays = 14
    }
}

namespace FenleDor.Data
{
    /// <summary>
    /// Whether a class time falls on days of the week or on days of a day rotation.
    /// </summary>
    public enum ClassDayType
    {
        Calendar,
        Day
    }
}

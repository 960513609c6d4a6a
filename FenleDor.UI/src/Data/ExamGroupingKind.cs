namespace FenleDor.UI.Data
{
    /// <summary>
    /// How near an exam group lies: today, within 3 or 7 days, or a plain date period.
    /// </summary>
    public enum ExamGroupingKind
    {
        Today,
        Days3,
        Days7,
        DatePeriod
    }
}

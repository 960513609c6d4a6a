namespace FenleDor.Data
{
    /// <summary>
    /// What a <see cref="SchedulingAdjustment"/> sets from its date on.
    /// </summary>
    public enum SchedulingAdjustmentType
    {
        RotationWeek,
        RotationDay
    }
}

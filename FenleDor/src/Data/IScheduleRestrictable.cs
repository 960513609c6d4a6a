using System;

namespace FenleDor.Data
{
    /// <summary>
    /// An entity limited to an academic year or term; null means it is not limited.
    /// </summary>
    public interface IScheduleRestrictable
    {
        Guid? ScheduleGuid { get; }
    }
}

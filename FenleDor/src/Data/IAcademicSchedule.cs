using System;

namespace FenleDor.Data
{
    /// <summary>
    /// An academic year or one of its terms.
    /// </summary>
    public interface IAcademicSchedule
    {
        Guid Guid { get; }
        string Name { get; }
        DateTime StartDate { get; }
        DateTime EndDate { get; }
        string Dates { get; }
        bool IsCurrent { get; }

        /// <summary>
        /// True when both are the same schedule (a term also comparing its year) or a year and one of its terms.
        /// </summary>
        bool EqualsRecursive(IAcademicSchedule other);
    }
}

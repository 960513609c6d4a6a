using System;

namespace FenleDor.Scheduling
{
    [Flags]
    public enum AgendaSchedulerOptions
    {
        None = 0,

        /// <summary>
        ///     On a holiday, drops the one-off classes too (recurring classes never occur on a
        ///     holiday).
        /// </summary>
        SuppressClassesWhenHoliday = 1
    }
}

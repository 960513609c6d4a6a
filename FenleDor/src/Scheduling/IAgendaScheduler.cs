using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenleDor.Data;

namespace FenleDor.Scheduling
{
    /// <summary>
    ///     Works out which classes and exams take place on which days.
    /// </summary>
    public interface IAgendaScheduler
    {
        Task<IEnumerable<AgendaEntry>> GetForDateAsync(DateTime date);

        Task<AgendaDay> GetDayForDateAsync(DateTime date, AgendaSchedulerOptions options = AgendaSchedulerOptions.None);

        /// <summary>
        ///     One day for every date from <paramref name="startDate"/> to
        ///     <paramref name="endDate"/>, both included, in order.
        /// </summary>
        Task<IEnumerable<AgendaDay>> GetByDayForDateRangeAsync(DateTime startDate, DateTime endDate);

        /// <summary>
        ///     The first day after <paramref name="now"/>'s date that has classes or exams, or
        ///     null when there is none within a year.
        /// </summary>
        Task<NextDay> GetNextScheduledDayAsync(DateTime now);

        /// <summary>
        ///     The rotation week (from 1) of <paramref name="date"/>, or null when the year has no
        ///     week rotation or the date is outside it.
        /// </summary>
        int? GetRotationWeekForDate(AcademicYear year, DateTime date);

        /// <summary>
        ///     The rotation day (from 1) of <paramref name="date"/>, or null when the year has no
        ///     day rotation, the date is outside it or is not a school day.
        /// </summary>
        int? GetRotationDayForDate(AcademicYear year, DateTime date);
    }
}

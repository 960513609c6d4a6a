using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenleDor.Data
{
    public interface IAcademicYearRepository : IRepository<AcademicYear>
    {
        /// <summary>
        /// The year or term with the Guid, null when there is none.
        /// </summary>
        Task<IAcademicSchedule> GetSchedule(Guid guid);

        /// <summary>
        /// The term containing today, else the year containing today, else null.
        /// </summary>
        Task<IAcademicSchedule> GetCurrentScheduleAsync();

        /// <summary>
        /// The current schedule, else the year or term nearest to today.
        /// </summary>
        Task<IAcademicSchedule> GetClosestScheduleToCurrentAsync();

        Task<IAcademicSchedule> GetClosestScheduleToDateAsync(DateTime date);

        /// <summary>
        /// The year containing today, else the year nearest to today.
        /// </summary>
        Task<IAcademicSchedule> GetClosestToCurrentAsync();

        Task<IEnumerable<Holiday>> GetHolidaysAsync(Guid yearGuid);

        /// <summary>
        /// The holiday containing the day, null when there is none.
        /// </summary>
        Task<Holiday> GetHolidayForDate(DateTime date);

        /// <summary>
        /// Throws <see cref="ItemConflictException{Holiday}"/> when the holiday overlaps another
        /// of the year.
        /// </summary>
        System.Threading.Tasks.Task AddOrUpdateHolidayAsync(AcademicYear year, Holiday holiday);

        System.Threading.Tasks.Task DeleteHolidayAsync(Holiday holiday);
    }
}

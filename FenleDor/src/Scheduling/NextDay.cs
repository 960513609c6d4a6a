using System;
using FenleDor.Data;
using FenleDor.Data.Settings;

namespace FenleDor.Scheduling
{
    /// <summary>
    ///     Encapsulates data returned from <see cref="IAgendaScheduler.GetNextDayAsync"/>.
    /// </summary>
    public class NextDay
    {
        /// <summary>
        ///     Gets whether or not there are days ahead whereby
        ///     we can display classes/agenda items.
        /// </summary>
        /// <remarks>
        ///     A day may not be valid if, for example, the user
        ///     has no future classes/agenda items.
        /// </remarks>
        public NextDayType Type { get; }

        /// <summary>
        ///     Gets the date of the next day that has
        ///     class(es).
        /// </summary>
        public DateTime Date { get; }

        /// <summary>
        ///     Gets the previous holiday for this day, where
        ///     this day does not immediately follow a holiday.
        /// </summary>
        /// <remarks>
        ///     Is only possible with
        ///     <see cref="AgendaDisplayMode.DayAfterHoliday"/>.
        /// </remarks>
        public Holiday PreviousHoliday { get; }

        /// <summary>
        /// Leaves PreviousHoliday null; callers needing the holiday must use the other constructor.
        /// </summary>
        public NextDay(NextDayType type, DateTime date)
        {
            Type = type;
            Date = date;
        }

        /// <summary>
        /// Always sets the type to DayAfterHoliday, so PreviousHoliday is only non-null for that
        /// type.
        /// </summary>
        public NextDay(DateTime date, Holiday previousHoliday)
            : this(NextDayType.DayAfterHoliday, date)
        {
            PreviousHoliday = previousHoliday;
        }
    } 
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FenleDor.Data;
using FenleDor.Data.UI;

namespace FenleDor
{
    /// <summary>
    /// Extension methods on and for the data types.
    /// </summary>
    public static class DataExtensions
    {
        public static DaysOfWeek ToFlag(this DayOfWeek day)
        {
            return (DaysOfWeek)(1 << (int)day);
        }

        public static IEnumerable<T> ExcludeDeleted<T>(this IEnumerable<T> source) where T : BaseEntity
        {
            return source.Where(x => x.DeletedAt == null);
        }

        /// <summary>
        /// The date itself when its day is one of <paramref name="days"/>, else the nearest such
        /// date, the later one on a tie.
        /// </summary>
        public static DateTime GetClosestInDays(this DateTime date, DaysOfWeek days = DaysOfWeek.Weekdays)
        {
            for (var offset = 0; offset < 7; offset++)
            {
                foreach (var candidate in new[] { date.AddDays(offset), date.AddDays(-offset) })
                {
                    if (days.HasFlag(candidate.DayOfWeek.ToFlag())) return candidate;
                }
            }

            return date;
        }

        /// <summary>
        /// True when the schedule is null, is the one with the Guid, is the year of that term, or
        /// is a term of that year.
        /// </summary>
        public static bool Includes(this IAcademicSchedule schedule, Guid? scheduleGuid)
        {
            return schedule == null || scheduleGuid == schedule.Guid
                || (schedule is AcademicTerm term && scheduleGuid == term.YearGuid)
                || (schedule is AcademicYear year && year.Terms.Any(x => x.Guid == scheduleGuid));
        }

        /// <summary>
        /// Copies every public property that can be read and written; collections and related
        /// objects are shared, not copied.
        /// </summary>
        public static void CopyPropertyValuesTo<T>(this T source, T target) where T : class
        {
            foreach (var property in source.GetType().GetRuntimeProperties().Where(p =>
                p.GetMethod?.IsPublic == true && p.SetMethod?.IsPublic == true && !p.GetMethod.IsStatic && p.GetIndexParameters().Length == 0))
            {
                property.SetValue(target, property.GetValue(source));
            }
        }

        /// <summary>
        /// A new instance of the same type with the property values copied, so an edit can be
        /// made without touching the original.
        /// </summary>
        public static T Clone<T>(this T source) where T : class
        {
            var clone = (T)Activator.CreateInstance(source.GetType());

            source.CopyPropertyValuesTo(clone);

            return clone;
        }

        /// <summary>
        /// The palette colour of an identifier, as <see cref="UserColors.GetColor"/>.
        /// </summary>
        public static UserColor GetColor(this string colorIdentifier, bool canUsePremium)
        {
            return UserColors.GetColor(colorIdentifier, canUsePremium);
        }

        public static void RemoveById<T>(this ICollection<T> collection, T item) where T : IDbRow
        {
            collection.RemoveAll(x => x.Guid == item.Guid);
        }
    }
}

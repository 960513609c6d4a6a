using System.Collections.Generic;
using FenleDor.Data;
using FenleDor.Data.Settings;

namespace FenleDor.Scheduling
{
    /// <summary>
    ///     What <see cref="AgendaScheduler"/> reads once per query: every class, every academic
    ///     year (with its terms and holidays), the timetable and the exams of the dates asked for.
    /// </summary>
    internal class AgendaSource
    {
        public IList<Class> Classes { get; }

        public IList<AcademicYear> Years { get; }

        public TimetableSettings Timetable { get; }

        public IList<Exam> Exams { get; }

        public AgendaSource(IList<Class> classes, IList<AcademicYear> years, TimetableSettings timetable, IList<Exam> exams)
        {
            Classes = classes;
            Years = years;
            Timetable = timetable;
            Exams = exams;
        }
    }
}

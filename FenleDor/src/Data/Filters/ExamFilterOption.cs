/*
 * Exam filter choices; ExamFilter.FilterCurrentPredicate keeps exams that have not ended.
 */
namespace FenleDor.Data.Filters
{
    public enum ExamFilterOption
    {
        Upcoming,
        All
    }
}

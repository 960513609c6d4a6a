
namespace FenleDor.Data.Filters
{
    public static class ExamFilter
    {
        /// <summary>
        /// Exams that have not yet ended.
        /// </summary>
        public static bool FilterCurrentPredicate(Exam exam)
        {
            return exam.Date.AddMinutes(exam.Duration) >= DateTimeEx.Now;
        }
    }
}

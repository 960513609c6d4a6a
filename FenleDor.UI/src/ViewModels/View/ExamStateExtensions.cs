using FenleDor.Data;

namespace FenleDor.UI.ViewModels.View
{
    public static class ExamStateExtensions
    {
        extension(Exam exam)
        {
            /// <summary>
            /// Counted in calendar days from today, so an exam tomorrow is one day away.
            /// </summary>
            public ExamState State
            {
                get
                {
                    var days = (exam.Date.Date - DateTimeEx.Today).TotalDays;

                    return days <= 3 ? ExamState.Alert : days <= 7 ? ExamState.Warning : ExamState.Okay;
                }
            }
        }
    }
}

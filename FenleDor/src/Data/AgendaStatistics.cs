/*
 * Holds six labelled integer statistics for an agenda, two each for today, tasks and exams, as
 * bindable properties. Every setter first compares the incoming value with its backing field and
 * returns early on a match, and only otherwise passes the field to the base class's SetProperty.
 * Label texts come from field initializers. The static Default property builds a fresh instance
 * and runs SetPlaceholderValues, which writes the same six label texts again. Nothing here assigns
 * the values, so they stay at zero until a caller sets them.
 */
using System;
using FenleDor.ObjectModel;

namespace FenleDor.Data
{
    /// <summary>
    /// Contains statistics for the agenda as a whole and for each sub-agenda
    /// (today, tasks and exams).
    /// </summary>
    [Obsolete("Replaced with FenleDor.Data.Statistics.UpcomingStatistics.")]
    public class AgendaStatistics : BindableBase
    {
        /// <summary>
        /// The six Value properties share one pattern. Their int fields start at 0, so a new
        /// instance reports 0 for every statistic until a caller sets it.
        /// </summary>
        public int TodayStatistic1Value
        {
            get { return _todayStatistic1Value; }
            set
            {
                // Equal ints return early, so assigning the current value, for example 0 to a
                // fresh instance, never reaches SetProperty.
                if (_todayStatistic1Value == value) return;
                SetProperty(ref _todayStatistic1Value, value);
            }
        }
        private int _todayStatistic1Value;

        public string TodayStatistic1Label
        {
            get { return _todayStatistic1Label; }
            set
            {
                // The ordinal comparison is case-sensitive, so "Tasks due today" differs from
                // "TASKS DUE TODAY" and is stored. String.Equals treats two nulls as equal, so
                // assigning null over null is skipped.
                if (String.Equals(_todayStatistic1Label, value, StringComparison.Ordinal)) return;
                SetProperty(ref _todayStatistic1Label, value);
            }
        }
        /// <summary>
        /// Each label field starts with the same text that SetPlaceholderValues assigns, so the two
        /// places must be edited together to stay in step.
        /// </summary>
        private string _todayStatistic1Label = "CLASSES REMAINING TODAY";

        public int TodayStatistic2Value
        {
            get { return _todayStatistic2Value; }
            set
            {
                if (_todayStatistic2Value == value) return;
                SetProperty(ref _todayStatistic2Value, value);
            }
        }
        private int _todayStatistic2Value;

        public string TodayStatistic2Label
        {
            get { return _todayStatistic2Label; }
            set
            {
                if (String.Equals(_todayStatistic2Label, value, StringComparison.Ordinal)) return;
                SetProperty(ref _todayStatistic2Label, value);
            }
        }
        private string _todayStatistic2Label = "MINUTES UNTIL NEXT CLASS";

        public int TasksStatistic1Value
        {
            get { return _tasksStatistic1Value; }
            set
            {
                if (_tasksStatistic1Value == value) return;
                SetProperty(ref _tasksStatistic1Value, value);
            }
        }
        private int _tasksStatistic1Value;

        public string TasksStatistic1Label
        {
            get { return _tasksStatistic1Label; }
            set
            {
                if (String.Equals(_tasksStatistic1Label, value, StringComparison.Ordinal)) return;
                SetProperty(ref _tasksStatistic1Label, value);
            }
        }
        private string _tasksStatistic1Label = "TASKS DUE TODAY";

        public int TasksStatistic2Value
        {
            get { return _tasksStatistic2Value; }
            set
            {
                if (_tasksStatistic2Value == value) return;
                SetProperty(ref _tasksStatistic2Value, value);
            }
        }
        private int _tasksStatistic2Value;

        public string TasksStatistic2Label
        {
            get { return _tasksStatistic2Label; }
            set
            {
                if (String.Equals(_tasksStatistic2Label, value, StringComparison.Ordinal)) return;
                SetProperty(ref _tasksStatistic2Label, value);
            }
        }
        private string _tasksStatistic2Label = "TASKS DUE IN THE NEXT 3 DAYS";

        public int ExamsStatistic1Value
        {
            get { return _examsStatistic1Value; }
            set
            {
                if (_examsStatistic1Value == value) return;
                SetProperty(ref _examsStatistic1Value, value);
            }
        }
        private int _examsStatistic1Value;

        public string ExamsStatistic1Label
        {
            get { return _examsStatistic1Label; }
            set
            {
                if (String.Equals(_examsStatistic1Label, value, StringComparison.Ordinal)) return;
                SetProperty(ref _examsStatistic1Label, value);
            }
        }
        private string _examsStatistic1Label = "EXAMS IN THE NEXT 14 DAYS";

        public int ExamsStatistic2Value
        {
            get { return _examsStatistic2Value; }
            set
            {
                if (_examsStatistic2Value == value) return;
                SetProperty(ref _examsStatistic2Value, value);
            }
        }
        private int _examsStatistic2Value;

        public string ExamsStatistic2Label
        {
            get { return _examsStatistic2Label; }
            set
            {
                if (String.Equals(_examsStatistic2Label, value, StringComparison.Ordinal)) return;
                SetProperty(ref _examsStatistic2Label, value);
            }
        }
        private string _examsStatistic2Label = "INCOMPLETE REVISION TASKS";

        public AgendaStatistics() { }

        /// <summary>
        /// Resets only the six labels, never the values. On an instance whose labels were never
        /// changed, every assignment matches its field and returns early, so no SetProperty call
        /// happens. If one label was changed, only that label is written back.
        /// </summary>
        public void SetPlaceholderValues()
        {
            this.TodayStatistic1Label = "CLASSES REMAINING TODAY";
            this.TodayStatistic2Label = "MINUTES UNTIL NEXT CLASS";
            this.TasksStatistic1Label = "TASKS DUE TODAY";
            this.TasksStatistic2Label = "TASKS DUE IN THE NEXT 3 DAYS";
            this.ExamsStatistic1Label = "EXAMS IN THE NEXT 14 DAYS";
            this.ExamsStatistic2Label = "INCOMPLETE REVISION TASKS";
        }

        public static AgendaStatistics Default
        {
            get
            {
                // A new instance is built on every read of Default. A caller that changes the
                // returned object therefore does not affect later reads.
                var stats = new AgendaStatistics();
                stats.SetPlaceholderValues();
                return stats;
            }
        }
    }
}

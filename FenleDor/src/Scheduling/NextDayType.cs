namespace FenleDor.Scheduling
{
    /// <summary>
    ///     Why the next scheduled day is the one it is, as the dashboard titles it.
    /// </summary>
    public enum NextDayType
    {
        /// <summary>
        ///     No term or year tells what lies between today and the day.
        /// </summary>
        None,

        /// <summary>
        ///     Tomorrow.
        /// </summary>
        NextDay,

        /// <summary>
        ///     Only days off (no school days) lie between.
        /// </summary>
        AfterWeekend,

        /// <summary>
        ///     A holiday lies between.
        /// </summary>
        NextDayBack,

        /// <summary>
        ///     Set by <see cref="NextDay"/>'s holiday constructor.
        /// </summary>
        DayAfterHoliday,

        /// <summary>
        ///     The day is in another term of the same year.
        /// </summary>
        NextTerm,

        /// <summary>
        ///     The day is in another academic year.
        /// </summary>
        NextAcademicYear,

        /// <summary>
        ///     School days without entries lie between, in the same term or year.
        /// </summary>
        FurtherInTerm
    }
}

namespace FenleDor.UI
{
    /// <summary>
    /// Texts shared by several screens.
    /// </summary>
    public static class R
    {
        /// <summary>
        /// The help shown when picking the year or term whose schedule is shown.
        /// </summary>
        public static string GetScheduleViewFilterHelp(bool allowNone, bool canAddYears)
        {
            var help = "The schedule shows the classes and holidays of the selected year or term.";

            if (allowNone)
            {
                help += " Choose none to see the classes that belong to no year or term.";
            }

            if (canAddYears)
            {
                help += " You can also add a new year.";
            }

            return help;
        }
    }
}

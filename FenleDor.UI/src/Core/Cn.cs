namespace FenleDor.UI.Core
{
    /// <summary>
    /// Property names raised by name where the raising property is an override or lives in a base
    /// class; each constant is the property's own name.
    /// </summary>
    public static class Cn
    {
        public const string AppVersion = nameof(AppVersion);
        public const string CompletedRelativeText = nameof(CompletedRelativeText);
        public const string DueRelativeText = nameof(DueRelativeText);
        public const string DueText = nameof(DueText);
        public const string ExamsHideWhenEmptyCaption = nameof(ExamsHideWhenEmptyCaption);
        public const string ExamsHideWhenNone = nameof(ExamsHideWhenNone);
        public const string ExamsTimescale = nameof(ExamsTimescale);
        public const string ShowDueRelativeText = nameof(ShowDueRelativeText);
        public const string ShowExams = nameof(ShowExams);
        public const string State = nameof(State);
        public const string StateColor = nameof(StateColor);
        public const string SubTitle = nameof(SubTitle);
        public const string TasksTimescale = nameof(TasksTimescale);
        public const string Title = nameof(Title);
        public const string UserName = nameof(UserName);
    }
}

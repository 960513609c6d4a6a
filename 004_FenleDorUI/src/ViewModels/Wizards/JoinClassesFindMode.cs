namespace FenleDor.UI.ViewModels.Wizards
{
    /// <summary>
    /// How Join Classes looks up the school's classes: all of them, by teacher or by subject.
    /// </summary>
    public enum JoinClassesFindMode
    {
        School,
        Teacher,
        Subject
    }
}

namespace FenleDor.UI.ViewModels.Wizards
{
    /// <summary>
    /// How Join Classes looks up the school's classes: by subject (the screen's "School" button)
    /// or by teacher.
    /// </summary>
    public enum JoinClassesFindMode
    {
        School,
        Teacher,
        Subject = School
    }
}

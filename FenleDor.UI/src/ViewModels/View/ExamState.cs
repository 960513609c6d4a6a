namespace FenleDor.UI.ViewModels.View
{
    /// <summary>
    /// How near an exam is: Alert within 3 days, Warning within 7 days, else Okay.
    /// </summary>
    public enum ExamState
    {
        Okay,
        Warning,
        Alert
    }
}

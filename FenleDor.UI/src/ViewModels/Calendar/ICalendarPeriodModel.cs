namespace FenleDor.UI.ViewModels.Calendar
{
    /// <summary>
    /// A page of a calendar (a week or a month) that loads its entries when needed.
    /// </summary>
    public interface ICalendarPeriodModel
    {
        bool IsPopulated { get; }

        void EnsurePopulated();

        void SetNeedsPopulating();
    }
}

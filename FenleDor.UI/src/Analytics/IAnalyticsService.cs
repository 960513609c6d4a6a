/*
 * Records an analytics event: category, action and an optional label.
 */
namespace FenleDor.UI.Analytics
{
    public interface IAnalyticsService
    {
        void TrackEvent(string category, string action, string label = null);
    }
}

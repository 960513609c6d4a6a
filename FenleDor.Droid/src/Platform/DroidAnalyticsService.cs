/*
 * Sends each analytics event to the injected logger at information level instead of to a remote
 * service.
 */
using Microsoft.Extensions.Logging;
using FenleDor.UI.Analytics;

namespace FenleDor.Droid.Platform
{
    /// <summary>
    /// Records the app's analytics events in the log.
    /// </summary>
    public class DroidAnalyticsService : IAnalyticsService
    {
        private readonly ILogger<DroidAnalyticsService> _logger;

        public DroidAnalyticsService(ILogger<DroidAnalyticsService> logger)
        {
            _logger = logger;
        }

        public void TrackEvent(string category, string action, string label = null)
        {
            // The named placeholders bind in order; a missing label is logged as null.
            _logger.LogInformation("Analytics event {Category} / {Action} / {Label}", category, action, label);
        }
    }
}

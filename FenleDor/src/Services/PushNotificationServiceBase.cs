using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using MvvmCross;
using FenleDor.Sync;

namespace FenleDor.Services
{
    /// <summary>
    /// The platform-neutral part of push: a data message tells the app that its data changed on
    /// the server, so it syncs.
    /// </summary>
    public abstract class PushNotificationServiceBase
    {
        private readonly ILogger<PushNotificationServiceBase> _logger;

        protected PushNotificationServiceBase(ILogger<PushNotificationServiceBase> logger)
        {
            _logger = logger;
        }

        public void HandleRawNotification(IDictionary<string, string> data)
        {
            _logger.LogInformation("Data message received, syncing");

            Mvx.IoCProvider.Resolve<ISyncService>().TrySync(SyncTriggerKind.Silent);
        }
    }
}

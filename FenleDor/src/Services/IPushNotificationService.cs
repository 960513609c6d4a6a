using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenleDor.Services
{
    public interface IPushNotificationService
    {
        /// <summary>
        /// Gets a push token from the platform and registers it with the API.
        /// </summary>
        Task EnsureNotificationChannelAsync();

        Task RegisterTokenAsync(string token);

        Task CloseNotificationChannelAsync();

        void HandleRawNotification(IDictionary<string, string> data);
    }
}

using System;
using FenleDor.Data;
using FenleDor.Net;
using FenleDor.Sync;
using FenleDor.Versioning;
using Newtonsoft.Json.Linq;

namespace FenleDor.Services
{
    /// <summary>
    /// The API names the lowest app version it still serves and the date by which older versions
    /// must update. After each completed sync the answer is fetched and kept in the settings, so
    /// the start can check it offline; a failed fetch keeps the last answer.
    /// </summary>
    public class ForceUpdateService : IForceUpdateService
    {
        private const string AppVersionSettingKey = "FORCE_UPDATE_APP_VERSION";

        private readonly IUpgradeService _upgradeService;
        private readonly IStorageProvider _storageProvider;
        private readonly IHttpApiClient _httpApiClient;

        public ForceUpdateService(IUpgradeService upgradeService, IStorageProvider storageProvider, IHttpApiClient httpApiClient, ISyncService syncService)
        {
            _upgradeService = upgradeService;
            _storageProvider = storageProvider;
            _httpApiClient = httpApiClient;

            syncService.Completed += (s, e) => FetchAppVersionAsync();
        }

        /// <summary>
        /// 0 or less once the deadline has come; int.MaxValue while this version is not older than
        /// the API's lowest, or before the API has answered.
        /// </summary>
        public int RemainingDaysForForceUpdate
        {
            get
            {
                var appVersion = _storageProvider.GetSetting<JObject>(AppVersionSettingKey);

                if (appVersion == null || _upgradeService.CurrentAppVersion >= new Version(appVersion.Value<string>("minimum_version"))) return int.MaxValue;

                return (appVersion.Value<DateTime>("deadline").Date - DateTimeEx.Today).Days;
            }
        }

        private async System.Threading.Tasks.Task FetchAppVersionAsync()
        {
            var appVersion = await _httpApiClient.GetAsync<JObject>("app/version").ConfigureAwait(false);

            _storageProvider.AddOrUpdateSetting(AppVersionSettingKey, appVersion);
        }
    }
}

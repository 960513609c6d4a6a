/*
 * Backs the screen that warns the user a forced update is coming. It exposes the days left from
 * the force-update service, both as a raw count and converted to the largest whole unit. Each time
 * the view appears, it records in settings that the warning was shown.
 */
using FenleDor.Data;
using FenleDor.Services;
using FenleDor.UI.Models;
using FenleDor.UI.ViewModels.Base;

namespace FenleDor.UI.ViewModels
{
    public class UpdateWarningViewModel : BaseViewModel
    {
        private readonly IStorageProvider _storageProvider;
        private readonly IForceUpdateService _forceUpdateService;

        public UpdateWarningViewModel(IStorageProvider storageProvider, IForceUpdateService forceUpdateService)
        {
            _storageProvider = storageProvider;
            _forceUpdateService = forceUpdateService;
        }

        public int RemainingDaysInForceUpdate
        {
            get { return _forceUpdateService.RemainingDaysForForceUpdate; }
        }

        public RemainingDuration RemainingDurationInForceUpdate
        {
            get { return ConvertRemainingDaysOfForceUpdateToDuration(); }
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // The flag is written every time the view appears, not only the first time.
            _storageProvider.AddOrUpdateSetting("IS_APP_UPDATE_WARNING_DISPLAYED", true);
        }

        private RemainingDuration ConvertRemainingDaysOfForceUpdateToDuration()
        {
            var remainingDays = _forceUpdateService.RemainingDaysForForceUpdate;
            // Integer division picks the largest whole unit: 45 days gives 1 month, 20 days gives
            // 2 weeks, and 5 days stays 5 days.
            var months = remainingDays / 30;

            if (months > 0)
            {
                return new RemainingDuration(months, DurationType.Month);
            }

            var weeks = remainingDays / 7;

            if (weeks > 0)
            {
                return new RemainingDuration(weeks, DurationType.Week);
            }

            return new RemainingDuration(remainingDays, DurationType.Day);
        }
    }
}

/*
 * Keeps app-wide UI state. Whether the no-schedules prompt was ignored is saved through the
 * storage provider and cached in memory. The current schedule id is held only in memory for the
 * life of the process.
 */
using System;
using System.Collections.Generic;
using FenleDor.Data;

namespace FenleDor.UI
{
    public partial class AppState : IAppState
    {
        const string SchedulesPromptKey = "CALVEZA_STATE_SCHEDULES_PROMPT_IGNORED";

        private readonly IStorageProvider _storageProvider;
        
        private bool? _noSchedulesPromptIgnored;

        /// <summary>
        /// Static, so every AppState instance sees the same value, and the value is lost when the
        /// process ends.
        /// </summary>
        private static Guid? _currentScheduleGuid;

        public AppState(IStorageProvider storageProvider)
        {
            _storageProvider = storageProvider;
        }

        public bool NoSchedulesPromptIgnored
        {
            get
            {
                // The first read loads the stored setting, and a missing setting counts as false.
                // Later reads use the cached value without touching storage.
                if (!_noSchedulesPromptIgnored.HasValue)
                {
                    _noSchedulesPromptIgnored = _storageProvider.GetSetting<bool?>(SchedulesPromptKey).GetValueOrDefault();
                }
                return _noSchedulesPromptIgnored.Value;
            }
            set
            {
                // Storage is written before the cache, so the cache only changes after the save
                // call returns.
                _storageProvider.AddOrUpdateSetting(SchedulesPromptKey, value);
                _noSchedulesPromptIgnored = value;
            }
        }

        public Guid? CurrentScheduleGuid
        {
            get { return _currentScheduleGuid; }
            set { _currentScheduleGuid = value; }
        }
    }
}

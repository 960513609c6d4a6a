/*
 * SyncAsync needs a stored access token, takes a one-slot gate, and runs ExchangeAsync between
 * Starting and Idle status changes. ExchangeAsync reads pending rows from each entry of Tables
 * into one body, posts it, then stores each table's answer in the same order. It notes the Guids
 * it sent so that their echoes are not reported as modified. Settings are replaced only if not
 * edited during the request, and the timestamp is saved last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Plugin.Messenger;
using FenleDor.Data;
using FenleDor.Data.Settings;
using FenleDor.Data.Store;
using FenleDor.Messaging;
using FenleDor.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Sync
{
    /// <summary>
    /// Exchanges changes with the API in one request: sends every row marked NeedsSyncing (and
    /// the user's and the timetable's settings when changed) with the timestamp of the last sync,
    /// stores what the API answers as changed since then, and keeps the new timestamp. Status,
    /// completion and errors are raised as events and published as ProxyEventMessage. Nothing
    /// happens while signed out.
    /// </summary>
    public class SyncService : ISyncService
    {
        /// <summary>
        /// Holds the API's timestamp from the last completed sync; when absent, the body carries a
        /// null timestamp.
        /// </summary>
        public const string TimestampSettingKey = "SYNC_TIMESTAMP";

        private static readonly JsonSerializer Serializer = JsonSerializer.Create(HttpApiClient.SerializerSettings);

        private readonly IHttpApiClient _httpApiClient;
        private readonly IDataStore _dataStore;
        private readonly ISingletonDataStore _singletonDataStore;
        private readonly IUserStore _userStore;
        private readonly IStorageProvider _storageProvider;
        private readonly IMvxMessenger _messenger;
        /// <summary>
        /// Initial and maximum count are both 1, so a second SyncAsync waits at WaitAsync instead
        /// of being dropped.
        /// </summary>
        private readonly SemaphoreSlim _gate = new SemaphoreSlim(1, 1);

        public SyncService(IHttpApiClient httpApiClient, IDataStore dataStore, ISingletonDataStore singletonDataStore, IUserStore userStore, IStorageProvider storageProvider, IMvxMessenger messenger)
        {
            _httpApiClient = httpApiClient;
            _dataStore = dataStore;
            _singletonDataStore = singletonDataStore;
            _userStore = userStore;
            _storageProvider = storageProvider;
            _messenger = messenger;
        }

        public SyncStatus Status { get; private set; }

        public event EventHandler<SyncStatusChangedEventArgs> StatusChanged;
        public event EventHandler<SyncCompletedEventArgs> Completed;
        public event EventHandler<SyncErrorEventArgs> Error;

        /// <summary>
        /// Reading t.Exception in the continuation marks a fault as observed; the caller does not
        /// wait.
        /// </summary>
        public void TrySync(SyncTriggerKind triggerKind = SyncTriggerKind.Data)
        {
            // Failures reach listeners through the Error event.
            SyncAsync(triggerKind).ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
        }

        public async Task SyncAsync(SyncTriggerKind triggerKind = SyncTriggerKind.Data)
        {
            // Without a token it returns at once, with no status change, no events, and the gate
            // untouched.
            if (_storageProvider.GetSetting<string>(HttpApiClient.AccessTokenSettingKey) == null) return;

            // One sync at a time; a request made during one runs after it.
            await _gate.WaitAsync().ConfigureAwait(false);

            try
            {
                SetStatus(SyncStatus.Starting, triggerKind);
                var args = await ExchangeAsync(triggerKind).ConfigureAwait(false);

                // Raised while the gate is still held, so a sync started from a handler waits
                // until this one releases it.
                Raise(Completed, args);
            }
            catch (Exception e)
            {
                // Error listeners are told first, then the exception goes on to SyncAsync's
                // caller.
                Raise(Error, new SyncErrorEventArgs(e));
                throw;
            }
            finally
            {
                // Idle is set on success and failure alike, before the gate is released.
                SetStatus(SyncStatus.Idle, triggerKind);
                _gate.Release();
            }
        }

        public void Reset()
        {
            _storageProvider.RemoveSetting(TimestampSettingKey);
        }

        private async Task<SyncCompletedEventArgs> ExchangeAsync(SyncTriggerKind triggerKind)
        {
            // Tables builds a new array on each read, so it is read once and the same array drives
            // both loops.
            var tables = Tables;
            var pushed = new JObject();
            // Covers rows sent from every table; StoreAsync uses it to keep this device's own rows
            // out of the modified lists.
            var pushedGuids = new HashSet<Guid>();

            foreach (var table in tables)
            {
                var rows = (await table.GetPendingAsync().ConfigureAwait(false)).ToList();

                pushed[table.Name] = JArray.FromObject(rows, Serializer);
                pushedGuids.UnionWith(rows.Select(x => x.Guid));
            }

            var user = _userStore.GetCurrentUser();
            var body = new JObject { ["timestamp"] = _storageProvider.GetSetting<string>(TimestampSettingKey), ["tables"] = pushed };
            // Taken before the request; a different UpdatedAt afterwards means the settings were
            // edited meanwhile.
            var sentSettingsAt = user?.Settings?.UpdatedAt;

            // == true treats a missing user or missing settings as unchanged.
            if (user?.Settings?.NeedsSyncing == true)
            {
                body["user_settings"] = JObject.FromObject(user.Settings, Serializer);
            }

            var timetableSettings = await _singletonDataStore.GetSingleton<TimetableSettings>().ConfigureAwait(false);
            var sentTimetableAt = timetableSettings?.UpdatedAt;

            if (timetableSettings?.NeedsSyncing == true)
            {
                body["timetable_settings"] = JObject.FromObject(timetableSettings, Serializer);
            }

            SetStatus(SyncStatus.InProgress, triggerKind);

            var response = await _httpApiClient.PostJsonAsync<JObject>("sync", body.ToString(Formatting.None)).ConfigureAwait(false);
            // True when settings were sent, even if the answer holds no user.
            var args = new SyncCompletedEventArgs { UserSettingsModified = body["user_settings"] != null };

            foreach (var table in tables)
            {
                // A table missing from the answer is stored as an empty array, so its type still
                // gets an empty modified list.
                await table.StoreAsync(response["tables"]?[table.Name] as JArray ?? new JArray(), pushedGuids, args).ConfigureAwait(false);
            }

            if (response["user"] is JObject userJson)
            {
                args.User = userJson.ToObject<User>(Serializer);
                args.User.Settings.NeedsSyncing = false;

                // Settings changed on this device while the request ran stay, to go with the next
                // sync.
                var localSettings = _userStore.GetCurrentUser()?.Settings;
                if (localSettings != null && !Nullable.Equals(localSettings.UpdatedAt, sentSettingsAt)) args.User.Settings = localSettings;
                // Any user in the answer counts as a settings change.
                args.UserSettingsModified = true;

                await _userStore.PersistUserAsync(args.User).ConfigureAwait(false);
                User.Current = args.User;
            }

            // As the user's settings: those changed on this device while the request ran stay.
            if (response["timetable_settings"] is JObject timetableJson
                && Nullable.Equals((await _singletonDataStore.GetSingleton<TimetableSettings>().ConfigureAwait(false))?.UpdatedAt, sentTimetableAt))
            {
                // Skipped when the stored timetable's UpdatedAt no longer matches the one sent.
                await _singletonDataStore.SetSingleton(timetableJson.ToObject<TimetableSettings>(Serializer)).ConfigureAwait(false);
            }

            // Saved only after everything is stored; an earlier exception keeps the old timestamp,
            // so the same changes are fetched again.
            _storageProvider.AddOrUpdateSetting(TimestampSettingKey, response.Value<string>("timestamp"));

            return args;
        }

        /// <summary>
        /// In the order they are stored, so rows come after those they refer to.
        /// </summary>
        private (string Name, Func<Task<IEnumerable<BaseEntity>>> GetPendingAsync, Func<JArray, ISet<Guid>, SyncCompletedEventArgs, Task> StoreAsync)[] Tables => new[]
        {
            Table<AcademicYear>("academic_years"),
            Table<AcademicTerm>("academic_terms"),
            Table<Holiday>("holidays"),
            Table<Subject>("subjects"),
            Table<Class>("classes"),
            Table<Exam>("exams"),
            Table<FenleDor.Data.Task>("tasks")
        };

        /// <summary>
        /// Pairs the API table name with a closure reading rows marked NeedsSyncing and one storing
        /// the answer under typeof(T).
        /// </summary>
        private (string, Func<Task<IEnumerable<BaseEntity>>>, Func<JArray, ISet<Guid>, SyncCompletedEventArgs, Task>) Table<T>(string name)
            where T : BaseEntity, new()
        {
            return (
                name,
                async () => (await _dataStore.GetAsync<T>(x => x.NeedsSyncing).ConfigureAwait(false)).Cast<BaseEntity>(),
                async (rows, pushedGuids, args) => args.SetModified(await StoreAsync<T>(rows, pushedGuids).ConfigureAwait(false)));
        }

        /// <summary>
        /// Stores the API's rows as synced; those this device did not just send are returned as
        /// modified, read back as the app reads them (a class with its subject).
        /// </summary>
        private async Task<List<T>> StoreAsync<T>(JArray rows, ISet<Guid> pushedGuids)
            where T : BaseEntity, new()
        {
            var modified = new List<T>();

            foreach (var item in rows.ToObject<List<T>>(Serializer))
            {
                // Every returned row, this device's own included, is stored as synced, clearing
                // the mark set before the push.
                item.NeedsSyncing = false;

                // The store is looked up by Guid: a new row is added, while a known one is
                // updated.
                if (await _dataStore.GetAsync<T>(item.Guid).ConfigureAwait(false) == null)
                {
                    await _dataStore.AddAsync(item).ConfigureAwait(false);
                }
                else
                {
                    await _dataStore.UpdateAsync(item).ConfigureAwait(false);
                }

                // Echoes of rows this device pushed are skipped; only rows changed elsewhere are
                // reported.
                if (!pushedGuids.Contains(item.Guid)) modified.Add(await _dataStore.GetAsync<T>(item.Guid).ConfigureAwait(false));
            }

            return modified;
        }

        private void SetStatus(SyncStatus status, SyncTriggerKind triggerKind)
        {
            Status = status;
            // Status is set before listeners run, so a handler reading Status sees the new value.
            Raise(StatusChanged, new SyncStatusChangedEventArgs(status, triggerKind));
        }

        private void Raise<TArgs>(EventHandler<TArgs> handler, TArgs args)
        {
            // After ConfigureAwait(false), handlers may run on a pool thread rather than the
            // caller's.
            handler?.Invoke(this, args);
            _messenger?.Publish(new ProxyEventMessage<TArgs>(this, args));
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using FenleDor.Data;
using FenleDor.Data.Store;
using FenleDor.Sync;
using MvvmCross;
using Newtonsoft.Json;
using Xunit;

// Tests share Mvx.IoCProvider and static state such as User.Current, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenleDor.Tests.TestSupport
{
    /// <summary>
    /// Files and settings of one device in a new temporary folder, with the app's SQLite database
    /// in it. Registers itself as IStorageProvider, its DataStore as IDataStore and
    /// ISingletonDataStore, and a signed-out SyncService (so the sync each saved change asks for
    /// does nothing) with Mvx.IoCProvider. Dispose waits until the app's background work is quiet,
    /// then deletes the folder.
    /// </summary>
    public sealed class TempStorage : IStorageProvider, IDisposable
    {
        private readonly Dictionary<string, string> _settings = new Dictionary<string, string>();

        public TempStorage()
        {
            Folder = Path.Combine(Path.GetTempPath(), "fenledor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            DataStore = new DataStore(Folder);

            Mvx.IoCProvider.RegisterSingleton<IStorageProvider>(this);
            Mvx.IoCProvider.RegisterSingleton<IDataStore>(DataStore);
            Mvx.IoCProvider.RegisterSingleton<ISingletonDataStore>(DataStore);
            Mvx.IoCProvider.RegisterSingleton<ISyncService>(new SyncService(null, DataStore, DataStore, new UserStore(this), this, null));
        }

        public string Folder { get; }

        public DataStore DataStore { get; }

        private string PathOf(string fileName) => Path.Combine(Folder, fileName);

        public Task<string> LoadFileContentsAsync(string filePath)
        {
            return System.Threading.Tasks.Task.FromResult(File.Exists(PathOf(filePath)) ? File.ReadAllText(PathOf(filePath)) : null);
        }

        public Task<Stream> FileOpenReadAsync(string filePath) => System.Threading.Tasks.Task.FromResult(FileOpenRead(filePath));

        public Stream FileOpenRead(string filePath) => File.Exists(PathOf(filePath)) ? File.OpenRead(PathOf(filePath)) : null;

        public System.Threading.Tasks.Task WriteFileContentsAsync(string filePath, string contents)
        {
            File.WriteAllText(PathOf(filePath), contents);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public System.Threading.Tasks.Task RemoveFilesAsync()
        {
            foreach (var file in Directory.GetFiles(Folder, "*.json")) File.Delete(file);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public DateTimeOffset GetLastModified(string path) => File.GetLastWriteTime(PathOf(path));

        public T GetSetting<T>(string settingName)
        {
            return _settings.TryGetValue(settingName, out var json) ? JsonConvert.DeserializeObject<T>(json) : default;
        }

        public void AddOrUpdateSetting<T>(string settingName, T settingValue) => _settings[settingName] = JsonConvert.SerializeObject(settingValue);

        public void RemoveSetting(string settingName) => _settings.Remove(settingName);

        public void Dispose()
        {
            // The database connection stays open for work still running: closing it under a
            // running statement ends the process.
            BackgroundWork.WaitUntilQuiet();
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
                // Work an earlier test left running wrote after the wait; the temporary folder stays.
            }
        }
    }
}

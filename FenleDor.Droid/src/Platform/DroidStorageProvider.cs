/*
 * Stores app data as files under the personal folder, and settings as JSON strings in
 * multi-process shared preferences. Reads and writes through the async file methods are serialized
 * per full path, using locks held in a static dictionary that all instances share. Settings are
 * written with Json.NET and read back by type: strings are unquoted, IDeserializeJson types
 * populate themselves, and other types are deserialized.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using FenleDor.Data;
using FenleDor.Data.Json;
using Task = System.Threading.Tasks.Task;
using Newtonsoft.Json;

using FenleDor.Data.Serialization;
using System.Collections.Concurrent;
using System.Linq;

namespace FenleDor.Droid.Platform
{
    public class DroidStorageProvider : IStorageProvider
    {
        /// <summary>
        /// Keyed by full path, so every call naming the same file maps to one lock object; entries
        /// are never removed.
        /// </summary>
        private static readonly ConcurrentDictionary<string, object> _fileLocks = new ConcurrentDictionary<string, object>();

        private const string IsolatedStorageSettings = "IsolatedStorageSettings";

        /// <summary>
        /// The folder path is resolved on first use.
        /// </summary>
        private Lazy<string> _appDataDirectoryPath = new Lazy<string>(() => Environment.GetFolderPath(Environment.SpecialFolder.Personal));

        private string AppDataDirectoryPath => _appDataDirectoryPath.Value;

        private string GetFullFilePath(string filePath)
        {
            // Rejects null or empty names before combining them with the folder path.
            Check.NotNullOrEmpty(ref filePath, nameof(filePath));

            return Path.Combine(this.AppDataDirectoryPath, filePath);
        }

        private object GetFileLock(string fileName)
        {
            // A new object is made on every call, but only the first stored one is returned, so
            // all callers for a path lock the same object.
            return _fileLocks.GetOrAdd(fileName, new object());
        }

        public Task<string> LoadFileContentsAsync(string filePath)
        {
            // Yields null when the file does not exist.
            return Task.Run(() =>
            {
                var fileFullName = this.GetFullFilePath(filePath);

                lock (this.GetFileLock(fileFullName))
                {
                    var fileInfo = new FileInfo(fileFullName);

                    if (fileInfo.Exists)
                    {
                        return File.ReadAllText(fileFullName);
                    }
                }

                return null;
            });
        }

        public Task<Stream> FileOpenReadAsync(string filePath)
        {
            // The file is opened synchronously on the calling thread, and the returned task is
            // already completed.
            return Task.FromResult(this.FileOpenRead(filePath));
        }

        public Stream FileOpenRead(string filePath)
        {
            var fileFullName = this.GetFullFilePath(filePath);

            if (File.Exists(fileFullName))
            {
                return File.OpenRead(fileFullName);
            }

            return null;
        }

        public Task WriteFileContentsAsync(string filePath, string contents)
        {
            return Task.Run(() =>
            {
                var fileFullName = this.GetFullFilePath(filePath);

                lock (this.GetFileLock(fileFullName))
                    File.WriteAllText(fileFullName, contents);
            });
        }

        public Task RemoveFilesAsync()
        {
            return Task.Run(() =>
            {

                var appData = new DirectoryInfo(this.AppDataDirectoryPath);

                // Only .json files directly in the folder are deleted, each under the same lock
                // that writers take.
                var files = appData.GetFiles("*.json").ToList();

                foreach (var fileInfo in files)
                {
                    lock (this.GetFileLock(fileInfo.FullName))
                        fileInfo.Delete();
                }
            });
        }

        public DateTimeOffset GetLastModified(string path)
        {
            // The local last-write time is converted to a DateTimeOffset carrying the device's
            // offset.
            return new FileInfo(Path.Combine(this.AppDataDirectoryPath, path)).LastWriteTime;
        }

        public T GetSetting<T>(string settingName)
        {
            var preferences = Application.Context.GetSharedPreferences(IsolatedStorageSettings, FileCreationMode.MultiProcess);

            // A missing key or a stored null returns default(T).
            if (preferences.Contains(settingName))
            {
                var serializedSetting = preferences.GetString(settingName, null);

                if (serializedSetting != null)
                {
                    var value = default(T);
                    var valueType = typeof(T);

                    if (valueType == typeof(string))
                    {
                        // Values are stored as JSON, so a string saved as abc reads back with
                        // surrounding quotes, which Trim removes.
                        value = (T)(object)serializedSetting?.Trim('"');
                    }
                    else if (!string.IsNullOrWhiteSpace(serializedSetting))
                    {
                        // For non-string types a blank stored string leaves the default. Types
                        // implementing IDeserializeJson need a public parameterless constructor
                        // and fill themselves from the raw JSON.
                        if (typeof(IDeserializeJson).IsAssignableFrom(valueType))
                        {
                            value = (T)Activator.CreateInstance(valueType);
                            ((IDeserializeJson)value).SetValuesFromJson(serializedSetting);
                        }
                        else
                        {
                            value = JsonConvert.DeserializeObject<T>(serializedSetting);
                        }
                    }

                    return value;
                }
            }

            return default(T);
        }

        public void AddOrUpdateSetting<T>(string settingName, T settingValue)
        {
            var preferences = Application.Context.GetSharedPreferences(IsolatedStorageSettings, FileCreationMode.MultiProcess);
            var editor = preferences.Edit();

            // Every value, strings included, is stored in JSON form, which GetSetting relies on
            // when reading it back.
            editor.PutString(settingName, JsonConvert.SerializeObject(settingValue));
            // Commit writes synchronously before returning.
            editor.Commit();
        }

        public void RemoveSetting(string settingName)
        {
            var preferences = Application.Context.GetSharedPreferences(IsolatedStorageSettings, FileCreationMode.MultiProcess);
            var editor = preferences.Edit();

            editor.Remove(settingName);
            editor.Commit();
        }
    }
}

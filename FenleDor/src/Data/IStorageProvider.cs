using System;
using System.IO;
using System.Threading.Tasks;

namespace FenleDor.Data
{
    /// <summary>
    /// The app's files (by name, in its storage folder) and its key-value settings.
    /// </summary>
    public interface IStorageProvider
    {
        /// <summary>
        /// Null when the file does not exist.
        /// </summary>
        Task<string> LoadFileContentsAsync(string filePath);

        Task<Stream> FileOpenReadAsync(string filePath);

        /// <summary>
        /// Null when the file does not exist.
        /// </summary>
        Stream FileOpenRead(string filePath);

        System.Threading.Tasks.Task WriteFileContentsAsync(string filePath, string contents);

        /// <summary>
        /// Deletes the app's JSON files.
        /// </summary>
        System.Threading.Tasks.Task RemoveFilesAsync();

        DateTimeOffset GetLastModified(string path);

        /// <summary>
        /// default(T) when the setting is missing.
        /// </summary>
        T GetSetting<T>(string settingName);

        void AddOrUpdateSetting<T>(string settingName, T settingValue);

        void RemoveSetting(string settingName);
    }
}

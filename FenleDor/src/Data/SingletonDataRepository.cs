using System;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace FenleDor.Data
{
	/// <summary>
	/// Keeps one object of T in memory, backed by a JSON file named after the type, e.g.
	/// Settings.json.
	/// </summary>
	public class SingletonDataRepository<T> where T : class, new()
    {
        private T _stored;
		private bool _loadedFromFile;
        
        protected string GetJsonFileName()
        {
            return typeof(T).Name + ".json";
        }

		protected virtual Formatting JsonFormatting => Formatting.None;

		#region Instance Caching

		private static SingletonDataRepository<T> Instance { get; set; }

		/// <summary>
		/// The first caller's storage provider is cached for good; later arguments are ignored.
		/// </summary>
		public static SingletonDataRepository<T> GetInstance(IStorageProvider storageProvider)
		{
			var instance = Instance;

			if (instance == null)
			{
				instance = new SingletonDataRepository<T>(storageProvider);

				Instance = instance;
			}

			return instance;
		}

		#endregion

		protected IStorageProvider StorageProvider { get; private set; }

		#region .ctor

		public SingletonDataRepository(IStorageProvider storageProvider)
        {
            if (storageProvider == null)
            {
                throw new ArgumentNullException(nameof(storageProvider));
            }

            this.StorageProvider = storageProvider;
        }

		#endregion

		public async System.Threading.Tasks.Task EnsureInitialized()
		{
			// _loadedFromFile is needed because a missing file leaves _stored null, and without it
			// the file would be read on every call.
			if (_stored == null && !_loadedFromFile)
			{
				await GetStoredAsync();
			}
		}

		public async Task<T> GetStoredAsync()
        {
			// null indicates that it hasn't been loaded at all from the file system.
			if (_stored == null && !_loadedFromFile)
			{
				var fileContents = await StorageProvider.LoadFileContentsAsync(GetJsonFileName());

				if (fileContents != null)
				{
					// When the file is missing, the value stays null and the flag still prevents a
					// reload.
					_stored = JsonConvert.DeserializeObject<T>(fileContents);
				}

				_loadedFromFile = true;
			}

			return _stored;
        }

        public async Task<T> GetStoredOrDefaultAsync(T defaultValue)
        {
            var stored = await GetStoredAsync();

            // Caches the default in memory without writing it to the file.
            return _stored = stored ?? defaultValue;
        }

		/// <summary>
		/// Persists the given instance to the storage file.
		/// </summary>
        /// <remarks>
        /// Please note that this will also replace the stored value in memory.
        /// </remarks>
        /// <returns>The value passed to <see cref="PersistAsync"/>.</returns>
        public async Task<T> PersistAsync(T toPersist)
        {
			// Replace the stored value with a new value if specified.
			_stored = toPersist;

			// The file holds only what was last persisted; values cached from
			// GetStoredOrDefaultAsync are not written.
			var serialized = JsonConvert.SerializeObject(toPersist, this.JsonFormatting);

			await StorageProvider.WriteFileContentsAsync(GetJsonFileName(), serialized);

			return toPersist;
		}

		/// <summary>
		/// Clears any cached data. This is useful if data has been
		/// changed elsewhere and on the next fetch you want the data
		/// to be reloaded from the resource.
		/// </summary>
		public void ClearCachedData()
		{
			// The load flag is reset as well, so the next fetch reads the file again.
			_stored = null;
			_loadedFromFile = false;
		}
    }
}

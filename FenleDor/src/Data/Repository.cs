using MvvmCross;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenleDor.Data.Store;
using FenleDor.Scheduling;
using FenleDor.Sync;
using System.Reflection;
using SQLiteNetExtensionsAsync.Extensions;

namespace FenleDor.Data
{
	/// <summary>
	/// Base repository for soft-deletable user entities. Every write path ends with TrySync, and
	/// rows are never physically removed, so readers must filter on DeletedAt themselves.
	/// </summary>
	public abstract class Repository<T> : IRepository<T>, IDisposable
		where T : BaseUserEntity, new()
	{
		private static Repository<T> _instance;

		private IDataStore _ds;
		private ISingletonDataStore _sds;
		private ISyncService _syncService;
		
		public IDataStore DataStore => _ds ?? (_ds = Mvx.IoCProvider.GetSingleton<IDataStore>());
		public ISingletonDataStore SingletonDataStore => _sds ?? (_sds = Mvx.IoCProvider.GetSingleton<ISingletonDataStore>());

		protected Repository()
		{
			// Allow IStorageProvider to be optional.
		}

		protected Repository(IStorageProvider ignored) : this()
		{
			// Allow api code to call this constructor without breaking.
		}
		
		public ISyncService SyncService => _syncService ?? (_syncService = Mvx.IoCProvider.GetSingleton<ISyncService>());

		public static Repository<T> GetInstance(IStorageProvider storageProvider)
		{
			// One cached instance per closed generic type, so later calls ignore the
			// storageProvider argument entirely.
			if (_instance != null)
			{
				return _instance;
			}

			if (storageProvider == null && !Mvx.IoCProvider.CanResolve<IStorageProvider>())
			{
				throw new ArgumentNullException(nameof(storageProvider), "Storage provider cannot be null when Mvx.IoCProvider.Resolve is inaccessible.");
			}
			
			// Exactly one concrete subclass must exist in T's assembly; SingleOrDefault throws if
			// two subclasses match.
			var type = typeof(T).GetTypeInfo().Assembly
				.DefinedTypes.SingleOrDefault(x => x.IsSubclassOf(typeof(Repository<T>)) && !x.IsAbstract);
			
			if (type == null)
			{
				throw new Exception($"Given type does not have a repository, create a class which inherits from Repository<{typeof(T).FullName}>.");
			}

			// The subclass needs a constructor taking a single IStorageProvider argument, or
			// activation fails.
			return _instance = (Repository<T>)Activator.CreateInstance(type.AsType(), new object[] { storageProvider });
		}

		#region IRepository<T>

        public virtual async Task<T> GetAsync(Guid guid)
        {
            var item = await this.DataStore.GetAsync<T>(guid);

            // Soft-deleted rows are still stored, so they are hidden here rather than by the
            // query.
            if (item != null && item.DeletedAt != null) return null;

            return item;
        }

        public virtual Task<IEnumerable<T>> GetAllNonDeletedAsync()
        {
            return DataStore.GetAsync<T>(x => x.DeletedAt == null);
        }

        public virtual Task<IEnumerable<T>> GetAllNonDeletedAsync(Expression<Func<T, Boolean>> filter)
        {
            // Both predicates are passed to the store together, so the filter only ever sees
            // non-deleted rows.
            var exps = new Expression<Func<T, Boolean>>[] { x => x.DeletedAt == null, filter };

            return DataStore.GetAsync(exps);
        }

        public abstract Task<IEnumerable<T>> GetByQueryTextAsync(String queryText);

        public virtual Task<int> Count()
        {
            return DataStore.CountAsync<T>(x => x.DeletedAt == null);
        }

        public virtual async System.Threading.Tasks.Task AddOrUpdateAsync(T item)
        {
            Check.NotNull(item, nameof(item));

			// Runs before Syncify and before the Guid is assigned, so an item with a conflict
			// never changes state or reaches the store.
			await AssertNoConflictingItems(item);

            item.Syncify();

			// An empty Guid is the only signal that an item is new; update paths rely on it being
			// set.
			if (item.Guid.IsEmpty())
			{
				item.Guid = Guid.NewGuid();
                item.CreatedAt = DateTime.UtcNow;
				item.UserId = User.Current.Id;

				// If OnAdding or the insert throws, the Guid is reset so a retry takes the add
				// path again.
				try
				{
					await OnAdding(item);
					await this.DataStore.AddAsync(item);
				}
				catch
				{
					// Reset Guid so that it isn't marked as update when it should be add.
					item.Guid = Guid.Empty;
					throw;
				}

				await OnAdded(item);
			}
			else
			{
				item.UpdatedAt = DateTime.UtcNow;

				await OnUpdating(item);
				await this.DataStore.UpdateAsync(item);
				await OnUpdated(item);
			}

			this.TrySync();
        }

		protected async System.Threading.Tasks.Task AssertNoConflictingItems(params T[] items)
		{
			// Loads every non-deleted row of T into memory and compares each candidate pairwise,
			// so cost grows with table size times batch size.
			var connection = DataStore.GetConnection();

			var existing = await connection.Table<T>()
						 	.Where(x => x.DeletedAt == null)
						 	.ToListAsync();

			foreach (var item in items)
			{
				// Excluding the same Guid stops an item being updated from conflicting with its
				// own stored copy.
				var conflicts = existing.Where(x => x.Guid != item.Guid && CheckForConflict(x, item)).ToList();

				if (conflicts.Any())
				{
					// Loads related children onto the conflicting rows so the exception carries
					// complete objects.
					await connection.SetChildrenAsync(conflicts);

					throw new ItemConflictException<T>(conflicts);
				}
			}
		}

		public virtual async System.Threading.Tasks.Task AddOrUpdateAsync(IEnumerable<T> items)
		{
			var itemList = items.ToList();
			
			await AssertNoConflictingItems(itemList.ToArray());

			itemList.Apply(x => x.Syncify());

			// Here the new items get a Guid, CreatedAt and UserId but no hooks, unlike the
			// single-item path; the remaining items then go through the block below.
			var toAdd = itemList.Where(x => x.Guid.IsEmpty()).ToList();
			if (toAdd.Any())
			{
				toAdd.Apply(x => { x.Guid = Guid.NewGuid(); x.CreatedAt = DateTime.UtcNow; x.UserId = User.Current.Id; });
				await this.DataStore.AddAsync(toAdd);
				itemList = itemList.Except(toAdd).ToList();
			}

			if (itemList.Any())
			{
				// Items that carry a Guid but have no row yet are inserted instead of updated,
				// e.g. items that came in from sync.
				var existingGuids = itemList.Where(x => !x.Guid.IsEmpty()).Select(x => x.Guid).ToList();

				var dbItems = await this.DataStore.GetConnection().Table<T>().Where(x => existingGuids.Contains(x.Guid)).ToListAsync();

				var existingDbItemGuids = dbItems.Select(x => x.Guid).ToList();
				toAdd = itemList.Where(x => !existingDbItemGuids.Contains(x.Guid)).ToList();
				if (toAdd.Any())
				{
					toAdd.Apply(x => x.CreatedAt = DateTime.UtcNow);
					await this.DataStore.AddAsync(toAdd);
				}

				// Items just inserted are left out, so no row is written twice.
				var toUpdate = itemList.Where(x => !x.Guid.IsEmpty() && toAdd.All(y => x.Guid != y.Guid)).ToList();
				toUpdate.Apply(x => x.UpdatedAt = DateTime.UtcNow);
				await this.DataStore.UpdateAsync(toUpdate);
			}

			this.TrySync();
		}

		/// <summary>
		/// Sets <see cref="BaseEntity.DeletedAt"/> to <see cref="DateTime.UtcNow"/>.
		/// </summary>
		/// <remarks>
		/// Please note that deleted items don't actually get removed from the database. This
		/// is so that sync can determine their deletion and so does the heavy lifting for repositories
		/// (i.e. they just return null when item is deleted).
		/// </remarks>
		public virtual async System.Threading.Tasks.Task DeleteAsync(T item)
		{
			// Deleting twice is a no-op and keeps the first DeletedAt timestamp.
			if (item.DeletedAt != null) return;

			item.DeletedAt = DateTime.UtcNow;
			item.Syncify();
			await DataStore.UpdateAsync(item);

			this.TrySync();
		}

		/// <summary>
		/// Sets <see cref="BaseEntity.DeletedAt"/> to <see cref="DateTime.UtcNow"/>.
		/// </summary>
		/// <remarks>
		/// Please note that deleted items don't actually get removed from the database. This
		/// is so that sync can determine their deletion and so does the heavy lifting for repositories
		/// (i.e. they just return null when item is deleted).
		/// </remarks>
		public virtual async System.Threading.Tasks.Task DeleteAsync(IEnumerable<T> items)
		{
			items = items.ToList();

			// Unlike the single-item overload, items that are already deleted get a new DeletedAt.
			items.Apply(x =>
			{
				x.DeletedAt = DateTime.UtcNow;
				x.Syncify();
			});

			await DataStore.UpdateAsync(items);

			this.TrySync();
		}

		#endregion

		#region Add / Update Events

		/// <summary>
		/// Called just before an item is inserted into the database. This occurs after <c>item.Guid</c>
		/// is set. The item of course does not have a valid ID yet.
		/// </summary>
		/// <param name="item">The item being created.</param>
		protected virtual System.Threading.Tasks.Task OnAdding(T item)
		{
			return System.Threading.Tasks.Task.CompletedTask;
		}

		/// <summary>
		/// Called after an item has been inserted into the database.
		/// </summary>
		/// <param name="item">The item inserted.</param>
		protected virtual System.Threading.Tasks.Task OnAdded(T item)
		{
			return System.Threading.Tasks.Task.CompletedTask;
		}

		/// <summary>
		/// Called just before an item is updated in the database.
		/// </summary>
		/// <param name="item">The item being updated.</param>
		protected virtual System.Threading.Tasks.Task OnUpdating(T item)
		{
			return System.Threading.Tasks.Task.CompletedTask;
		}

		/// <summary>
		/// Called after an item has been updated in the database.
		/// </summary>
		/// <param name="item">The item updated.</param>
		protected virtual System.Threading.Tasks.Task OnUpdated(T item)
		{
			return System.Threading.Tasks.Task.CompletedTask;
		}

        #region Conflict Detection

        /// <summary>
        /// Checks if items <paramref name="a"/> and <paramref name="b"/> are conflicting.
        /// Returns <c>true</c> if there is a conflict.
        /// </summary>
		public abstract bool CheckForConflict(T a, T b);

		#endregion
		#endregion

		/// <summary>
		/// Calls <see cref="ISyncService.TrySync"/> with <see cref="SyncTriggerKind.DataChange"/>.
		/// </summary>
		protected void TrySync()
		{
			// Sync is optional; when no service resolves, changes stay local.
			if (this.SyncService != null)
				this.SyncService.TrySync(SyncTriggerKind.DataChange);
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Holds date-based adjustments as one JSON string through Serialized, which is excluded from
	/// the outer JSON so it is not written twice.
	/// </summary>
	public class SchedulingAdjustments : System.Collections.ObjectModel.Collection<SchedulingAdjustment>, FenleDor.Data.Access.ISerialize
    {
        [Newtonsoft.Json.JsonIgnore]
        public String Serialized
        {
            get
            {
                return FenleDor.Data.Access.SqlJsonConvert.SerializeObject(this);
            }
            set
            {
                // A null or empty value leaves the current contents as they are instead of
                // clearing them.
                if (String.IsNullOrEmpty(value))
                {
                    return;
                }

                var sp = FenleDor.Data.Access.SqlJsonConvert.DeserializeObject<List<SchedulingAdjustment>>(value);

                // Writes to Items directly, so the Collection insert hooks are skipped while the
                // list is refilled.
                this.Items.Clear();

                foreach (var item in sp)
                {
                    this.Items.Add(item);
                }
            }
        }

        public void Add(DateTime date, SchedulingAdjustmentType type, Int16 value)
        {
            base.Add(new SchedulingAdjustment(date, type, value));
        }
    }

    public class SchedulingAdjustment
    {
        [Newtonsoft.Json.JsonConverter(typeof(Serialization.DateJsonConverter))]
        public DateTime Date { get; private set; }
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public SchedulingAdjustmentType Type { get; private set; }
        /// <summary>
        /// Nullable in the stored form, but the only constructor always assigns a value.
        /// </summary>
        public Int16? Value { get; private set; }

        public SchedulingAdjustment(DateTime date, SchedulingAdjustmentType type, Int16 value)
        {
            this.Date = date;
            this.Type = type;
            this.Value = value;
        }
    }
}

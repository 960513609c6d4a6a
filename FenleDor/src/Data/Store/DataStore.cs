/*
 * Keeps every entity table in one SQLite file, which is opened lazily and gets the listed tables
 * created at that first use. Reads filter a table by predicates and then set related rows,
 * including the relations of each subject-dependent item's subject. Each write call runs in a
 * single transaction that stores every entity and then its one-to-many children, which are found
 * by reflection. The class can also empty all tables at once and keeps singleton types as a table
 * of one row that is replaced whole.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using FenleDor.Data.Settings;
using SQLite;
using SQLiteNetExtensions.Attributes;
using SQLiteNetExtensionsAsync.Extensions;

namespace FenleDor.Data.Store
{
    /// <summary>
    /// All tables in one SQLite file in the app's storage folder. Every instance on the same file
    /// shares one pooled connection.
    /// </summary>
    public class DataStore : IDataStore, ISingletonDataStore
    {
        public const string DatabaseFileName = "FenleDor.db3";

        /// <summary>
        /// These are the tables created when the connection opens and emptied by TruncateAllAsync.
        /// A type missing here is neither created on open nor cleared on sign-out.
        /// </summary>
        private static readonly Type[] TableTypes =
        {
            typeof(AcademicYear), typeof(AcademicTerm), typeof(Holiday), typeof(Subject),
            typeof(Class), typeof(ClassTime), typeof(Task), typeof(Exam), typeof(TimetableSettings)
        };

        private readonly Lazy<DataConnection> _connection;

        public DataStore() : this(Environment.GetFolderPath(Environment.SpecialFolder.Personal))
        {
        }

        public DataStore(string folderPath)
        {
            // Lazy delays opening the file and creating the tables until the first access.
            // CreateTables with CreateFlags.None adds missing tables and columns without dropping
            // existing rows.
            _connection = new Lazy<DataConnection>(() =>
            {
                var connection = new DataConnection(Path.Combine(folderPath, DatabaseFileName));

                connection.GetConnection().CreateTables(CreateFlags.None, TableTypes);

                return connection;
            });
        }

        public DataConnection GetConnection() => _connection.Value;

        private SQLiteAsyncConnection Async => _connection.Value;

        public async Task<T> GetAsync<T>(Guid guid) where T : BaseEntity, new()
        {
            // SingleOrDefault returns null when no row has the Guid and throws when more than one
            // does.
            return (await GetAsync<T>(x => x.Guid == guid)).SingleOrDefault();
        }

        public async Task<IEnumerable<T>> GetAsync<T>(params Expression<Func<T, bool>>[] predicates) where T : new()
        {
            var query = Async.Table<T>();

            foreach (var predicate in predicates)
            {
                query = query.Where(predicate);
            }

            var items = await query.ToListAsync();

            await Async.SetChildrenAsync(items);

            // The subjects also get their year and term, so an item's schedule can be read
            // through its subject.
            await Async.SetChildrenAsync(items.OfType<SubjectDependentEntity>().Select(x => x.Subject).Where(x => x != null));

            return items;
        }

        public Task<int> CountAsync<T>(Expression<Func<T, bool>> predicate) where T : new()
        {
            // The rows are counted in SQL, without loading them or their relations.
            return Async.Table<T>().Where(predicate).CountAsync();
        }

        public System.Threading.Tasks.Task AddAsync<T>(T item) where T : BaseEntity => WriteAsync(new[] { item }, (c, x) => c.Insert(x));

        public System.Threading.Tasks.Task AddAsync<T>(IEnumerable<T> items) where T : BaseEntity => WriteAsync(items, (c, x) => c.Insert(x));

        public System.Threading.Tasks.Task UpdateAsync<T>(T item) where T : BaseEntity => WriteAsync(new[] { item }, (c, x) => c.Update(x));

        public System.Threading.Tasks.Task UpdateAsync<T>(IEnumerable<T> items) where T : BaseEntity => WriteAsync(items, (c, x) => c.Update(x));

        private System.Threading.Tasks.Task WriteAsync<T>(IEnumerable<T> items, Action<SQLiteConnection, T> write) where T : BaseEntity
        {
            // The sequence is materialised before the transaction, so a lazy source is enumerated
            // only once. Any exception inside RunInTransactionAsync rolls back every write of the
            // call.
            var list = items.ToList();

            return Async.RunInTransactionAsync(c =>
            {
                foreach (var item in list)
                {
                    write(c, item);
                    WriteChildren(c, item);
                }
            });
        }

        /// <summary>
        /// Stores the rows of each one-to-many property that is set, pointing their foreign key at
        /// the parent. Children that are entities are inserted or replaced, as they are deleted
        /// softly; other children (class times) replace the parent's stored set.
        /// </summary>
        private static void WriteChildren(SQLiteConnection c, BaseEntity parent)
        {
            // GetRuntimeProperties also returns inherited public properties, so OneToMany
            // relations declared on base classes are written too.
            var relations = parent.GetType().GetRuntimeProperties().Where(p => p.IsDefined(typeof(OneToManyAttribute)));

            foreach (var relation in relations)
            {
                // A null collection is skipped and leaves the stored children untouched, while an
                // empty list deletes all non-entity children of the parent.
                if (!(relation.GetValue(parent) is IEnumerable children)) continue;

                // The property type must be generic, such as List<ClassTime>, because its first
                // type argument is taken as the child type.
                var childType = relation.PropertyType.GetGenericArguments()[0];
                // Single needs exactly one child property whose ForeignKey names the parent's
                // type; with none or with two it throws, and the transaction rolls back.
                var foreignKey = childType.GetRuntimeProperties().Single(p => p.CustomAttributes.Any(a =>
                    a.AttributeType == typeof(ForeignKeyAttribute) && (Type)a.ConstructorArguments[0].Value == parent.GetType()));
                var map = c.GetMapping(childType);

                // Non-entity children have no soft delete, so the parent's old rows are removed
                // before the current set is inserted. Otherwise a class time taken out of the list
                // would stay stored.
                if (!typeof(BaseEntity).IsAssignableFrom(childType))
                {
                    c.Execute($"DELETE FROM [{map.TableName}] WHERE [{map.FindColumnWithPropertyName(foreignKey.Name).Name}] = ?", parent.Guid);
                }

                foreach (var child in children)
                {
                    // A child with an empty Guid gets a fresh one, so new children do not all
                    // share the empty Guid and overwrite each other.
                    if (child is IDbRow row && row.Guid == Guid.Empty) row.Guid = Guid.NewGuid();

                    // The key is set even on a child that points to another parent, which moves
                    // that child to this one.
                    foreignKey.SetValue(child, parent.Guid);
                    c.InsertOrReplace(child, childType);
                }
            }
        }

        public System.Threading.Tasks.Task TruncateAllAsync()
        {
            return Async.RunInTransactionAsync(c =>
            {
                foreach (var type in TableTypes)
                {
                    // All tables are emptied in one transaction, so a failure leaves every table
                    // as it was.
                    c.DeleteAll(c.GetMapping(type));
                }
            });
        }

        public async Task<T> GetSingleton<T>() where T : class, ISingleton, new()
        {
            // FirstOrDefault gives null for an empty table and the first returned row if there are
            // several.
            return (await Async.Table<T>().ToListAsync()).FirstOrDefault();
        }

        public System.Threading.Tasks.Task SetSingleton<T>(T value) where T : class, ISingleton, new()
        {
            // Deleting and inserting in one transaction keeps exactly one row, and readers never
            // see the table empty between the two steps.
            return Async.RunInTransactionAsync(c =>
            {
                c.DeleteAll<T>();
                c.Insert(value);
            });
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace FenleDor.Data.Store
{
    /// <summary>
    /// The entity tables; reads come with their related rows set (and a subject's year and term),
    /// and writes also store an entity's one-to-many children.
    /// </summary>
    public interface IDataStore
    {
        DataConnection GetConnection();

        Task<T> GetAsync<T>(Guid guid) where T : BaseEntity, new();

        /// <summary>
        /// The rows matching every predicate.
        /// </summary>
        Task<IEnumerable<T>> GetAsync<T>(params Expression<Func<T, bool>>[] predicates) where T : new();

        Task<int> CountAsync<T>(Expression<Func<T, bool>> predicate) where T : new();

        System.Threading.Tasks.Task AddAsync<T>(T item) where T : BaseEntity;

        System.Threading.Tasks.Task AddAsync<T>(IEnumerable<T> items) where T : BaseEntity;

        System.Threading.Tasks.Task UpdateAsync<T>(T item) where T : BaseEntity;

        System.Threading.Tasks.Task UpdateAsync<T>(IEnumerable<T> items) where T : BaseEntity;

        /// <summary>
        /// Empties every table, e.g. when the user signs out.
        /// </summary>
        System.Threading.Tasks.Task TruncateAllAsync();
    }
}

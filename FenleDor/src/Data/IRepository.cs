using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace FenleDor.Data
{
    public interface IRepository<T> where T : BaseUserEntity
    {
        /// <summary>
        /// Null when no row has the Guid or the row is deleted.
        /// </summary>
        Task<T> GetAsync(Guid guid);

        Task<IEnumerable<T>> GetAllNonDeletedAsync();

        Task<IEnumerable<T>> GetAllNonDeletedAsync(Expression<Func<T, bool>> filter);

        Task<IEnumerable<T>> GetByQueryTextAsync(string queryText);

        Task<int> Count();

        /// <summary>
        /// Throws <see cref="ItemConflictException{T}"/> when the item clashes with a stored one.
        /// </summary>
        System.Threading.Tasks.Task AddOrUpdateAsync(T item);

        System.Threading.Tasks.Task AddOrUpdateAsync(IEnumerable<T> items);

        System.Threading.Tasks.Task DeleteAsync(T item);

        System.Threading.Tasks.Task DeleteAsync(IEnumerable<T> items);
    }
}

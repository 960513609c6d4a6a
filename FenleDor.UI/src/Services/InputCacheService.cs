/*
 * Stores one item; GetItem gives default(T) until the first SetItem replaces it.
 */
namespace FenleDor.UI.Services
{
    public class InputCacheService<T> : IInputCacheService<T>
    {
        private T _item;

        public T GetItem()
        {
            return _item;
        }

        public void SetItem(T item)
        {
            _item = item;
        }
    }
}

namespace FenleDor.ObjectModel
{
    /// <summary>
    /// A bindable key and value pair whose value can change.
    /// </summary>
    public class KVP<TKey, TValue> : BindableBase
    {
        private TValue _value;

        public KVP(TKey key, TValue value)
        {
            Key = key;
            _value = value;
        }

        public TKey Key { get; }

        public TValue Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }
}

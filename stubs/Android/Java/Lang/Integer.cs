// Stands in for Java.Lang.Integer (Mono.Android): a boxed Java int.
namespace Java.Lang
{
    public sealed class Integer : Object
    {
        readonly int _value;

        public Integer(int value)
        {
            _value = value;
        }

        public int IntValue() => _value;

        public override string ToString() => _value.ToString();

        public override bool Equals(object obj) => obj is Integer other && other._value == _value;

        public override int GetHashCode() => _value;
    }
}

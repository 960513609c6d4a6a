// Stands in for Java.Lang.String (Mono.Android): a java.lang.String holding its .NET text.
namespace Java.Lang
{
    public sealed class String : Object, ICharSequence
    {
        readonly string _value;

        public String(string value)
        {
            _value = value;
        }

        public override string ToString() => _value;
    }
}

// Stands in for Java.Lang.Reflect.Field (Mono.Android): a field of a class, set through .NET reflection.
using System.Reflection;

namespace Java.Lang.Reflect
{
    public sealed class Field : Object
    {
        readonly FieldInfo _field;

        internal Field(FieldInfo field)
        {
            _field = field;
        }

        public bool Accessible { get; set; }

        public void Set(Object obj, Object value) => _field.SetValue(obj, value);
    }
}

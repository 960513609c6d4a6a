// Stands in for Java.Lang.Enum (Mono.Android): a Java enum constant with its name and ordinal.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public abstract class Enum : Object
    {
        readonly string _name;
        readonly int _ordinal;

        protected Enum(string name, int ordinal)
        {
            _name = name;
            _ordinal = ordinal;
        }

        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string Name() => _name;

        public int Ordinal() => _ordinal;

        public override string ToString() => _name;
    }
}

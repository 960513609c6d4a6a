// Part of the MvvmCross binding stand-in, written for this project: property lookup and value conversion.
using System;
using System.Globalization;
using System.Reflection;

namespace MvvmCross.Binding
{
    internal static class MvxReflection
    {
        /// <summary>
        /// The public instance property of that name declared nearest to the type, so a `new`
        /// property hides the base one; null when there is none.
        /// </summary>
        public static PropertyInfo FindProperty(Type type, string name)
        {
            for (var current = type; current != null; current = current.BaseType)
            {
                var property = current.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0) return property;
            }

            return null;
        }

        /// <summary>
        /// The value as the given type: text for a string, the enum member for a number, otherwise
        /// Convert.ChangeType; null becomes the type's default.
        /// </summary>
        public static object ConvertTo(object value, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type) ?? type;

            if (value == null) return type.IsValueType && underlying == type ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            if (underlying == typeof(string)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            if (underlying.IsEnum) return value is string text ? Enum.Parse(underlying, text) : Enum.ToObject(underlying, value);

            return Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
        }
    }
}

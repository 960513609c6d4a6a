// Stands in for Android.Resource (Mono.Android): the framework's own resource ids that the code names.
using System.Linq;
using System.Reflection;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Attribute
        {
            public const int ColorControlNormal = 16843817;
            public const int ColorControlActivated = 16843818;
            public const int StateChecked = 16842912;
            public const int StateEnabled = 16842910;
            public const int StateFocused = 16842908;
            public const int StatePressed = 16842919;

            /// <summary>The attribute's XML name (colorControlNormal) for its id.</summary>
            internal static string NameOf(int id)
            {
                // Not in Mono.Android: only the constants declared here are searched, so any other
                // id gives null.
                var name = typeof(Attribute).GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name;
                return name == null ? null : char.ToLowerInvariant(name[0]) + name.Substring(1);
            }
        }

        public sealed class Id
        {
            public const int Home = 16908332;
            public const int Content = 16908290;
        }

        public sealed class Drawable
        {
            public const int IcDialogAlert = 17301543;
        }

        public sealed class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleSpinnerItem = 17367048;
        }
    }
}

using System;
using System.Reflection;

namespace FenleDor.UI
{
    /// <summary>
    /// How a view model's screen is kept on the navigation back stack.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class ScreenAttribute : Attribute
    {
        public ScreenAttribute()
        {
        }

        public ScreenAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The screen's name; null means it is made from the view model's type name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Screens with the same key count as one for ReplaceOnSamePush; null means the type name.
        /// </summary>
        public string BackStackEntryKey { get; set; }

        public NavigationBackStackPushMode BackStackPushMode { get; set; }

        /// <summary>
        /// The screen gets no back stack entry.
        /// </summary>
        public bool DoNotTrack { get; set; }

        /// <summary>
        /// The view model names its entry itself once loaded (e.g. "Edit Task").
        /// </summary>
        public bool NameSetByViewModel { get; set; }

        public static ScreenAttribute Get(Type viewModelType)
        {
            return viewModelType.GetCustomAttribute<ScreenAttribute>(true);
        }
    }
}

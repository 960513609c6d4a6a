// Stand-in for MvvmCross's IMvxValueConverterRegistry / value converter lookup, written for this project.
using System.Reflection;

namespace MvvmCross.Converters
{
    public interface IMvxValueConverterRegistry
    {
        void AddOrOverwrite(string name, IMvxValueConverter converter);

        /// <summary>
        /// Adds every public concrete IMvxValueConverter of the assembly that has a parameterless
        /// constructor, named after its type without an "Mvx" prefix and a "ValueConverter" or
        /// "Converter" suffix (MvxVisibilityValueConverter is "Visibility").
        /// </summary>
        void AddOrOverwriteFrom(Assembly assembly);

        /// <summary>
        /// The converter of that name, or null.
        /// </summary>
        IMvxValueConverter Find(string name);
    }
}

// Stand-in for MvvmCross's MvxBindingDescription, written for this project.
namespace MvvmCross.Binding.Bindings
{
    /// <summary>
    /// One binding: the target's property or event, the source path from the data context ("." or
    /// empty for the data context itself), an optional converter by registered name, a fallback
    /// for an unresolved or null value, and the mode.
    /// </summary>
    public class MvxBindingDescription
    {
        public string TargetName { get; set; }

        public string SourcePath { get; set; }

        public string ConverterName { get; set; }

        public object ConverterParameter { get; set; }

        public object FallbackValue { get; set; }

        public MvxBindingMode Mode { get; set; }
    }
}

// Stand-in for MvvmCross's MvxBindingMode, written for this project.
namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        /// <summary>
        /// The target binding's DefaultMode.
        /// </summary>
        Default,
        TwoWay,
        OneWay,
        OneTime
    }
}

// Stand-in for MvvmCross's IMvxUpdateableBinding, written for this project.
using System;

namespace MvvmCross.Binding.Bindings
{
    /// <summary>
    /// A binding whose source is read from the data context given to it.
    /// </summary>
    public interface IMvxUpdateableBinding : IDisposable
    {
        object DataContext { get; set; }
    }
}

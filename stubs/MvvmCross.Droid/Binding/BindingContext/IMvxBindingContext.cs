// Stand-in for MvvmCross's IMvxBindingContext, written for this project.
using System;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.BindingContext
{
    /// <summary>
    /// Holds a view's bindings and hands them its DataContext whenever it changes.
    /// </summary>
    public interface IMvxBindingContext : IMvxDataConsumer
    {
        event EventHandler DataContextChanged;

        void RegisterBinding(object target, IMvxUpdateableBinding binding);

        /// <summary>
        /// Disposes every binding registered so far.
        /// </summary>
        void ClearAllBindings();
    }
}

// Stand-in for MvvmCross's MvxBindingContextStackRegistration, written for this project.
using System;
using System.Collections.Generic;

namespace MvvmCross.Binding.BindingContext
{
    /// <summary>
    /// Makes the binding context current until disposed; adapters and views built meanwhile
    /// without a binding context of their own take the current one. Registrations nest.
    /// </summary>
    public sealed class MvxBindingContextStackRegistration<TBindingContext> : IDisposable where TBindingContext : class
    {
        [ThreadStatic]
        private static Stack<TBindingContext> _stack;

        public MvxBindingContextStackRegistration(TBindingContext bindingContext)
        {
            (_stack ??= new Stack<TBindingContext>()).Push(bindingContext);
        }

        /// <summary>
        /// The innermost registered binding context of this thread, or null.
        /// </summary>
        public static TBindingContext Current => _stack?.Count > 0 ? _stack.Peek() : null;

        public void Dispose()
        {
            _stack.Pop();
        }
    }
}

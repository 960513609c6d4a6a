// Stand-in for MvvmCross's MvxBindingContext, written for this project.
using System;
using System.Collections.Generic;
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.BindingContext
{
    public class MvxBindingContext : IMvxBindingContext
    {
        private readonly List<IMvxUpdateableBinding> _bindings = new List<IMvxUpdateableBinding>();
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        /// <summary>
        /// Setting it updates every binding, then raises DataContextChanged.
        /// </summary>
        public object DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                Array.ForEach(_bindings.ToArray(), binding => binding.DataContext = value);
                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The binding takes the current DataContext straight away.
        /// </summary>
        public void RegisterBinding(object target, IMvxUpdateableBinding binding)
        {
            _bindings.Add(binding);
            binding.DataContext = _dataContext;
        }

        public void ClearAllBindings()
        {
            var bindings = _bindings.ToArray();
            _bindings.Clear();
            Array.ForEach(bindings, binding => binding.Dispose());
        }
    }
}

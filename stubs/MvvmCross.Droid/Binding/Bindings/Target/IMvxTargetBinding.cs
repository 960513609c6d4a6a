// Stand-in for MvvmCross's IMvxTargetBinding, written for this project.
using System;
using MvvmCross.Base;

namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// The view side of one binding: writes values into the target and, for two-way bindings,
    /// reports the target's own changes through ValueChanged.
    /// </summary>
    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }

        MvxBindingMode DefaultMode { get; }

        void SetValue(object value);

        void SubscribeToEvents();

        event EventHandler<MvxValueEventArgs<object>> ValueChanged;
    }
}

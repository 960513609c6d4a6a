// Stand-in for MvvmCross's MvxFullBinding, written for this project: a property-path source (steps may index a list, as
// in "Days[0].HolidayName") bound to a target binding.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using MvvmCross.Base;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Converters;
using MvvmCross.Exceptions;
using MvvmCross.WeakSubscription;

namespace MvvmCross.Binding.Bindings
{
    /// <summary>
    /// Reads the source path from the data context and writes it, converted, into the target;
    /// rewrites it whenever an object along the path raises PropertyChanged for the next step. A
    /// two-way binding also writes the target's changes back to the path's last property. Errors
    /// are traced, never thrown, as in MvvmCross.
    /// </summary>
    public class MvxFullBinding : IMvxUpdateableBinding
    {
        private readonly MvxBindingDescription _description;
        private readonly IMvxTargetBinding _target;
        private readonly IMvxValueConverter _converter;
        private readonly string[] _path;
        private readonly MvxBindingMode _mode;
        private readonly List<IDisposable> _sourceSubscriptions = new List<IDisposable>();
        private object _dataContext;
        private bool _updatingTarget;

        public MvxFullBinding(MvxBindingDescription description, IMvxTargetBinding target, IMvxValueConverter converter)
        {
            _description = description;
            _target = target;
            _converter = converter;
            _path = (description.SourcePath ?? string.Empty).Split('.', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            _mode = description.Mode == MvxBindingMode.Default ? target.DefaultMode : description.Mode;

            if (_mode == MvxBindingMode.TwoWay)
            {
                target.SubscribeToEvents();
                target.ValueChanged += TargetOnValueChanged;
            }
        }

        public object DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                SubscribeToSource();
                UpdateTarget();
            }
        }

        private void SubscribeToSource()
        {
            DisposeSourceSubscriptions();
            if (_mode == MvxBindingMode.OneTime) return;

            var current = _dataContext;
            foreach (var name in _path)
            {
                if (current is INotifyPropertyChanged notifying)
                {
                    _sourceSubscriptions.Add(notifying.WeakSubscribe(SourceOnPropertyChanged));
                }

                current = Step(current, name);
                if (current == null) break;
            }
        }

        /// <summary>
        /// The view is updated on the main thread, where a source changed on another thread is
        /// handed over.
        /// </summary>
        private void SourceOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.PropertyName) && !_path.Any(step => step.Split('[')[0] == e.PropertyName)) return;

            if (Mvx.IoCProvider.TryResolve(out IMvxMainThreadAsyncDispatcher dispatcher) && !dispatcher.IsOnMainThread)
            {
                dispatcher.ExecuteOnMainThreadAsync(() => SourceOnPropertyChanged(sender, e));
                return;
            }

            SubscribeToSource();
            UpdateTarget();
        }

        /// <summary>
        /// The object that holds the path's last property (the data context for a one-step path);
        /// false when a step on the way is null or missing.
        /// </summary>
        private bool TryGetLastHolder(out object holder)
        {
            holder = _dataContext;
            foreach (var name in _path.Take(_path.Length - 1))
            {
                holder = Step(holder, name);
            }

            return holder != null;
        }

        /// <summary>
        /// The value of one step of the path: a property, or an item of a list property ("Days[0]");
        /// null when the holder is null or has no such property or item.
        /// </summary>
        private static object Step(object holder, string step)
        {
            var bracket = step.IndexOf('[');
            var value = holder == null ? null : MvxReflection.FindProperty(holder.GetType(), bracket < 0 ? step : step.Substring(0, bracket))?.GetMethod?.Invoke(holder, null);
            if (bracket < 0) return value;

            var index = int.Parse(step.Substring(bracket + 1, step.Length - bracket - 2));
            return value is IList list && index < list.Count ? list[index] : null;
        }

        private bool TryReadSource(out object value)
        {
            value = _dataContext;
            if (_path.Length == 0) return true;

            var property = TryGetLastHolder(out var holder) ? MvxReflection.FindProperty(holder.GetType(), _path[_path.Length - 1]) : null;
            // A write-only property is left alone, as MvvmCross does.
            value = property?.GetMethod?.Invoke(holder, null);
            return property?.GetMethod != null;
        }

        private void UpdateTarget()
        {
            try
            {
                var found = TryReadSource(out var value);
                if (found && _converter != null)
                {
                    value = _converter.Convert(value, _target.TargetType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
                }

                if (!found || value == null)
                {
                    if (_description.FallbackValue == null && !found) return;
                    value = _description.FallbackValue ?? value;
                }

                _updatingTarget = true;
                _target.SetValue(value);
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("MvxBind: updating target " + _description.TargetName + " from " + _description.SourcePath + " failed: " + ex.ToLongString());
            }
            finally
            {
                _updatingTarget = false;
            }
        }

        private void TargetOnValueChanged(object sender, MvxValueEventArgs<object> e)
        {
            if (_updatingTarget || _path.Length == 0 || !TryGetLastHolder(out var holder)) return;

            try
            {
                var property = MvxReflection.FindProperty(holder.GetType(), _path[_path.Length - 1]);
                if (property?.CanWrite != true) return;

                var value = _converter == null
                    ? e.Value
                    : _converter.ConvertBack(e.Value, property.PropertyType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
                property.SetValue(holder, MvxReflection.ConvertTo(value, property.PropertyType));
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("MvxBind: updating source " + _description.SourcePath + " from " + _description.TargetName + " failed: " + ex.ToLongString());
            }
        }

        private void DisposeSourceSubscriptions()
        {
            var subscriptions = _sourceSubscriptions.ToArray();
            _sourceSubscriptions.Clear();
            Array.ForEach(subscriptions, subscription => subscription.Dispose());
        }

        public void Dispose()
        {
            DisposeSourceSubscriptions();
            _target.ValueChanged -= TargetOnValueChanged;
            _target.Dispose();
        }
    }
}

/*
 * Listens to the item's PropertyChanged event and reads and writes the two TimeSpan? properties by
 * reflection, found from the constructor's lambdas. The gap between them is remembered after each
 * change and reapplied when either side moves, until Dispose unsubscribes.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace FenleDor.ObjectModel
{
    /// <summary>
    /// Keeps an item's end time after its start time while they are edited: moving the start
    /// moves the end with it, keeping the duration, and an end set at or before the start moves
    /// the start back by the duration. Times stay within the day.
    /// </summary>
    public class TimeRangeEnforcer<T> : IDisposable where T : INotifyPropertyChanged
    {
        private static readonly TimeSpan DefaultDuration = TimeSpan.FromHours(1);
        private static readonly TimeSpan LastMinute = new TimeSpan(23, 59, 0);

        private readonly T _item;
        private readonly PropertyInfo _start;
        private readonly PropertyInfo _end;
        /// <summary>
        /// Stays one hour until a start and a later end are seen; an end at or before the start
        /// never replaces it.
        /// </summary>
        private TimeSpan _duration = DefaultDuration;
        /// <summary>
        /// True only during this class's own writes, so a PropertyChanged they raise is ignored
        /// instead of enforced again.
        /// </summary>
        private bool _enforcing;

        public TimeRangeEnforcer(T item, Expression<Func<T, object>> start, Expression<Func<T, object>> end)
        {
            _item = item;
            _start = RangeEnforcerHelper.GetPropertyInfoFromExpression(start);
            _end = RangeEnforcerHelper.GetPropertyInfoFromExpression(end);

            RememberDuration();
            _item.PropertyChanged += ItemOnPropertyChanged;
        }

        private TimeSpan? Start => (TimeSpan?)_start.GetValue(_item);

        private TimeSpan? End => (TimeSpan?)_end.GetValue(_item);

        private void RememberDuration()
        {
            if (Start.HasValue && End > Start) _duration = End.Value - Start.Value;
        }

        private void ItemOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_enforcing) return;

            if (e.PropertyName == _start.Name && Start.HasValue && End.HasValue)
            {
                // With a one-hour duration: start 23:30 gives end 23:59, and the remembered
                // duration shrinks to 29 minutes; start 23:59 gives end 23:59, so the next line
                // moves start back to 22:59.
                Set(_end, Start.Value + _duration > LastMinute ? LastMinute : Start.Value + _duration);
                if (End <= Start) Set(_start, End.Value - _duration);
            }
            else if (e.PropertyName == _end.Name && Start.HasValue && End <= Start)
            {
                // With a one-hour duration, end 00:30 moves start to 00:00, leaving 30 minutes.
                Set(_start, End.Value - _duration < TimeSpan.Zero ? TimeSpan.Zero : End.Value - _duration);
            }

            RememberDuration();
        }

        private void Set(PropertyInfo property, TimeSpan value)
        {
            _enforcing = true;
            try
            {
                property.SetValue(_item, value);
            }
            finally
            {
                _enforcing = false;
            }
        }

        public void Dispose()
        {
            _item.PropertyChanged -= ItemOnPropertyChanged;
        }
    }
}

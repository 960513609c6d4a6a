using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using FenleDor.Data;

namespace FenleDor.ObjectModel
{
    /// <summary>
    /// Keeps an item's start and end dates a valid range while they are edited: both within
    /// MinDate..MaxDate and on AllowedDays, and the end at least MinRangeDays after the start.
    /// When one end is changed, the other is moved to keep the range.
    /// </summary>
    public class DateRangeEnforcer<T> : IDisposable where T : INotifyPropertyChanged
    {
        private readonly T _item;
        private readonly PropertyInfo _start;
        private readonly PropertyInfo _end;
        private bool _enforcing;

        public DateRangeEnforcer(T item, Expression<Func<T, object>> start, Expression<Func<T, object>> end)
        {
            _item = item;
            _start = RangeEnforcerHelper.GetPropertyInfoFromExpression(start);
            _end = RangeEnforcerHelper.GetPropertyInfoFromExpression(end);

            _item.PropertyChanged += ItemOnPropertyChanged;
        }

        public DaysOfWeek AllowedDays { get; set; } = DaysOfWeek.All;

        public DateTime? MinDate { get; set; }

        public DateTime? MaxDate { get; set; }

        public int MinRangeDays { get; set; }

        private void ItemOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_enforcing) return;

            var startChanged = e.PropertyName == _start.Name;
            if (!startChanged && e.PropertyName != _end.Name) return;

            var start = (DateTime?)_start.GetValue(_item);
            var end = (DateTime?)_end.GetValue(_item);

            if (startChanged && start.HasValue)
            {
                start = Fit(start.Value, 1);
                if (end.HasValue && (end.Value.Date - start.Value.Date).Days < MinRangeDays)
                {
                    end = Fit(start.Value.AddDays(MinRangeDays), 1);
                }
            }
            else if (!startChanged && end.HasValue)
            {
                end = Fit(end.Value, -1);
                if (start.HasValue && (end.Value.Date - start.Value.Date).Days < MinRangeDays)
                {
                    start = Fit(end.Value.AddDays(-MinRangeDays), -1);
                }
            }

            _enforcing = true;
            try
            {
                Set(_start, start);
                Set(_end, end);
            }
            finally
            {
                _enforcing = false;
            }
        }

        /// <summary>
        /// Moves the date into MinDate..MaxDate and then, by whole days in the given direction
        /// (1 forwards, -1 backwards), onto an allowed day.
        /// </summary>
        private DateTime Fit(DateTime date, int direction)
        {
            if (MinDate.HasValue && date < MinDate.Value) date = MinDate.Value;
            if (MaxDate.HasValue && date > MaxDate.Value) date = MaxDate.Value;

            for (var i = 0; i < 7 && (AllowedDays & date.DayOfWeek.ToFlag()) == 0; i++)
            {
                date = date.AddDays(direction);
            }

            return date;
        }

        private void Set(PropertyInfo property, DateTime? value)
        {
            if (!Equals(property.GetValue(_item), value)) property.SetValue(_item, value);
        }

        public void Dispose()
        {
            _item.PropertyChanged -= ItemOnPropertyChanged;
        }
    }
}

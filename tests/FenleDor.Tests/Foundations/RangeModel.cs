using System;
using FenleDor.ObjectModel;

namespace FenleDor.Tests.Foundations
{
    /// <summary>
    /// An item with a date range and a time range, as holidays, terms and classes have.
    /// </summary>
    public class RangeModel : BindableBase
    {
        private DateTime? _startDate;
        private DateTime? _endDate;
        private TimeSpan? _startTime;
        private TimeSpan? _endTime;

        public DateTime? StartDate { get => _startDate; set => SetProperty(ref _startDate, value); }

        public DateTime? EndDate { get => _endDate; set => SetProperty(ref _endDate, value); }

        public TimeSpan? StartTime { get => _startTime; set => SetPropertyEx(ref _startTime, value); }

        public TimeSpan? EndTime { get => _endTime; set => SetPropertyEx(ref _endTime, value); }
    }
}

using System;
using Newtonsoft.Json;

namespace FenleDor.Data
{
    /// <summary>
    /// A named entity spanning whole days from StartDate to EndDate, both included.
    /// </summary>
    public abstract class DateRangeEntity : BaseUserEntity
    {
        private string _name;

        [JsonProperty("name"), Validation.StringLength(MaxLength = 40)]
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        private DateTime _startDate;

        [JsonProperty("start_date")]
        public DateTime StartDate
        {
            get => _startDate;
            set
            {
                if (SetProperty(ref _startDate, value)) OnDatesChanged();
            }
        }

        private DateTime _endDate;

        [JsonProperty("end_date")]
        public DateTime EndDate
        {
            get => _endDate;
            set
            {
                if (SetProperty(ref _endDate, value)) OnDatesChanged();
            }
        }

        /// <summary>
        /// For example "1 Sep 2025 - 18 Jul 2026", or the one date of a single day.
        /// </summary>
        [JsonIgnore]
        public string Dates => StartDate.Date == EndDate.Date
            ? $"{StartDate:d MMM yyyy}"
            : $"{StartDate:d MMM yyyy} - {EndDate:d MMM yyyy}";

        /// <summary>
        /// Calendar days covered, both ends counted.
        /// </summary>
        [JsonIgnore]
        public int Duration => (EndDate.Date - StartDate.Date).Days + 1;

        [JsonIgnore]
        public bool IsCurrent => DateTimeEx.Today.IsBetween(StartDate.Date, EndDate.Date, DateTimeComparison.Day);

        /// <summary>
        /// True when the two share at least one day.
        /// </summary>
        public bool Overlaps(DateRangeEntity other)
        {
            return StartDate.Date <= other.EndDate.Date && other.StartDate.Date <= EndDate.Date;
        }

        private void OnDatesChanged()
        {
            RaisePropertyChanged(() => Dates);
            RaisePropertyChanged(() => Duration);
            RaisePropertyChanged(() => IsCurrent);
        }

        public override string ToString()
        {
            return Name ?? Dates;
        }
    }
}

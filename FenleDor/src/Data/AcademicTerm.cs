/*
 * A term is tied to its year by YearGuid: setting Year copies the year's Guid, but setting it to
 * null leaves YearGuid unchanged.
 */
using System;
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace FenleDor.Data
{
    [JsonObject, Table("AcademicTerms")]
    public class AcademicTerm : DateRangeEntity, IAcademicSchedule
    {
        private Guid? _yearGuid;

        [JsonProperty("year_guid"), ForeignKey(typeof(AcademicYear))]
        public Guid? YearGuid
        {
            get => _yearGuid;
            set => SetProperty(ref _yearGuid, value);
        }

        private AcademicYear _year;

        [JsonIgnore, ManyToOne]
        public AcademicYear Year
        {
            get => _year;
            set
            {
                if (SetProperty(ref _year, value) && value != null) YearGuid = value.Guid;
            }
        }

        public bool EqualsRecursive(IAcademicSchedule other)
        {
            // A term matches the same term in the same year, or the year whose Guid it holds.
            return other is AcademicTerm term ? term.Guid == Guid && term.YearGuid == YearGuid : other is AcademicYear year && year.Guid == YearGuid;
        }
    }
}

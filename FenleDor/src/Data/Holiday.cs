using System;
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace FenleDor.Data
{
    /// <summary>
    /// Days off within an academic year; when PushesSchedule is set, the rotation resumes after it
    /// where it stopped.
    /// </summary>
    [JsonObject, Table("Holidays")]
    public class Holiday : DateRangeEntity
    {
        private Guid _yearGuid;

        [JsonProperty("year_guid"), ForeignKey(typeof(AcademicYear))]
        public Guid YearGuid
        {
            get => _yearGuid;
            set => SetProperty(ref _yearGuid, value);
        }

        private bool _pushesSchedule;

        [JsonProperty("pushes_schedule")]
        public bool PushesSchedule
        {
            get => _pushesSchedule;
            set => SetProperty(ref _pushesSchedule, value);
        }
    }
}

/*
 * Adds optional user and school ids to the base entity, each raising a change notification when it
 * changes.
 */
using Newtonsoft.Json;

namespace FenleDor.Data
{
    public abstract class BaseUserEntity : BaseEntity
    {
        private int? _userId;
        [JsonProperty("user_id")]
        public int? UserId
        {
            get => _userId;
            set
            {
                // Equals on the two nullable ints treats null-to-null as no change, so the
                // notification fires only on a real change.
                if (Equals(UserId, value)) return;
                _userId = value;
                RaisePropertyChanged(() => UserId);
            }
        }

        private int? _schoolId;
        [JsonProperty("school_id")]
        public int? SchoolId
        {
            get => _schoolId;
            set
            {
                if (Equals(SchoolId, value)) return;
                _schoolId = value;
                RaisePropertyChanged(() => SchoolId);
            }
        }
    }
}

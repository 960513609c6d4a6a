/*
 * Base record for stored and synced data: a Guid primary key, creation, update and deletion times,
 * a local sync flag and a timestamp string, each mapped to a snake_case JSON name and to a SQLite
 * column.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;
using System;
using System.Runtime.Serialization;

namespace FenleDor.Data
{
    [JsonObject, DataContract]
    public abstract class BaseEntity : ObjectModel.BindableBase, IDbRow, Sync.ISyncable
    {
        [JsonProperty("guid"), PrimaryKey, AutoIncrement]
        public Guid Guid { get; set; }

        /// <summary>
        /// JsonIgnore keeps the sync flag out of every JSON payload, and it is stored under a
        /// separate underscore-prefixed column name.
        /// </summary>
        [JsonIgnore, Column("_needsSyncing")]
        public bool NeedsSyncing { get; set; }

        [JsonProperty("created_at")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("updated_at")]
        public DateTime? UpdatedAt { get; set; }

        [JsonProperty("deleted_at"), Column("DeletedAt"), SoftDelete]
        public DateTime? DeletedAt { get; set; }

        [JsonProperty("timestamp")]
        public string Timestamp { get; set; }
    }
}

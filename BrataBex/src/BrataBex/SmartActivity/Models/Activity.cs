/*
 * JSON model of one recorded user activity: its kind, a start and end time and a metadata string,
 * plus the timestamps it inherits from ModelBase.
 */
using Newtonsoft.Json;
using System;

namespace BrataBex.SmartActivity.Models
{
    /// <summary>
    /// With default Newtonsoft.Json settings these travel as the numbers 0 to 7, so reordering
    /// members changes what stored values mean.
    /// </summary>
    public enum ActivityType
    {
        Active,
        Inactive,
        SignOn,
        SignOff,
        Lock,
        Unlock,
        LastHeartbeat,
        Unknown
    }

    public class Activity : ModelBase
    {
        [JsonProperty("activity_id")]
        public int Activityid { get; set; }

        [JsonProperty("user_id")]
        public int UserId { get; set; }

        [JsonProperty("activity_type")]
        public ActivityType ActivityType { get; set; }

        [JsonProperty("activity_start")]
        public DateTime ActivityStart { get; set; }

        [JsonProperty("activity_end")]
        public DateTime ActivityEnd { get; set; }

        [JsonProperty("metadata")]
        public string Metadata { get; set; }
    }
}

/*
 * Reports one user activity together with a checksum. IsValid recomputes
 * ActivityHelper.ComputeHash on the current values and compares the result with Hash.
 */
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;

namespace BrataBex.SmartActivity.Models
{
    public class TrackActivityRequest
    {
        /// <summary>
        /// Sent under the JSON name license_id, although it holds the Guid key.
        /// </summary>
        [JsonProperty("license_id")]
        public Guid LicenseKey { get; set; }

        [JsonProperty("user_device_key")]
        public string UserDeviceKey { get; set; }

        [JsonProperty("user_sid")]
        public string UserSID { get; set; }

        [JsonProperty("workstation_id")]
        public string WorkstationName { get; set; }

        [JsonProperty("user_name")]
        public string UserName { get; set; }

        [JsonProperty("user_email")]
        public string UserEmail { get; set; }

        [JsonProperty("activity_type")]
        public ActivityType ActivityType { get; set; }

        [JsonProperty("activity_time")]
        public DateTime ActivityTime { get; set; }

        [JsonProperty("metadata")]
        public string Metadata { get; set; }

        [JsonProperty("hash")]
        public int Hash { get; set; }

        public bool IsValid
        {
            get
            {
                // False when UserDeviceKey, ActivityType or ActivityTime differ from the values
                // Hash was computed from. Changes to other fields do not affect it.
                return Hash.Equals(ActivityHelper.ComputeHash(this));
            }
        }
    }

    public class TrackActivityResponse { }
}

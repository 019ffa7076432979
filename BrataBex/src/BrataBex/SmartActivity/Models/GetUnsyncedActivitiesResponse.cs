/*
 * Reads a list of point-in-time activity entries. Each entry is flattened with the metadata
 * strings of its license, product and user and with the ProviderType, so one item holds everything
 * about a single event.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BrataBex.SmartActivity.Models
{
    public class ActivityItem
    {
        [JsonProperty("activity_id")]
        public int ActivityId { get; set; }

        [JsonProperty("user_id")]
        public int UserId { get; set; }

        /// <summary>
        /// A single timestamp, unlike ActivityRangeItem, which has a start and end pair.
        /// </summary>
        [JsonProperty("activity_time")]
        public DateTime ActivityTime { get; set; }

        [JsonProperty("activity_type")]
        public ActivityType ActivityType { get; set; }

        [JsonProperty("activity_metadata")]
        public string ActivityMetadata { get; set; }


        [JsonProperty("license_id")]
        public int LicenseId { get; set; }

        [JsonProperty("license_metadata")]
        public string LicenseMetadata { get; set; }


        [JsonProperty("product_id")]
        public int ProductId { get; set; }

        [JsonProperty("product_metadata")]
        public string ProductMetadata { get; set; }

        [JsonProperty("user_metadata")]
        public string UserMetadata { get; set; }
                
        /// <summary>
        /// With default settings this arrives as the ProviderType number; for example, 4 stands for
        /// SmartActivity.
        /// </summary>
        [JsonProperty("provider_type")]
        public ProviderType ProviderType { get; set; }
    }

    public class GetUnsyncedActivitiesResponse
    {
        [JsonProperty("items")]
        public List<ActivityItem> Items { get; set; }
    }
}

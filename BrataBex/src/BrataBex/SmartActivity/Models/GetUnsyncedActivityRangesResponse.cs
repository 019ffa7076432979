/*
 * Reads a list of activity spans. Each span has start and end times plus the license, product and
 * user metadata strings and the ProviderType, mirroring ActivityItem but with no activity type
 * field.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BrataBex.SmartActivity.Models
{
    public class ActivityRangeItem
    {
        [JsonProperty("activity_range_id")]
        public int ActivityRangeId { get; set; }

        [JsonProperty("user_id")]
        public int UserId { get; set; }

        /// <summary>
        /// Nothing here checks that ActivityStart precedes ActivityEnd; both hold the DateTime
        /// values exactly as parsed.
        /// </summary>
        [JsonProperty("activity_start")]
        public DateTime ActivityStart { get; set; }

        [JsonProperty("activity_end")]
        public DateTime ActivityEnd { get; set; }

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
        /// Defaults to None (0) when the JSON omits provider_type.
        /// </summary>
        [JsonProperty("provider_type")]
        public ProviderType ProviderType { get; set; }

    }
        
    public class GetUnsyncedActivityRangesResponse
    {
        [JsonProperty("items")]
        public List<ActivityRangeItem> Items { get; set; }
    }
}

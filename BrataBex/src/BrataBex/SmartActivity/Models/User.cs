/*
 * JSON model of a user registered under a license, with the device, account and workstation
 * details stored for it.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class User : ModelBase
    {
        [JsonProperty("user_id")]
        public int UserId { get; set; }

        [JsonProperty("license_id")]
        public int LicenseId { get; set; }

        /// <summary>
        /// JsonIgnore wins over JsonProperty, so Newtonsoft.Json neither writes nor reads this
        /// value.
        /// </summary>
        [JsonProperty("user_device_key")]
        [JsonIgnore]
        public string UserDeviceKey { get; set; }

        [JsonProperty("user_sid")]
        public string UserSID { get; set; }

        [JsonProperty("workstation_name")]
        public string WorkstationName { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("metadata")]
        public string Metadata { get; set; }
    }
}

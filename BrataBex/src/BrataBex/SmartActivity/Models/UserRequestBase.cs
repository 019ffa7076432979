/*
 * User fields sent on add or update. AddUserRequest also sends the device key, SID and workstation
 * name, which updates cannot change through this type.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class UserRequestBase
    {
        /// <summary>
        /// Non-nullable, so an unset license id is sent as 0.
        /// </summary>
        [JsonProperty("license_id")]
        public int LicenseId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("metadata")]
        public string Metadata { get; set; }
    }


    public class AddUserRequest : UserRequestBase
    {
        [JsonProperty("user_device_key")]
        public string UserDeviceKey { get; set; }

        [JsonProperty("user_sid")]
        public string UserSID { get; set; }

        [JsonProperty("workstation_name")]
        public string WorkstationName { get; set; }
    }
}

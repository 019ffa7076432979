/*
 * Reads a JSON reply holding one user_id integer value.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class AddOrUpdateUserResponse
    {
        [JsonProperty("user_id")]
        public int UserId { get; set; }
    }
}

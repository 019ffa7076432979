/*
 * Reads a JSON reply whose single field is contact_id.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class AddOrUpdateContactResponse
    {
        [JsonProperty("contact_id")]
        public int ContactId { get; set; }
    }
}

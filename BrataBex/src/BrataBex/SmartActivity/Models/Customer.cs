/*
 * JSON model of a customer with its id, name and email. CustomerWithDetails extends it with nested
 * lists.
 */
using System.Net.NetworkInformation;
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class Customer : ModelBase
    {
        [JsonProperty("customer_id")]
        public int CustomerId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }
    }
}

/*
 * Reads a JSON reply carrying one customer_id integer.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class AddOrUpdateCustomerResponse
    {
        [JsonProperty("customer_id")]
        public int CustomerId { get; set; }
    }
}

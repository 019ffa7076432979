/*
 * Reads a JSON reply carrying just the product_id integer.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class AddOrUpdateProductResponse
    {
        [JsonProperty("product_id")]
        public int ProductId { get; set; }
    }
}

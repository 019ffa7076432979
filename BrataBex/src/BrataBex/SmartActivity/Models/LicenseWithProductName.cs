/*
 * A License plus the product's name, as one flat JSON object.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class LicenseWithProductName : License
    {
        [JsonProperty("product_name")]
        public string ProductName { get; set; }
    }
}

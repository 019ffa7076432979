/*
 * Product fields sent on add or update. Unlike the license request none are nullable, so an unset
 * Price is sent as 0 and ProviderType as None.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class ProductRequestBase
    {

        [JsonProperty("provider_type")]
        public ProviderType ProviderType { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("price")]
        public decimal Price { get; set; }

        [JsonProperty("metadata")]
        public string Metadata { get; set; }
    }

    public class AddProductRequest : ProductRequestBase
    {
        
    }
}

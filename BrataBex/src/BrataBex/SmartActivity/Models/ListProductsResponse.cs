/*
 * Reply wrapping the products list, null when the JSON has no products key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrataBex.SmartActivity.Models
{
    public class ListProductsResponse
    {
        [JsonProperty("products")]
        public List<Product> Products { get; set; }
    }
}

/*
 * Reads a JSON reply holding only an address_id integer.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class AddOrUpdateAddressResponse
    {
        [JsonProperty("address_id")]
        public int AddressId { get; set; }
    }
}

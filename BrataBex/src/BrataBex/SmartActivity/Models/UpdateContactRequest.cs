/*
 * A contact update that, unlike AddContactRequest, also carries customer_id.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class UpdateContactRequest : ContactRequestBase
    {
        [JsonProperty("customer_id")]
        public int CustomerId { get; set; }
    }
}

/*
 * Name and email sent for a customer. AddCustomerRequest and UpdateCustomerRequest add no further
 * fields.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class CustomerRequestBase
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }
    }

    public class AddCustomerRequest : CustomerRequestBase
    {
    }
}

/*
 * Reply wrapping the customers list, which stays null if the JSON omits it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrataBex.SmartActivity.Models
{
    public class ListCustomersResponse
    {
        [JsonProperty("customers")]
        public List<Customer> Customers { get; set; }
    }
}

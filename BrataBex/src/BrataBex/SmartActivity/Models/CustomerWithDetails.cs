/*
 * Extends Customer with its addresses, contacts, users and licenses as nested JSON lists. A list
 * absent from the JSON stays null rather than empty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrataBex.SmartActivity.Models
{
    public class CustomerWithDetails : Customer
    {
        [JsonProperty("addresses")]
        public List<Address> Addresses { get; set; }

        [JsonProperty("contacts")]
        public List<Contact> Contacts { get; set; }

        [JsonProperty("users")]
        public List<User> Users { get; set; }

        [JsonProperty("licenses")]
        public List<LicenseWithProductName> Licenses { get; set; }
    }
}

/*
 * Adds the customer's name and the registered User entries to a license that already carries its
 * product name.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BrataBex.SmartActivity.Models
{
    public class LicenseWithProductNameAndRegistrations : LicenseWithProductName
    {
        [JsonProperty("customer_name")]
        public string CustomerName { get; set; }

        [JsonProperty("registrations")]
        public List<User> Registrations { get;set; }
    }
}

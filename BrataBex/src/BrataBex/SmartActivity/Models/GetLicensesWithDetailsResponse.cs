/*
 * Wraps a licenses list whose items add the product name, customer name and registered users to
 * License.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class GetLicensesWithDetailsResponse
    {
        [JsonProperty("licenses")]
        public List<LicenseWithProductNameAndRegistrations> Licenses { get; set; }
    }
}

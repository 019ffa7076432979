/*
 * JSON model of a stored address linked to a customer by CustomerId. Besides the fields
 * AddressRequestBase sends, it has its own AddressId and the ModelBase timestamps.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class Address : ModelBase
    {
        [JsonProperty("address_id")]
        public int AddressId { get; set; }

        [JsonProperty("customer_id")]
        public int CustomerId { get; set; }

        [JsonProperty("company_name")]
        public string CompanyName { get; set; }

        [JsonProperty("address_street")]
        public string AddressStreet { get; set; }

        [JsonProperty("address_zip")]
        public string AddressZIP { get; set; }

        [JsonProperty("address_city")]
        public string AddressCity { get; set; }

        /// <summary>
        /// Plain string, and nothing here checks its length or format.
        /// </summary>
        [JsonProperty("address_countrycode")]
        public string AddressCountryCode { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Non-nullable, so a missing weighting reads as 0.
        /// </summary>
        [JsonProperty("weighting")]
        public int Weighting { get; set; }
    }
}

/*
 * Carries the editable address fields sent when adding or updating an address. AddAddressRequest
 * adds nothing, so both request kinds use the same JSON names as Address, without address_id and
 * customer_id.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class AddressRequestBase
    {
        [JsonProperty("company_name")]
        public string CompanyName { get; set; }

        [JsonProperty("address_street")]
        public string AddressStreet { get; set; }

        [JsonProperty("address_zip")]
        public string AddressZIP { get; set; }

        [JsonProperty("address_city")]
        public string AddressCity { get; set; }

        /// <summary>
        /// ISO 3166-1 Alpha 3  https://en.wikipedia.org/wiki/ISO_3166-1_alpha-3
        /// </summary>
        [JsonProperty("address_countrycode")]
        public string AddressCountryCode { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Non-nullable, so an unset weighting is sent as 0.
        /// </summary>
        [JsonProperty("weighting")]
        public int Weighting { get; set; }
    }

    public class AddAddressRequest : AddressRequestBase
    {
    }
}

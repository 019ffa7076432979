/*
 * JSON model of a license granted to a customer for a product. It holds a Guid key, a validity
 * window that may be open-ended and a count of allowed registrations, plus UserMetadata, which
 * JsonIgnore keeps out of the JSON.
 */
using Newtonsoft.Json;
using System;

namespace BrataBex.SmartActivity.Models
{
    public class License : ModelBase
    {
        public License()
        {

        }

        [JsonProperty("license_id")]
        public int LicenseId { get; set; }

        [JsonProperty("license_key")]
        public Guid LicenseKey { get; set; }

        [JsonProperty("customer_id")]
        public int CustomerId { get; set; }

        [JsonProperty("product_id")]
        public int ProductId { get; set; }

        [JsonProperty("valid_from")]
        public DateTime ValidFrom { get; set; }

        /// <summary>
        /// Nullable, so a license with no end has ValidTo null, while ValidFrom, being
        /// non-nullable, falls back to DateTime.MinValue when absent.
        /// </summary>
        [JsonProperty("valid_to")]
        public DateTime? ValidTo { get; set; }

        [JsonProperty("price")]
        public decimal Price { get; set; }

        [JsonProperty("metadata")]
        public string Metadata { get; set; }

        /// <summary>
        /// Anzahl der Registrierungen, die diese Lizenz haben kann
        /// </summary>
        [JsonProperty("users")]
        public int Users { get; set; }

        [JsonIgnore]
        public string UserMetadata { get; set; }
    }
}

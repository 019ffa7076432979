using Newtonsoft.Json;
using System;

namespace BrataBex.SmartActivity.Models
{
    /// <summary>
    /// License fields sent on add or update. All of them are nullable, so unset values go out as
    /// JSON null unless the serializer settings drop nulls. AddLicenseRequest also sends the
    /// product id.
    /// </summary>
    public class LicenseRequestBase
    {

        [JsonProperty("valid_from")]
        public DateTime? ValidFrom { get; set; }

        [JsonProperty("valid_to")]
        public DateTime? ValidTo { get; set; }

        [JsonProperty("price")]
        public decimal? Price { get; set; }

        [JsonProperty("metadata")]
        public string Metadata { get; set; }

        [JsonProperty("users")]
        public int? Users { get; set; }
    }

    public class AddLicenseRequest : LicenseRequestBase
    {
        [JsonProperty("product_id")]
        public int ProductId { get; set; }
    }
}

/*
 * Reads a JSON reply whose only field is a Guid license key.
 */
using System;
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class AddOrUpdateLicenseResponse
    {
        [JsonProperty("license_key")]
        public Guid LicenseKey { get; set; }
    }
}

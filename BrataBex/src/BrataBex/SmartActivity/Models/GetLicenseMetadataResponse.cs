/*
 * Reply holding a single boolean flag, which is false when the JSON omits it.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class GetLicenseMetadataResponse
    {
        [JsonProperty("supports_selectline")]
        public bool SupportsSelectLine { get; set; }
    }
}

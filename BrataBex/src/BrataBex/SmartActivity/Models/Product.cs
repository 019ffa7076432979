/*
 * Defines the ProviderType kinds and the JSON product model, which carries one of them along with
 * its name, price and metadata.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    /// <summary>
    /// Members take 0 to 9 in order and, with default settings, travel as those numbers, so
    /// inserting a member shifts the numbers of all that follow.
    /// </summary>
    public enum ProviderType
    {
        None,
        TimeCard10,
        BrowserExtension,
        QRCodeTimeTracking,
        SmartActivity,
        TC10DoorOpener,
        TC10FingerprintAPI,
        TC10ProjectNotificationWorker,
        TimeCard2SelectLine,
        SAPBusinessOneSync
    }

    public class Product : ModelBase
    {
        [JsonProperty("product_id")]
        public int ProductId { get; set; }

        [JsonProperty("provider_type")]
        public ProviderType ProviderType { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("price")]
        public decimal Price { get; set; }

        [JsonProperty("metadata")]
        public string Metadata { get; set; }
    }
}

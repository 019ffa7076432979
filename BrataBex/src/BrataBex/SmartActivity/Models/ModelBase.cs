/*
 * Base for stored models. CreatedAt is non-nullable and falls back to DateTime.MinValue if absent,
 * while UpdatedAt is nullable.
 */
using Newtonsoft.Json;
using System;

namespace BrataBex.SmartActivity.Models
{
    public class ModelBase
    {
        [JsonProperty("created_at")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("updated_at")]
        public DateTime? UpdatedAt { get; set; }
    }
}

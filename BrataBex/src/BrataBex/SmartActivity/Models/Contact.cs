/*
 * Models a customer's contact entry as JSON and supplies name conversions for its ContactType,
 * mirroring the ActivityType helpers.
 */
using Newtonsoft.Json;
using System;

namespace BrataBex.SmartActivity.Models
{
    public enum ContactType
    {
        Email,
        Phone,
        Mobile,
        Fax,
        Internet,

        /// <summary>
        /// Fixed at 99 while the other members take 0 to 4, so adding a member after Internet
        /// leaves Unknown's number unchanged.
        /// </summary>
        Unknown = 99
    }

    public static class ContactHelper
    {
        public static string ToContactString(this ContactType type)
        {
            return Enum.GetName(typeof(ContactType), type);
        }

        /// <summary>
        /// Enum.Parse throws on null, empty, unknown or wrongly cased names, and all of these map
        /// to Unknown. The text "99" parses to Unknown as well.
        /// </summary>
        public static ContactType ToContactType(this string value)
        {
            try
            {
                return (ContactType)Enum.Parse(typeof(ContactType), value);
            }
            catch
            {
                return ContactType.Unknown;
            }
        }
    }

    public class Contact : ModelBase
    {
        [JsonProperty("contact_id")]
        public int ContactId { get; set; }

        [JsonProperty("customer_id")]
        public int CustomerId { get; set; }

        [JsonProperty("contact_type")]
        public ContactType ContactType { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("weighting")]
        public int Weighting { get; set; }
    }
}

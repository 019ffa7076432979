/*
 * Holds the contact fields sent when adding or updating a contact. AddContactRequest adds none,
 * while UpdateContactRequest also sends customer_id.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class ContactRequestBase
    {
        [JsonProperty("contact_type")]
        public ContactType ContactType { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("weighting")]
        public int Weighting { get; set; }
    }


    public class AddContactRequest : ContactRequestBase
    {
      
    }
}

using Newtonsoft.Json;

namespace SmartActivityModelLib.TimeCard10.Models
{
    public class FreeField
    {
        /// <summary>
        /// provided by getFreefields where item name == "WWF_FreefieldId"
        /// </summary>
        public int FreeFieldId { get; set; }

        /// <summary>
        /// Always returns an empty string, whatever is set elsewhere.
        /// </summary>
        public string Name { get { return ""; } }

        public string Value { get; set; }
    }
}

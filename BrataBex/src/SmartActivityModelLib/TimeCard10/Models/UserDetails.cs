/*
 * Holds person and user ids and names as public fields, which keep their default values until
 * assigned.
 */
namespace SmartActivityModelLib.TimeCard10.Models
{
    public class UserDetails
    {
        public int PersonId;
        public string PersonFullName;
        public int PersonDeupityId;
        public int UserId;
        public string UserName;
        public int UserProfileId;

        public UserDetails()
        {

        }
    }
}

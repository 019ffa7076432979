/*
 * A user update with the base fields only; the device key, SID and workstation name are excluded.
 */
namespace BrataBex.SmartActivity.Models
{
    public class UpdateUserRequest : UserRequestBase
    {

    }
}

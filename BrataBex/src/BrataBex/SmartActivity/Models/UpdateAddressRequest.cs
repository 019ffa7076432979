/*
 * Sends the same address fields as AddressRequestBase, adding none.
 */
namespace BrataBex.SmartActivity.Models
{
    public class UpdateAddressRequest : AddressRequestBase
    {
    }
}

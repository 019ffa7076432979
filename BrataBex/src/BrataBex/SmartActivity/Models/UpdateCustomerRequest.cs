/*
 * Sends only the name and email taken from CustomerRequestBase.
 */
namespace BrataBex.SmartActivity.Models
{
    public class UpdateCustomerRequest : CustomerRequestBase
    {
    }
}

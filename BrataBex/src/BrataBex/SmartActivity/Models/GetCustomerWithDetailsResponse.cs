/*
 * Adds nothing to CustomerWithDetails, so the reply fills those same fields.
 */
namespace BrataBex.SmartActivity.Models
{
    public class GetCustomerWithDetailsResponse : CustomerWithDetails
    {
    }
}

/*
 * Sends the four product fields of ProductRequestBase and nothing more.
 */
namespace BrataBex.SmartActivity.Models
{
    public class UpdateProductRequest : ProductRequestBase
    {

    }
}

/*
 * Empty reply type that maps no JSON fields at all.
 */
namespace BrataBex.SmartActivity.Models
{
    public class DeleteProductResponse { }
}

/*
 * Empty reply type that maps no JSON fields and carries no data.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class DeleteAddressResponse { }
}

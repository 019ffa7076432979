/*
 * A license update with only the nullable base fields and no product_id.
 */
using Newtonsoft.Json;

namespace BrataBex.SmartActivity.Models
{
    public class UpdateLicenseRequest : LicenseRequestBase
    {
     
    }
}

/*
 * Empty result type with no fields, so no reply data is kept.
 */
namespace SmartActivityModelLib.TimeCard10.Models
{
    public class NewBookingResult
    {

    }
}

/*
 * The existing and new booking codes diverge from 3 up; for example, Projektbeginn is 3 in one
 * enum and 4 in the other.
 */
namespace SmartActivityModelLib.TimeCard10.Models
{
    public enum ExistingBookingType
    {
        Unset = 0,
        Kommen = 1,
        Gehen = 2,
        Projektbeginn = 3,
        Projektende = 4
    }

    public enum NewBookingType
    {
        Unset = 0,
        Kommen = 1,
        Gehen = 2,
        GehenMitGrund = 3,
        Projektbeginn = 4,
        Projektende = 5
    }
}

/*
 * Result codes: SUCCESS is 0 and ERROR_UNKNOWN is 1, and the rest are fixed numbers from 50001 up.
 */
namespace BrataBex.SmartActivity.Models
{
    public enum RequestResult
    {
        SUCCESS,
        ERROR_UNKNOWN,

        InvalidParameter = 50001,
        InsufficientPermissions = 50002,
        InvalidItemId = 50003,
        LimitExceeded = 50005,
        InvalidToken = 50006,
    }
}

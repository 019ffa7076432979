/*
 * Builds the body for creating a booking. The constructor stores the time and type in private
 * fields, and getter-only properties turn them into the strings that are sent. BookingDate and
 * BookingTime are computed on each read from the same stored DateTime, and Type gives the booking
 * type's number as text.
 */
using System.Globalization;
using Newtonsoft.Json;
using System;

namespace SmartActivityModelLib.TimeCard10.Models
{
    public class NewBookingRequest
    {
        public int PersonId { get; set; }

        /// <summary>
        /// UTC
        /// </summary>
        [JsonIgnore]
        public DateTime BookingDateTime
        {
            set { _BookingDateTime = value; }
        }

        public string BookingDate {
            get {
                var result = _BookingDateTime.Date;
                // ToUniversalTime leaves a Utc value alone but shifts a Local or Unspecified one,
                // so local midnight in a UTC+2 zone becomes 22:00 of the previous day.
                result = result.ToUniversalTime();
                return result.ToString("o", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Sends the time of day on top of DateTime.MinValue, marked as UTC in any time zone. For
        /// 14:30:15 the result is 0001-01-01T14:30:15Z.
        /// </summary>
        public string BookingTime {
            get {
                var result = DateTime.MinValue;
                result = DateTime.SpecifyKind(result, DateTimeKind.Utc);
                // Hour, minute and second come from the stored value without any conversion, and
                // milliseconds are dropped.
                result = result.AddHours(_BookingDateTime.Hour);
                result = result.AddMinutes(_BookingDateTime.Minute);
                result = result.AddSeconds(_BookingDateTime.Second);
                return result.ToString("o", CultureInfo.InvariantCulture);
            }
        }

        public bool UseServerTime { get; set; }

        [JsonIgnore]
        public NewBookingType BookingType {
            set { _BookingType = value; }
        }

        public string Type {
            // For example, GehenMitGrund gives "3".
            get { return ((int) _BookingType).ToString(); }
        }

        public int AbsenceId { get; set; } = -1;

        public int ProjectId { get; set; } = -1;

        public int WorkOperationId { get; set; } = -1;

        public string Comment { get; set; } = "";

        public string Longitude { get; set; } = "";

        public string Latitude { get; set; } = "";

        public string Accuracy { get; set; } = "";
        
        public NewBookingRequest(int personId, DateTime dateTime, NewBookingType type, double latitude, double longitude)
        {
            // Fixes the decimal point, so 48.137 is sent as "48.137" whatever the current culture.
            var numberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = "."
            };

            PersonId = personId;
            BookingDateTime = dateTime;
            BookingType = type;
            Latitude = latitude.ToString(numberFormat);
            Longitude = longitude.ToString(numberFormat);
        }

        #region Members
        private NewBookingType _BookingType;
        /// <summary>
        /// This initializer runs before the constructor body, which then overwrites the value.
        /// </summary>
        private DateTime _BookingDateTime = DateTime.UtcNow;
        #endregion
    }
}

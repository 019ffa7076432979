/*
 * Models a booking list returned in Data. Each booking has an id, a local timestamp, an existing
 * booking type and text fields for display.
 */
using System;

namespace SmartActivityModelLib.TimeCard10.Models {
    public class Booking {
        #region Properties
        public int ID {
            get; set;
        }

        public DateTime Timestamp {
            get; set;
        }

        /// <summary>
        /// ToUniversalTime treats an Unspecified value as local, so 09:00 in a UTC+1 zone gives
        /// 08:00. A Utc timestamp is returned unchanged.
        /// </summary>
        public DateTime TimestampUTC {
            get { return Timestamp.ToUniversalTime(); }
        }

        public string Info {
            get; set;
        }

        public string Color {
            get; set;
        }

        public ExistingBookingType Type {
            get; set;
        }

        public string Time {
            get; set;
        }

        public string Reason {
            get; set;
        }

        public int InconsistentType {
            get; set;
        }

        public string Comment {
            get; set;
        }
        #endregion
    }

    public class GetBookingsResult {
        public Booking[] Data { get; set; }
    }
}

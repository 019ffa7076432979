/*
 * Plain record of one activity booking: the session, UTC time and ActivityType, plus the user's
 * SID and name.
 */
using System;
using BrataBex.SmartActivity.Models;

namespace SmartActivityModelLib.IPCModels
{
    public class Booking
    {
        public int SessionID { get; set; }
        public DateTime TimestampUTC { get; set; }
        public ActivityType Type { get; set; }
        public string UserSid { get; set; }
        public string UserName { get; set; }
    }
}

/*
 * Converts an ActivityType to and from its name and derives the integer checksum that
 * TrackActivityRequest.IsValid checks.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BrataBex.SmartActivity.Models
{
    /// <summary>
    /// Enthält Extensions für den Umgang mit Aktivitäten, Änderungen bitte auch im Projekt SmartActivityModelLib übernehmen.
    /// </summary>
    public static class ActivityHelper
    {
        public static string ToActivityString(this ActivityType type)
        {
            return Enum.GetName(typeof(ActivityType), type);
        }

        /// <summary>
        /// A null, empty, misspelled or wrongly cased name makes Enum.Parse throw, and every such
        /// case yields Unknown.
        /// </summary>
        public static ActivityType ToActivityType(this string value)
        {
            try
            {
                return (ActivityType)Enum.Parse(typeof(ActivityType), value);
            }
            catch
            {
                return ActivityType.Unknown;
            }
        }

        public static int ComputeHash(this TrackActivityRequest request)
        {
            using (var alg = SHA256.Create())
            {
                // Only these three values feed the hash. For example, "dev1", Lock and 5 ticks
                // give "dev1Lock5", and the first four SHA-256 bytes of that text form the int.
                var hashString = string.Format("{0}{1}{2}", request.UserDeviceKey, request.ActivityType, request.ActivityTime.Ticks);
                return BitConverter.ToInt32(alg.ComputeHash(Encoding.UTF8.GetBytes(hashString)), 0);
            }
        }
    }
}

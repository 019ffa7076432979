using BrataBex.SmartActivity.Models;
using BrataBex.SmartActivity.Service;
using BrataBex.SmartActivity.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SmartActivityModelLib.TimeCard10.Models;
using System;
using System.Globalization;
using System.Threading;
using Xunit;

namespace BrataBex.SmartActivity.Tests
{
    public class ModelTests
    {
        [Fact]
        public void ModelsUseTheServersJsonNames()
        {
            var request = JObject.FromObject(new TrackActivityRequest { LicenseKey = Guid.Empty, UserSID = "S-1", ActivityType = ActivityType.Lock });
            Assert.Equal(Guid.Empty.ToString(), (string)request["license_id"]);
            Assert.Equal("S-1", (string)request["user_sid"]);
            Assert.Equal((int)ActivityType.Lock, (int)request["activity_type"]);

            var user = JObject.FromObject(new User { UserDeviceKey = "geheim", WorkstationName = "PC" });
            Assert.Null(user["user_device_key"]);
            Assert.Equal("PC", (string)user["workstation_name"]);

            var item = JsonConvert.DeserializeObject<GetUnsyncedActivitiesResponse>("{\"items\":[{\"activity_id\":7,\"activity_type\":3}]}").Items[0];
            Assert.Equal(7, item.ActivityId);
            Assert.Equal(ActivityType.SignOff, item.ActivityType);
            Assert.Equal(ProviderType.None, item.ProviderType);
        }

        [Fact]
        public void HelpersConvertNamesAndFallBackToUnknown()
        {
            Assert.Equal("Unlock", ActivityType.Unlock.ToActivityString());
            Assert.Equal(ActivityType.Unlock, "Unlock".ToActivityType());
            Assert.Equal(ActivityType.Unknown, "unlock".ToActivityType());
            Assert.Equal(ActivityType.Unknown, ((string)null).ToActivityType());
            Assert.Equal(ContactType.Fax, "Fax".ToContactType());
            Assert.Equal(ContactType.Unknown, "Brief".ToContactType());
            Assert.Equal("Mobile", ContactType.Mobile.ToContactString());
        }

        [Fact]
        public void TrackActivityRequestIsValidOnlyWithTheHashOfDeviceKeyTypeAndTime()
        {
            var request = new TrackActivityRequest { UserDeviceKey = "S-1", ActivityType = ActivityType.Active, ActivityTime = new DateTime(2026, 5, 4, 8, 0, 0) };
            request.Hash = request.ComputeHash();
            request.UserName = "max";
            Assert.True(request.IsValid);
            request.ActivityTime = request.ActivityTime.AddTicks(1);
            Assert.False(request.IsValid);
        }

        [Fact]
        public void NewBookingRequestSendsDateTimeTypeAndCoordinatesWithDotsInAnyCultureAndTimeZone()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            var zone = Environment.GetEnvironmentVariable("TZ");
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            // West of UTC, where DateTime.MinValue as local time lies hours after 00:00 UTC
            Environment.SetEnvironmentVariable("TZ", "America/New_York");
            TimeZoneInfo.ClearCachedData();
            try
            {
                var time = new DateTime(2026, 5, 4, 14, 30, 15);
                var json = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(new NewBookingRequest(3, time, NewBookingType.Gehen, 48.5, 9.25)), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
                Assert.Equal("2", (string)json["Type"]);
                Assert.Equal("48.5", (string)json["Latitude"]);
                Assert.Equal("9.25", (string)json["Longitude"]);
                Assert.Equal(time.Date.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture), (string)json["BookingDate"]);
                Assert.Equal(new TimeSpan(14, 30, 15), DateTime.Parse((string)json["BookingTime"], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind).TimeOfDay);
                Assert.Null(json["BookingType"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void GetUserInfoGivesTheUserAndSidOfASession()
        {
            WindowsSessionInfo.GetUserInfo(System.Diagnostics.Process.GetCurrentProcess().SessionId, out string userName, out string userSid);
            Assert.Equal(Environment.UserName, userName);
            Assert.Equal(UserInfo.UserSID, userSid);
        }
    }
}

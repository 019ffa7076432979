using BrataBex.SmartActivity.Common;
using BrataBex.SmartActivity.Models;
using SmartActivityModelLib.TimeCard10.Models;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using static BrataBex.SmartActivity.Tests.Helpers;

namespace BrataBex.SmartActivity.Tests
{
    /// <summary>
    /// Each test books on a day of its own, so that the timeCard 10 stand-in's bookings of one test
    /// don't meet another's.
    /// </summary>
    public class ReporterTests
    {
        [Fact]
        public async Task CreateBookingBooksKommenSkipsTheSameTypeAgainAndBooksGehen()
        {
            var day = new DateTime(2026, 3, 2);
            var reporter = new Reporter(SecuredConfiguration());
            await reporter.CreateBooking(ActivityType.Active, day.AddHours(8), "S-1", "max");
            await reporter.CreateBooking(ActivityType.Active, day.AddHours(9), "S-1", "max");
            await reporter.CreateBooking(ActivityType.Inactive, day.AddHours(17).AddMinutes(5), "S-1", "max");

            var bookings = BookingsOf(day);
            Assert.Equal("Kommen Gehen", string.Join(" ", bookings.Select(b => b.Type)));
            Assert.Equal(new[] { day.AddHours(8), day.AddHours(17).AddMinutes(5) }, bookings.Select(b => b.Timestamp));
        }

        [Theory]
        [InlineData(ActivityType.SignOn, ExistingBookingType.Kommen)]
        [InlineData(ActivityType.SignOff, ExistingBookingType.Gehen)]
        public async Task ActivitiesAreBookedAsKommenOrGehen(ActivityType activity, ExistingBookingType booked)
        {
            var day = new DateTime(2026, 4, 1).AddDays((int)activity);
            await new Reporter(SecuredConfiguration()).CreateBooking(activity, day.AddHours(10), "S-1", "max");
            Assert.Equal(booked, BookingsOf(day).Single().Type);
        }

        [Fact]
        public async Task TheDaysLastBookingDecidesWhetherToBook()
        {
            var day = new DateTime(2026, 3, 3);
            await new Reporter(SecuredConfiguration()).CreateBooking(ActivityType.Inactive, day.AddHours(7), "S-1", "max");
            // A new reporter has no cache and reads the day's last booking from timeCard 10.
            await new Reporter(SecuredConfiguration()).CreateBooking(ActivityType.Lock, day.AddHours(8), "S-1", "max");
            await new Reporter(SecuredConfiguration()).CreateBooking(ActivityType.Unlock, day.AddHours(9), "S-1", "max");
            Assert.Equal("Gehen Kommen", string.Join(" ", BookingsOf(day).Select(b => b.Type)));
        }

        [Fact]
        public async Task DemoModeBooksNothing()
        {
            var day = new DateTime(2026, 3, 4);
            var configuration = SecuredConfiguration();
            configuration.DemoMode = true;
            await new Reporter(configuration).CreateBooking(ActivityType.Active, day.AddHours(8), "S-1", "max");
            Assert.Empty(BookingsOf(day));
        }

        [Fact]
        public async Task RefusedCredentialsRaiseInvalidSettingsOfTimeCard10AndFailTheBooking()
        {
            var reporter = new Reporter(SecuredConfiguration("mmuster", "falsch"));
            Reporter.SettingsSource? source = null;
            reporter.OnInvalidSettings += (s, e) => source = s;
            await Assert.ThrowsAnyAsync<Exception>(() => reporter.CreateBooking(ActivityType.Active, new DateTime(2026, 3, 5, 8, 0, 0), "S-1", "max"));
            Assert.Equal(Reporter.SettingsSource.TimeCard10, source);
        }

        [Fact]
        public async Task QueuedBookingIsSentAndRemovedOnceTimeCard10TakesIt()
        {
            var day = new DateTime(2026, 3, 6);
            File.Delete(new Database().DatabaseFilePath);
            var unreachable = SecuredConfiguration();
            unreachable.TimeCard10.ApiBaseUrl = "https://localhost:1";
            var reporter = new Reporter(unreachable);

            await Assert.ThrowsAnyAsync<Exception>(() => reporter.CreateBooking(ActivityType.Active, day.AddHours(8), "S-1", "max"));
            Assert.Equal(day.AddHours(8), new Database().GetQueue().Single().ActivityTime);
            Assert.False(await reporter.ProcessQueueAsync());
            Assert.Single(new Database().GetQueue());

            await Assert.ThrowsAnyAsync<Exception>(() => reporter.CreateBooking(ActivityType.Active, day.AddHours(9), "S-1", "max"));
            reporter.HandleConfigurationChange(SecuredConfiguration());
            Assert.True(await reporter.ProcessQueueAsync());
            Assert.Empty(new Database().GetQueue());
            Assert.Equal(day.AddHours(8), BookingsOf(day).Single().Timestamp);
        }

        [Fact]
        public void HeartbeatIsKeptPerUserSid()
        {
            var reporter = new Reporter(SecuredConfiguration());
            reporter.SaveHeartbeat("S-1-5-21-7");
            Assert.True(WaitFor(() => reporter.GetLastHeartbeat().Any(h => h.UserSID == "S-1-5-21-7" && (DateTime.UtcNow - h.TimestampUTC).TotalMinutes < 1), 5));
            reporter.SaveHeartbeat("S-1-5-21-8");
            Assert.True(WaitFor(() => reporter.GetLastHeartbeat().Count(h => h.UserSID.StartsWith("S-1-5-21-")) == 2, 5));
        }

        [Fact]
        public void SecureSettingsAreStoredEncryptedAndOpenOnlyWithTheLicencesKey()
        {
            var configuration = SecuredConfiguration();
            configuration.WriteToFile();
            Assert.DoesNotContain("Geheim123", File.ReadAllText(configuration.SettingsFilePath));

            var read = new Configuration(true);
            Assert.True(read.IsValid);
            Assert.Equal("", read.TimeCard10.ApiPassword);
            Assert.False(read.ParseSecureSettings("ein-anderer-schluessel"));
            Assert.True(read.ParseSecureSettings(PasswordKey));
            Assert.Equal("Geheim123", read.TimeCard10.ApiPassword);

            Assert.False(read.CheckSettingsChanged());
            configuration.DemoMode = true;
            configuration.WriteToFile();
            Assert.True(read.CheckSettingsChanged());
        }
    }
}

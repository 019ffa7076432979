using Serilog;
using SmartActivityModelLib.TimeCard10.Models;
using System;
using System.Collections.Generic;
using System.Device.Location;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using ActType = BrataBex.SmartActivity.Models.ActivityType;
using BookingType = SmartActivityModelLib.TimeCard10.Models.NewBookingType;

namespace BrataBex.SmartActivity.Common
{
    public class TimeCard10Api : ApiBase
    {
        private int m_employeeId = -1;
        private readonly string m_username;
        private readonly string m_password;
        private readonly bool m_demoMode;

        private DateTime m_lastBookingTs = DateTime.MinValue;
        private BookingType m_lastBookingType = BookingType.Unset;

        public TimeCard10Api(string baseUrl, string username, string password, bool demoMode = false) : base(baseUrl)
        {
            m_username = username;
            m_password = password;
            m_demoMode = demoMode;
            m_client.DefaultRequestHeaders.Add("User-Agent", "Custom");
        }

        protected async Task ProcessException(string requestUri, HttpMethod method, HttpResponseMessage response)
        {
            HttpStatusCode statusCode = response.StatusCode;
            string responseText = "";
            string errorMessage = "";
            try
            {
                responseText = await response.Content.ReadAsStringAsync();
                errorMessage = responseText ?? "";
                return;
            }
            catch (Exception ex)
            {
                Logging.Warning("Could not parse request result " + responseText + ". " + ex.Message);
                errorMessage = $"status code {statusCode}. Body: {responseText}";
                return;
            }
            finally
            {
                throw new HttpRequestException($"{method} request to {requestUri} failed with {errorMessage}");
            }
        }

        private BookingType MapType(ActType type)
        {
            switch (type)
            {
                case ActType.Active:
                case ActType.SignOn:
                case ActType.Unlock:
                    return BookingType.Kommen;

                case ActType.Inactive:
                case ActType.SignOff:
                case ActType.Lock:
                    return BookingType.Gehen;

                default:
                    return BookingType.Unset;
            }
        }

        private bool BookingTypesMatch(BookingType newBookingType, ExistingBookingType existingBookingType)
        {
            switch (newBookingType)
            {
                case BookingType.Kommen:
                    return existingBookingType == ExistingBookingType.Kommen;

                case BookingType.Gehen:
                case BookingType.GehenMitGrund:
                    return existingBookingType == ExistingBookingType.Gehen;

                case BookingType.Projektbeginn:
                    return existingBookingType == ExistingBookingType.Projektbeginn;

                case BookingType.Projektende:
                    return existingBookingType == ExistingBookingType.Projektende;

                default:
                    // Cannot match unknown and invalid types
                    return false;
            }
        }

        private ExistingBookingType GetCounterPart(BookingType newBookingType)
        {
            switch (newBookingType)
            {
                case BookingType.Kommen:
                    return ExistingBookingType.Kommen;

                case BookingType.Gehen:
                case BookingType.GehenMitGrund:
                    return ExistingBookingType.Gehen;

                case BookingType.Projektbeginn:
                    return ExistingBookingType.Projektbeginn;

                case BookingType.Projektende:
                    return ExistingBookingType.Projektende;

                default:
                    // Cannot match unknown and invalid types
                    return ExistingBookingType.Unset;
            }
        }

        /// <summary>
        /// Makes sure we have an authenticated session
        /// The host will save the cookie and we just need to make sure to set the Custom Header
        /// in the inherited client and do some logging in, when a request fails with the appropriate error code.
        /// </summary>
        /// <param name="enforceAuthentication">Set to true, if the session should be ignored and a new authentication should be triggered. This helps when you change roles and want to verify that the credentials are valid in the API</param>
        /// <exception cref="UnauthorizedAccessException">Thrown, when the login data could not be fetched, because authentication failed</exception>
        public async Task<bool> EnsureAuthenticatedAsync(bool enforceAuthentication = false)
        {
            Logging.Verbose($"Ensuring Authentication (enforced: {enforceAuthentication})...");

            if (m_employeeId > 0 && !enforceAuthentication)
            {
                if (Cookies.Any(c => c.Name == ".ASPXAUTH" && !c.Expired))
                {
                    return true;
                }
            }

            Logging.Verbose($"Not Authenticated. Sending Auth Request...");

            // Verify that we can login and fetch the current personinfo
            await Login();
            var person = await GetPersonalInfo();

            if (person != null)
            {
                m_employeeId = person.PersonId;
                return true;
            }

            throw new UnauthorizedAccessException("Unable to authenticate!");
        }

        private async Task<BookingInfo> GetLastBookingByDate(DateTime date)
        {
            // Simple caching mechanism that will prevent an API call in the next 15 seconds
            if (m_lastBookingType != BookingType.Unset && m_lastBookingTs.AddSeconds(15) > DateTime.UtcNow)
            {
                return new BookingInfo
                {
                    Timestamp = m_lastBookingTs,
                    Type = GetCounterPart(m_lastBookingType)
                };
            }

            var bookings = await GetBookingsAsync(date);
            var lastBooking = bookings.Data
                .Where(b => b.Type == ExistingBookingType.Kommen || b.Type == ExistingBookingType.Gehen)
                .LastOrDefault();

            if (lastBooking == null)
            {
                return null;
            }

            return new BookingInfo
            {
                Timestamp = lastBooking.TimestampUTC,
                Type = lastBooking.Type
            };
        }

        /// <summary>
        /// Logs in with the issues username and password
        /// Will set the cookies in the underlying client, if successful.
        /// </summary>
        public async Task Login()
        {
            // Apparently the login AJAX controller does not return any json, it returns a redirect (302)
            await PostSimpleFormAsync("/Home/Login", new Dictionary<string, string>
            {
                { "Username", m_username },
                { "Password", m_password }
            });
        }

        public async Task<UserDetails> GetPersonalInfo()
        {
            var response = await GetAsync<UserDetails>("/Persons/GetLoginData");
            if (response != null && response.PersonId > 0)
            {
                return response;
            }
            return null;
        }

        public async Task ProcessBookingAsync(Database.Activity activity, GeoCoordinate location)
        {
            Logging.Verbose($"Processing booking of type {activity.ActivityType} for {activity.ActivityTime}");
            try
            {
                var newBookingType = MapType(activity.ActivityType);
                var activityTime = activity.ActivityTime;

                var date = activityTime.Date;

                var lastBooking = await GetLastBookingByDate(date);
                if (!(lastBooking != null && BookingTypesMatch(newBookingType, lastBooking.Type)))
                {
                    if (m_demoMode)
                    {
                        Logging.Information($"DEMO MODE BOOKING: {activityTime.ToString("yyyy-MM-dd HH:mm:ss")} {newBookingType}");
                    }
                    else
                    {
                        Logging.Verbose($"New Booking of type: {newBookingType}");
                        await NewBookingAsync(activityTime, newBookingType, location);
                    }
                    // Save the last action, so we know how long we skip api requests based on the same event
                    m_lastBookingType = newBookingType;
                    m_lastBookingTs = DateTime.UtcNow;
                    return;
                }

                Logging.Verbose($"Skipping booking, because booking of type {newBookingType} already exists (Time: {lastBooking.Timestamp})");
            }
            catch (UnauthorizedAccessException e)
            {
                OnInvalidSettings(e);
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Gets a list of all bookigns
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public async Task<GetBookingsResult> GetBookingsAsync(DateTime date, int attempt = 1)
        {
            await EnsureAuthenticatedAsync();
            return await GetAsync<GetBookingsResult>($"/Bookings/GetBookings?employeeId={m_employeeId}&date={date.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture)}");
        }

        /// <summary>
        /// Book new action
        /// </summary>
        /// <param name="activityTime"></param>
        /// <param name="bookingType"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public async Task NewBookingAsync(DateTime activityTime, BookingType bookingType, GeoCoordinate location)
        {
            await EnsureAuthenticatedAsync();
            var newBooking = new NewBookingRequest(m_employeeId, activityTime, bookingType, location.Latitude, location.Longitude);
            await PostAsync<NewBookingRequest, NewBookingResult>("/Bookings/AddBooking", newBooking);
        }

        /// <summary>
        /// Small private class to hold Information about the last Booking by date
        /// </summary>
        private class BookingInfo
        {
            public DateTime Timestamp;
            public ExistingBookingType Type;
        }
    }
}

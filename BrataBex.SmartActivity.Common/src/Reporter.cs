using Newtonsoft.Json;
using BrataBex.SmartActivity.Models;
using SmartActivityModelLib.TimeCard10.Models;
using System;
using System.Collections.Generic;
using System.Device.Location;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace BrataBex.SmartActivity.Common
{
    public class Reporter
    {
        public delegate void InvalidSettings(SettingsSource source, Exception exception);

        public enum SettingsSource
        {
            TimeCard10,
            SmartActivity
        }

        private static SemaphoreSlim s_semaphore = new SemaphoreSlim(1, 1);
        private SmartActivityApi m_smartActivityApi;

        private TimeCard10Api m_timeCard10Api;

        private Configuration m_configuration;
        private readonly Database m_database;

        public event InvalidSettings OnInvalidSettings;
        private string ActivityInfoFilePath
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmartActivity.dt");
            }
        }
        private GeoCoordinate m_lastPosition = new GeoCoordinate(34.5531284, 18.0480105);
        private readonly GeoCoordinateWatcher m_watcher = new GeoCoordinateWatcher();

        public Reporter(Configuration configuration)
        {
            m_database = new Database();
            m_watcher.PositionChanged += watcher_PositionChanged;
            m_watcher.Start();
            HandleConfigurationChange(configuration);
        }

        private void watcher_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            m_lastPosition = e.Position.Location;
        }

        public bool BookInactivity
        {
            get
            {
                return m_configuration?.BookableActions?.Inactivity ?? true;
            }
        }

        public bool BookSignOnOff
        {
            get
            {
                return m_configuration?.BookableActions?.SignOnOff ?? true;
            }
        }

        public bool BookLockUnlock
        {
            get
            {
                return m_configuration?.BookableActions?.LockUnlock ?? true;
            }
        }

        public bool BookSuspendWakeUp
        {
            get
            {
                return m_configuration?.BookableActions?.SuspendWakeUp ?? true;
            }
        }

        public bool BookShutdown
        {
            get
            {
                return m_configuration?.BookableActions?.Shutdown ?? true;
            }
        }

        public bool CheckSettingsChanged()
        {
            return m_configuration?.CheckSettingsChanged() ?? false;
        }

        public void HandleConfigurationChange(Configuration configuration)
        {
            if (configuration.SmartActivity.IsValid)
            {
                if (m_smartActivityApi != null)
                {
                    m_smartActivityApi.OnInvalidSettingsEvent -= OnInvalidSmartActivitySettings;
                    m_smartActivityApi.Dispose();
                }
                m_smartActivityApi = new SmartActivityApi(configuration.SmartActivity.ApiBaseUrl
                    , configuration.SmartActivity.LicenseKey.ToString());
                m_smartActivityApi.OnInvalidSettingsEvent += OnInvalidSmartActivitySettings;
            }

            if (configuration.TimeCard10.IsValid)
            {
                if (m_timeCard10Api != null)
                {
                    m_timeCard10Api.OnInvalidSettingsEvent -= OnInvalidTimeCard10Settings;
                    m_timeCard10Api.Dispose();
                }
                m_timeCard10Api = new TimeCard10Api(configuration.TimeCard10.ApiBaseUrl
                    , configuration.TimeCard10.ApiUsername
                    , configuration.TimeCard10.ApiPassword
                    , configuration.DemoMode);
                m_timeCard10Api.OnInvalidSettingsEvent += OnInvalidTimeCard10Settings;
            }

            m_configuration = configuration;
        }

        private void OnInvalidSmartActivitySettings(Exception exception)
        {
            Logging.Error("Error authenticating with SmartActivity API. " + exception.Message);
            OnInvalidSettings?.Invoke(SettingsSource.SmartActivity, exception);
        }

        private void OnInvalidTimeCard10Settings(Exception exception)
        {
            Logging.Error("Error authenticating with timeCard 10 API. " + exception.Message);
            OnInvalidSettings?.Invoke(SettingsSource.TimeCard10, exception);
        }

        public async Task<string> VerifyLicenseRetrievePasswordKey()
        {
            var response = await m_smartActivityApi.VerifyLicense();
            return response?.PasswordKey;
        }

        /// <summary>
        /// Safely (could result in exception of file in use etc) saves a hearbeat for windows SID and UTC now
        /// </summary>
        /// <param name="userSid">Windows SID, can be any string, but should be unique</param>
        public void SaveHeartbeat(string userSid)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    m_database.SaveHeartbeat(userSid);
                }
                catch (Exception ex)
                {
                    Logging.Error("Error saving heartbeat to local database " + m_database.DatabaseFilePath + ". " + ex.Message);
                }
            });
        }

        public IEnumerable<Database.HeartBeat> GetLastHeartbeat()
        {
            foreach (var rec in m_database.GetLastHeartbeat())
            {
                yield return rec;
            }
        }

        public async Task<bool> ProcessQueueAsync()
        {
            await s_semaphore.WaitAsync();
            try
            {
                if (!FetchQueue())
                {
                    return true;
                }
                var hasErrors = false;
                Logging.Verbose("Processing Queue...");
                foreach (var activity in m_database.GetQueue())
                {
                    try
                    {
                        await m_timeCard10Api.ProcessBookingAsync(activity, m_lastPosition);
                        m_database.DeleteActivity(activity.Id);
                    }
                    catch (Exception ex)
                    {
                        Serilog.Log.Information("Couldn't report queued activity to API. " + ex.Message);
                        hasErrors = true;
                    }
                }

                return !hasErrors;
            }
            finally
            {
                s_semaphore.Release();
            }
        }


        public async Task CreateBooking(ActivityType activityType, DateTime dateTime, string userSid, string userName)
        {
            var activity = new Database.Activity
            {
                UserDeviceKey = userSid,
                UserSID = userSid,
                UserName = userName,
                WorkstationName = UserInfo.WorkstationName,
                ActivityType = activityType,
                ActivityTime = dateTime
            };

            try
            {
                await m_timeCard10Api.ProcessBookingAsync(activity, m_lastPosition);
            }
            catch
            {
                Logging.Information("Error saving booking to API. Adding it to local database instead");

                try
                {
                    m_database.AddActivity(activity);
                    WriteActivityInfoFile();
                }
                catch (Exception ex)
                {
                    Serilog.Log.Error($"Error adding new activity {activityType} to local database. " + ex.Message);
                }
                throw new Exception("Unable to create booking");
            }
        }

        private bool FetchQueue()
        {
            if (File.Exists(ActivityInfoFilePath))
            {
                DeleteActivityInfoFile();
                return true;
            }

            return false;
        }


        private void DeleteActivityInfoFile()
        {
            try
            {
                File.Delete(ActivityInfoFilePath);
            }
            catch (Exception ex)
            {
                Logging.Error("Unable to delete activityinfo file. " + ex.Message);
            }
        }

        private void WriteActivityInfoFile()
        {
            if (File.Exists(ActivityInfoFilePath))
            {
                return;
            }

            try
            {
                File.WriteAllText(ActivityInfoFilePath, DateTime.Now.Ticks.ToString());
            }
            catch (Exception ex)
            {
                Logging.Error("Unable to write to activityinfo file. " + ex.Message);
            }
        }
    }

}

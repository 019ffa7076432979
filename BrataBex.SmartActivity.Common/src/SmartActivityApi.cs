using BrataBex.SmartActivity.Models;
using System;

namespace BrataBex.SmartActivity.Common
{

    /// <summary>
    /// API handler for SmartActivity
    /// </summary>
    public class SmartActivityApi : ApiBase
    {
        public class VerifySmartActivityLicenseRequest
        {
            public string UserKey { get; set; } // usually the SID of the active user
            public string WorkstationName { get; set; } // name of the device/computer
            public string UserName { get; set; } // name of the user
            public string UserEmail { get; set; } // email of the user
            public string UserMetadata { get; set; } // metadata the API server can care about
        }

        public class VerifySmartActivityLicenseResponse
        {
            public string PasswordKey { get; set; } // ConnectionString Password part
        }

        private struct ResultJSON
        {
            public RequestResult Result { get; set; }
            public string Description { get; set; }
        }

        private readonly string m_userSid;
        private readonly string m_workstationName;
        private readonly string m_userName;

        public SmartActivityApi(string baseUrl, string clientToken) : base(baseUrl)
        {
            m_userSid = UserInfo.UserSID;
            m_workstationName = UserInfo.WorkstationName;
            m_userName = UserInfo.UserName;
            m_client.DefaultRequestHeaders.Add("X-Authorization", "Bearer " + clientToken);
        }

        public async System.Threading.Tasks.Task<VerifySmartActivityLicenseResponse> VerifyLicense()
        {
            try
            {
                var request = new VerifySmartActivityLicenseRequest
                {
                    UserKey = m_userSid,
                    WorkstationName = m_workstationName,
                    UserName = m_userName,
                    UserEmail = "",
                    UserMetadata = ""
                };
                return await PostAsync<VerifySmartActivityLicenseRequest, VerifySmartActivityLicenseResponse>("/providers/smartactivity/verify", request);
            }
            catch (UnauthorizedAccessException ex)
            {
                OnInvalidSettings(ex);
                return null;
            }
            catch (Exception ex)
            {
                Logging.Error("Error verifying license. " + ex.Message);
                return null;
            }
        }
    }

}

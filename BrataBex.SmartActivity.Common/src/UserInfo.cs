using System;
using System.Security.Principal;

namespace BrataBex.SmartActivity.Common
{
    /// <summary>
    /// Small helper class to handily pull frequently used user and state info on any machine
    /// </summary>
    public static class UserInfo
    {
        /// <summary>
        /// Small static helper to get the current User sid
        /// </summary>
        public static string UserSID
        {
            get
            {
                // Mono has no SIDs; there the token holds the numeric user id, which stands for it.
                return Type.GetType("Mono.Runtime") != null ? WindowsIdentity.GetCurrent().Token.ToString() : WindowsIdentity.GetCurrent().User.Value;
            }
        }

        /// <summary>
        /// Small static helper to get the current Workstation name
        /// </summary>
        public static string WorkstationName
        {
            get
            {
                return Environment.MachineName;
            }
        }

        public static string UserName
        {
            get
            {
                return Environment.UserName;
            }
        }
    }
}

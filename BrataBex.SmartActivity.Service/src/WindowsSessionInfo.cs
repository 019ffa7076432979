/*
 * Looks up which user owns a Windows session through WMI. It lists the processes tied to the
 * session and asks each one for its owner, returning the first user name and SID it gets. Errors
 * are caught and printed, leaving the outputs empty or partly set.
 */
using System;
using System.Linq;
using System.Management;

namespace BrataBex.SmartActivity.Service
{
    public class WindowsSessionInfo
    {
        public static void GetUserInfo(int sessionId, out string userName, out string userSid)
        {
            // Both outputs start empty, so callers get strings even when nothing matches or a
            // query throws.
            userName = string.Empty;
            userSid = string.Empty;
            try
            {
                // The LIKE pattern keeps associations whose session reference ends in
                // Session={sessionId}; for example, sessionId 2 matches a reference ending
                // Session=2.
                ManagementObjectSearcher sessionProcessSearcher = new ManagementObjectSearcher(
                    string.Format("Select * From Win32_SessionProcess Where Antecedent LIKE '%Session={0}'", sessionId));

                foreach (ManagementObject sessionProcess in sessionProcessSearcher.Get())
                {
                    // Takes the value after the last '=' of the Dependent reference, its Handle key,
                    // and strips the quotes to get the process id.
                    string processId = ((string)sessionProcess["Dependent"]).Split('=').Last().Trim('"');
                    ManagementObjectSearcher processSearcher = new ManagementObjectSearcher(
                        "Select * From Win32_Process Where ProcessId = " + processId);

                    foreach (ManagementObject process in processSearcher.Get())
                    {
                        object[] argList = new object[] { string.Empty, string.Empty };
                        // GetOwnerSid writes the SID into the first slot of argList. A return of 0
                        // means success; any other value moves on to the next process.
                        int returnValue = Convert.ToInt32(process.InvokeMethod("GetOwnerSid", argList));

                        if (returnValue == 0)
                        {
                            userSid = (string)argList[0];
                            // Win32_Process.Name is the process name; GetOwner gives the owner's user name.
                            process.InvokeMethod("GetOwner", argList);
                            userName = (string)argList[0];
                            break;
                        }
                    }

                    // Scanning stops once one process has given both values; otherwise the next
                    // session process is tried.
                    if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(userSid))
                    {
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: " + ex.Message);
            }
        }
    }

    public enum ServiceBookingType
    {
        Inactivity = 0,
        SignOnOff = 1,
        LockUnlock = 2,
        SuspendWakeUp = 3,
        Shutdown = 4
    }
}

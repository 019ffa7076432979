// Stand-in for WMI (System.Management), which Mono does not implement: only the members that
// WindowsSessionInfo calls. It answers the queries for Win32_SessionProcess and Win32_Process from
// this machine's processes in /proc; sessions are those of Mono's Process.SessionId, and an owner's
// SID is the numeric user id, as UserInfo.UserSID gives it under Mono.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> m_properties;
        private readonly int m_processId;

        internal ManagementObject(int processId, Dictionary<string, object> properties)
        {
            m_processId = processId;
            m_properties = properties;
        }

        public object this[string propertyName] => m_properties[propertyName];

        /// <summary>
        /// GetOwnerSid fills args[0] with the owner's SID, GetOwner args[0] with the owner's user
        /// name; both return 0 on success and 2 (access denied) when the owner can't be read.
        /// </summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            var uidLine = File.ReadLines($"/proc/{m_processId}/status").FirstOrDefault(l => l.StartsWith("Uid:"));
            if (uidLine == null)
            {
                return 2u;
            }
            var uid = uidLine.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries)[1];
            if (methodName == "GetOwnerSid")
            {
                args[0] = uid;
                return 0u;
            }
            if (methodName == "GetOwner")
            {
                args[0] = File.ReadLines("/etc/passwd").Select(l => l.Split(':')).FirstOrDefault(f => f.Length > 2 && f[2] == uid)?[0] ?? uid;
                return 0u;
            }
            throw new NotSupportedException("Unknown method " + methodName);
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly string m_query;

        public ManagementObjectSearcher(string queryString)
        {
            m_query = queryString;
        }

        public IEnumerable<ManagementObject> Get()
        {
            var session = Regex.Match(m_query, @"Win32_SessionProcess Where Antecedent LIKE '%Session=(\d+)'", RegexOptions.IgnoreCase);
            var process = Regex.Match(m_query, @"Win32_Process Where ProcessId = (\d+)", RegexOptions.IgnoreCase);
            if (!session.Success && !process.Success)
            {
                throw new NotSupportedException("Unsupported query " + m_query);
            }

            var result = new List<ManagementObject>();
            foreach (var p in Process.GetProcesses().OrderBy(p => p.Id))
            {
                try
                {
                    if (session.Success && p.SessionId.ToString() == session.Groups[1].Value)
                    {
                        result.Add(new ManagementObject(p.Id, new Dictionary<string, object>
                        {
                            { "Dependent", $"\\\\.\\root\\cimv2:Win32_Process.Handle=\"{p.Id}\"" }
                        }));
                    }
                    else if (process.Success && p.Id.ToString() == process.Groups[1].Value)
                    {
                        result.Add(new ManagementObject(p.Id, new Dictionary<string, object>
                        {
                            { "Name", p.ProcessName }
                        }));
                    }
                }
                catch (InvalidOperationException)
                {
                    // the process ended while it was read
                }
            }
            return result;
        }
    }
}

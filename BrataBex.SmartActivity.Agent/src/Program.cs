using System;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics;

namespace BrataBex.SmartActivity.Agent
{
    internal class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Only one agent per session may run, so an older instance in the same session is
            // terminated before the new one starts.
            KillOtherAgent();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AgentContext());
        }

        private static void KillOtherAgent()
        {
            try
            {
                var currentProcess = Process.GetCurrentProcess();
                // Matching on process name and session leaves agents of other users alone; only
                // the first match found is killed.
                var agent = Process.GetProcesses().FirstOrDefault(p => p.ProcessName == currentProcess.ProcessName && p.SessionId == currentProcess.SessionId && p.Id != currentProcess.Id);

                if (agent != null)
                {
                    agent.Kill();
                }
            }
            catch
            {
                // noop
            }
        }
    }
}

using BrataBex.SmartActivity.Common;
using System.Windows.Forms;

namespace BrataBex.SmartActivity.Agent
{
    internal class AgentContext : ApplicationContext
    {
        private readonly Main main;

        /// <summary>
        /// Logging must be initialized before Main is created, because its constructor already
        /// writes log lines.
        /// </summary>
        internal AgentContext()
        {
            var config = new Configuration(true);
            Logging.Initialize(config.UserDataPath, "agent", config.LogLevel);
            main = new Main(config);
        }

        /// <summary>
        /// Cleanup depends on finalization; nothing here calls Dispose directly.
        /// </summary>
        ~AgentContext()
        {
            main?.Dispose();
        }
    }
}

using Serilog;
using Serilog.Events;
using System;
using System.IO;

namespace BrataBex.SmartActivity.Common
{
    /// <summary>
    /// Writes the program's log through Serilog into a daily file under UserDataPath/Logs.
    /// </summary>
    public static class Logging
    {
        public static LogEventLevel CurrentLevel { get; private set; } = LogEventLevel.Information;

        /// <param name="level">A Serilog level name; anything else gives Information.</param>
        public static void Initialize(string userDataPath, string name, string level)
        {
            CurrentLevel = Enum.TryParse(level, out LogEventLevel parsed) ? parsed : LogEventLevel.Information;
            Log.CloseAndFlush();
            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Is(CurrentLevel)
                .WriteTo.File(Path.Combine(userDataPath, "Logs", name + "-.log"), rollingInterval: RollingInterval.Day)
                .CreateLogger();
        }

        public static void Verbose(string message)
        {
            Log.Verbose(message);
        }

        public static void Information(string message)
        {
            Log.Information(message);
        }

        public static void Warning(string message)
        {
            Log.Warning(message);
        }

        public static void Error(string message)
        {
            Log.Error(message);
        }
    }
}

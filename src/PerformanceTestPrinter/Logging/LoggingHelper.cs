/*
 * Sends all NLog output at or above the given level, up to Fatal, to one file, with the
 * application name on each line. Assigning the configuration replaces any earlier one.
 */
using NLog;
using NLog.Config;
using NLog.Targets;

namespace taldario.PDFCreator.Core.Services.Logging
{
    public static class LoggingHelper
    {
        public static void InitFileLogger(string applicationName, LogLevel logLevel, string logFilePath)
        {
            var fileTarget = new FileTarget("file")
            {
                FileName = logFilePath,
                Layout = string.Format("${{longdate}} {0} ${{level:uppercase=true}} ${{message}}", applicationName)
            };
            var config = new LoggingConfiguration();
            config.AddRule(logLevel, LogLevel.Fatal, fileTarget);
            LogManager.Configuration = config;
        }
    }
}

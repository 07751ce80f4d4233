/*
 * Checks that a logger obtained before InitFileLogger still writes to the configured file. Debug
 * is dropped below the Info minimum. Info and a Fatal exception appear with the application name,
 * upper-case level, exception type, message and a stack frame.
 */
using System;
using System.IO;
using NLog;
using taldario.PDFCreator.Core.Services.Logging;
using Xunit;

namespace taldario.PDFCreatorServer.PerformanceTest.Printer.Tests
{
    public class LoggingHelperTest
    {
        [Fact]
        public void FileLoggerWritesInfoAndAboveForLoggersMadeBefore()
        {
            // A GUID file name keeps the log apart from any existing file.
            var logPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            var logger = LogManager.GetCurrentClassLogger();

            LoggingHelper.InitFileLogger("PerformanceTestPrinter", LogLevel.Info, logPath);
            logger.Debug("debug line");
            logger.Info("info line");
            try
            {
                // Throwing and catching gives the exception a stack trace naming this test method,
                // which the last assertion looks for.
                throw new InvalidOperationException("broken job");
            }
            catch (Exception e)
            {
                logger.Fatal(e);
            }
            // Shutdown flushes and closes the file target so the text can be read and the file
            // deleted.
            LogManager.Shutdown();

            var log = File.ReadAllText(logPath);
            File.Delete(logPath);
            Assert.DoesNotContain("debug line", log);
            Assert.Contains("PerformanceTestPrinter INFO info line", log);
            Assert.Contains("PerformanceTestPrinter FATAL System.InvalidOperationException: broken job", log);
            Assert.Contains("at taldario.PDFCreatorServer.PerformanceTest.Printer.Tests.LoggingHelperTest.FileLoggerWritesInfoAndAboveForLoggersMadeBefore", log);
        }
    }
}

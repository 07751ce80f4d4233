/*
 * Reads a printer name, a job count and a document path from the command line, then sends the same
 * RTF document to that print queue once per job through RtfPrinter. Any exception thrown while
 * parsing, loading or printing is logged as fatal and sets exit code 1. "done printing" is logged
 * whether or not a failure occurred. File logging is switched on only when a "log" argument is
 * present.
 */
using NLog;
using taldario.PDFCreator.Core.Services.Logging;
using taldario.PDFCreator.Utilities;
using System;
using System.IO;

namespace taldario.PDFCreatorServer.PerformanceTest.Printer
{
    public class Printer
    {
        /// <summary>
        /// WPF controls such as RichTextBox and PrintDialog, which RtfPrinter creates, need a
        /// single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            var printer = new Printer();
            printer.Run(args);
        }

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private void Run(string[] args)
        {
            try
            {
                PrintJobs(args);
            }
            catch (Exception e)
            {
                _logger.Fatal(e);
                // A nonzero exit code signals failure to the calling process.
                Environment.ExitCode = 1;
            }

            _logger.Info("done printing");
        }

        private void PrintJobs(string[] args)
        {
            var parser = new CommandLineParser(args);

            var printerName = parser.GetArgument("PrinterName");

            // The log file is named after the printer and resolved against the current directory,
            // so PDF1 gives PDF1.log there.
            if (parser.HasArgument("log"))
                InitLogging(printerName);

            // int.Parse throws on a non-numeric value. Zero or a negative count prints nothing.
            var numberOfJobs = int.Parse(parser.GetArgument("NumberOfJobs"));
            var document = parser.GetArgument("Document");

            _logger.Info("Printer initialized with \r\nPrintername: {0} \r\nNumber of Jobs: {1}\r\nDocument: {2}", printerName, numberOfJobs, document);
            if (!File.Exists(document))
            {
                throw new FileNotFoundException(string.Format("Document to print not found in:  {0}", document));
            }
            // The document and queue are set up once, and every loop pass reuses them.
            var rtfPrinter = new RtfPrinter(printerName, document);
            for (int i = 0; i < numberOfJobs; i++)
            {
                rtfPrinter.Print();
            }
        }

        private static void InitLogging(string printerName)
        {
            var logPath = Path.GetFullPath(printerName + ".log");
            LoggingHelper.InitFileLogger("PerformanceTestPrinter", LogLevel.Info, logPath);
        }
    }
}

/*
 * Checks that both prefixes work, that names match regardless of case, and that an '=' inside a
 * value is kept. Both a bare flag and a missing name give a null value.
 */
using taldario.PDFCreator.Utilities;
using Xunit;

namespace taldario.PDFCreatorServer.PerformanceTest.Printer.Tests
{
    public class CommandLineParserTest
    {
        [Fact]
        public void ReadsPrintersArguments()
        {
            var parser = new CommandLineParser(new[] {"/printername=Office Printer", "-NumberOfJobs=3", "/Document=C:\\docs\\a=b.rtf", "/log"});

            // The name was given as "printername", so this shows the lookup ignores case.
            Assert.Equal("Office Printer", parser.GetArgument("PrinterName"));
            Assert.Equal("3", parser.GetArgument("NumberOfJobs"));
            Assert.Equal("C:\\docs\\a=b.rtf", parser.GetArgument("Document"));
            Assert.True(parser.HasArgument("log"));
            Assert.Null(parser.GetArgument("log"));
            Assert.False(parser.HasArgument("Timeout"));
            Assert.Null(parser.GetArgument("Timeout"));
        }
    }
}

/*
 * Loads an RTF file into a WPF FlowDocument once, sizes it to the printable width of a named print
 * queue, and then prints that same paginated document on each Print call. The constructor does all
 * of the setup, so a missing file or an unknown queue name fails there rather than in Print.
 * GetPrintableFilesFromDirectory is a separate static helper that lists RTF files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace taldario.PDFCreatorServer.PerformanceTest.Printer
{
    public class RtfPrinter
    {
        private DocumentPaginator _documentPaginator;

        private PrintDialog _printDialog;

        public RtfPrinter(string printerName, string documentPath)
        {
            InitPrintDialogAndDocumentPaginator(printerName, documentPath);
        }

        public static List<string> GetPrintableFilesFromDirectory(string dir)
        {
            if (!Directory.Exists(dir))
                return new List<string>();
            // The search covers the whole subtree and returns bare names, not paths. Files with
            // the same name in different subfolders therefore appear more than once.
            return Directory.EnumerateFiles(dir, "*.rtf", SearchOption.AllDirectories).Select(Path.GetFileName).ToList();
        }

        private void InitPrintDialogAndDocumentPaginator(string printerName, string documentPath)
        {
            var doc = new FlowDocument();
            var documentRange = new TextRange(doc.ContentStart, doc.ContentEnd);

            using (var fileStream = File.Open(documentPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // Rich Text Format: File Stream -> File Range -> Range (content in RTF format) -> RichTextBox (displays rtf ranges) -> Document -> DocumentPaginator -> Print
                documentRange.Load(fileStream, System.Windows.Forms.DataFormats.Rtf);
            }

            var richTextBox = new RichTextBox(doc);

            // Adds 50 device-independent units of padding on every side of the page.
            doc.PagePadding = new Thickness(50);

            _printDialog = new PrintDialog {PrintQueue = GetPrintQueue(printerName)};
            _documentPaginator = ((IDocumentPaginatorSource) richTextBox.Document).DocumentPaginator;

            // Taken from https://stackoverflow.com/questions/3779444/how-do-i-print-a-flow-document
            doc.PageWidth = _printDialog.PrintableAreaWidth;
            // A column width equal to the full page width, with flexible columns, keeps the text
            // in one column instead of several narrow ones.
            richTextBox.Document.ColumnWidth = doc.PageWidth;
            richTextBox.Document.IsColumnWidthFlexible = true;
        }

        public void Print()
        {
            // Every job is sent to the spooler with the same fixed title.
            _printDialog.PrintDocument(_documentPaginator, "Name of the Document");
        }

        private PrintQueue GetPrintQueue(string printerName)
        {
            using (var server = new PrintServer())
            {
                foreach (var queue in server.GetPrintQueues())
                {
                    // string.Equals compares case-sensitively, and the first matching queue is
                    // returned.
                    if (queue.Name.Equals(printerName))
                        return queue;
                }
            }

            // This is reached only when no queue name matched.
            throw new Exception(string.Format("No PrintQueue with name {0} was found.", printerName));
        }
    }
}

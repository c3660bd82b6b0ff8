/*
 * Exports the six folders of the test mailbox as HTML or PDF and checks the files written. The
 * HTML test checks each item's fields, escaping and the attachment files beside each page. The PDF
 * test checks the page text and Bates numbers that continue from one file to the next. Eight items
 * are exported in both tests.
 */
using System.IO;
using System.Linq;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer.SysWriterCommon;
using UglyToad.PdfPig;
using Xunit;

namespace MailExaminer.Tests
{
    public class HtmlPdfExportTests
    {
        /// <summary>
        /// These six folders hold the eight items that both tests expect, plus the distribution
        /// list that HTML reports as failed.
        /// </summary>
        private static readonly string[] s_arrFolders = { "Inbox", "Calendar", "Contacts", "Tasks", "Notes", "Journal" };

        /// <summary>
        /// A test can pass in a mailbox it has already changed. Without one, a new copy is read.
        /// </summary>
        private static ExportResult Export(string p_strExportAs, string p_strDestination, PDFSettings2 p_objPdfSettings, Mailbox p_objMailbox = null)
        {
            Mailbox l_objMailbox = p_objMailbox ?? TestMailbox.Read();
            ExportJob l_objJob = new ExportJob { ExportAs = p_strExportAs, Destination = p_strDestination, PdfSettings = p_objPdfSettings, ItemsOf = f => l_objMailbox.Items[f] };
            l_objJob.Folders.AddRange(s_arrFolders.Select(n => TestMailbox.Folder(l_objMailbox, n)));
            return ExportRunner.Run(l_objJob);
        }

        /// <summary>
        /// Searches all subfolders, and throws unless exactly one file matches the name.
        /// </summary>
        private static string Single(string p_strFolder, string p_strName)
        {
            return Directory.GetFiles(p_strFolder, p_strName, SearchOption.AllDirectories).Single();
        }

        [Fact]
        public void HtmlHoldsEachItemsFieldsAndTheMailsAttachmentBesideIt()
        {
            string l_strOut = TestMailbox.NewDirectory();
            Mailbox l_objMailbox = TestMailbox.Read();
            // Adds a second report.txt to the Quarterly report mail in this mailbox copy only. The
            // job's ItemsOf reads the same lists, so the export sees it.
            l_objMailbox.Items[TestMailbox.Folder(l_objMailbox, "Inbox")].OfType<Mail>().Single(m => m.Subject == "Quarterly report").Attachments.Add(new Attachment { FileName = "report.txt", AsArray = System.Text.Encoding.ASCII.GetBytes("Revenue: 120\n") });
            ExportResult l_objResult = Export("HTML", l_strOut, null, l_objMailbox);

            Assert.Equal(8, l_objResult.Exported);
            Assert.Single(l_objResult.Failed); // the distribution list: HTML has no case for it
            string l_strMail = File.ReadAllText(Single(l_strOut, "Quarterly report.html"));
            // The sender's angle brackets must come out HTML-escaped.
            Assert.Contains("Alice Smith &lt;alice@example.com&gt;", l_strMail);
            Assert.Contains("<b>quarterly report</b> attached", l_strMail);
            // Attachments are written into a folder named after the mail's subject, beside its
            // HTML page. The original attachment keeps its plain name.
            Assert.Equal("Revenue: 100\nCosts: 80\n", File.ReadAllText(Path.Combine(Path.GetDirectoryName(Single(l_strOut, "Quarterly report.html")), "Quarterly report", "report.txt")));
            Assert.Equal("Revenue: 120\n", File.ReadAllText(Path.Combine(Path.GetDirectoryName(Single(l_strOut, "Quarterly report.html")), "Quarterly report", "report (1).txt"))); // a second attachment of that name
            Assert.Contains("Room 4", File.ReadAllText(Single(l_strOut, "Design review.html")));
            Assert.Contains("john.doe@example.com", File.ReadAllText(Single(l_strOut, "John Doe.html")));
            Assert.Contains("Bob Jones", File.ReadAllText(Single(l_strOut, "Send weekly report.html")));
            Assert.Contains("Door code is 4711.", File.ReadAllText(Single(l_strOut, "Door code.html")));
            Assert.Contains("Talked about the contract.", File.ReadAllText(Single(l_strOut, "Phone call with Jane.html")));
        }

        [Fact]
        public void PdfHoldsTheSubjectAndBatesNumbersContinuedFromFileToFile()
        {
            string l_strOut = TestMailbox.NewDirectory();
            // Bates numbers start at 000100 and step by 5 for each item.
            PDFSettings2 l_objSettings = new PDFSettings2
            {
                Paper_Size = "A4", Paper_Orientation = "Portrait", Top_Margin = "10", Bottom_Margin = "10", Left_Margin = "10", Right_Margin = "10",
                BatesNumbering = true,
                PdfBatesNum = new PdfBatesNum { BatesStartNo = "000100", IncrementedBy = "5", FontSize = "9", _BatesNumberPosition = Position.BottomRight },
            };
            ExportResult l_objResult = Export("PDF", l_strOut, l_objSettings);

            Assert.Equal(8, l_objResult.Exported);
            // The PDF export must leave no HTML files behind in the output.
            Assert.Empty(Directory.GetFiles(l_strOut, "*.html", SearchOption.AllDirectories));
            // Each PDF becomes one string, its pages joined by newlines.
            string[] l_arrTexts = Directory.GetFiles(l_strOut, "*.pdf", SearchOption.AllDirectories).Select(f =>
            {
                using (PdfDocument l_objPdf = PdfDocument.Open(f))
                    return string.Join("\n", l_objPdf.GetPages().Select(p => p.Text));
            }).ToArray();
            Assert.Equal(8, l_arrTexts.Length);
            string l_strMeeting = l_arrTexts.Single(t => t.Contains("Design review"));
            Assert.Contains("Room 4", l_strMeeting);
            // The first match in each file is taken. Eight files stepping by 5 from 100 give 100
            // to 135 (100 + 7 × 5). Equal-width strings sort the same way as the numbers, so
            // OrderBy on the text lines them up.
            Assert.Equal(new[] { "000100", "000105", "000110", "000115", "000120", "000125", "000130", "000135" },
                l_arrTexts.Select(t => System.Text.RegularExpressions.Regex.Match(t, @"0001\d\d").Value).OrderBy(n => n));
        }
    }
}

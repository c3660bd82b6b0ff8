/*
 * Runs ExportRunner directly on jobs built in code, without the dialog. The Export helper reads
 * the test mailbox, sets the format, destination and merge flag, resolves folder names with
 * TestMailbox.Folder and runs the job. Each test then checks the written files along with the
 * result's Exported count and Failed list.
 */
using System.IO;
using System.Linq;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace MailExaminer.Tests
{
    public class ExportRunnerTests
    {
        private static ExportResult Export(string p_strExportAs, string p_strDestination, bool p_blMerge, params string[] p_arrFolders)
        {
            Mailbox l_objMailbox = TestMailbox.Read();
            // ItemsOf reads each folder's items from this mailbox, which is read fresh for every
            // call.
            ExportJob l_objJob = new ExportJob { ExportAs = p_strExportAs, Destination = p_strDestination, MergeVCard = p_blMerge, ItemsOf = f => l_objMailbox.Items[f] };
            l_objJob.Folders.AddRange(p_arrFolders.Select(n => TestMailbox.Folder(l_objMailbox, n)));
            return ExportRunner.Run(l_objJob);
        }

        [Fact]
        public void VCardWritesEachContactAndTheGroupThatComesFirst()
        {
            Mailbox l_objMailbox = TestMailbox.Read();
            string l_strOut = TestMailbox.NewDirectory();
            // The sort key is false for distribution lists and true for all other items, so lists
            // come first. OrderBy is stable, so the other items keep their order.
            ExportJob l_objJob = new ExportJob { ExportAs = "vCard", Destination = l_strOut, ItemsOf = f => l_objMailbox.Items[f].OrderBy(i => !(i is DistListItem)) };
            l_objJob.Folders.Add(TestMailbox.Folder(l_objMailbox, "Contacts"));
            ExportResult l_objResult = ExportRunner.Run(l_objJob);

            Assert.Equal(3, l_objResult.Exported);
            string[] l_arrFiles = Directory.GetFiles(l_strOut, "*.vcf", SearchOption.AllDirectories);
            string l_strJohn = File.ReadAllText(l_arrFiles.Single(f => Path.GetFileName(f) == "John Doe.vcf"));
            Assert.Contains("FN;CHARSET=utf-8:John Doe", l_strJohn);
            Assert.Contains("john.doe@example.com", l_strJohn);
            Assert.Contains("Example Corp", l_strJohn);
            string l_strJane = File.ReadAllText(l_arrFiles.Single(f => Path.GetFileName(f) == "Jane Roe.vcf"));
            Assert.Contains("X-AIM;CHARSET=utf-8:janeroe", l_strJane);
            Assert.Contains("ORG;CHARSET=utf-8:Roe Consulting;Audit", l_strJane); // the department follows the company
            Assert.Contains("X-GADUGADU;CHARSET=utf-8:4711", l_strJane); // a vCard 2.1 contact's Gadu-Gadu number
            // The group's card is found by its parent directory, GroupContact, and not by its file
            // name.
            string l_strGroup = File.ReadAllText(l_arrFiles.Single(f => Path.GetFileName(Path.GetDirectoryName(f)) == "GroupContact"));
            Assert.Contains("jane@roe.example.org", l_strGroup);
        }

        [Fact]
        public void AContactWhoseVCardCannotBeWrittenIsReportedFailed()
        {
            string l_strOut = TestMailbox.NewDirectory();
            // A directory at the exact path where John Doe's card would be written makes that
            // write fail while the other contacts are still written.
            Directory.CreateDirectory(Path.Combine(l_strOut, "Mailbox", "Contacts", "John Doe.vcf"));
            ExportResult l_objResult = Export("vCard", l_strOut, false, "Contacts");

            Assert.Equal(new[] { "John Doe" }, l_objResult.Failed.Select(f => f.Subject));
            // The failed contact is not counted in Exported, so two of the three are left.
            Assert.Equal(2, l_objResult.Exported);
        }

        [Fact]
        public void GoogleCsvHasOneRowPerContactWithTheHeadersFieldCount()
        {
            string l_strOut = TestMailbox.NewDirectory();
            ExportResult l_objResult = Export("GmailCSV", l_strOut, false, "Contacts");

            // Blank lines are dropped. The first line is the header, so three lines means the
            // header plus two contacts, which matches Exported below.
            string[] l_arrLines = File.ReadAllLines(Path.Combine(l_strOut, "GoogleContacts.csv")).Where(l => l.Length > 0).ToArray();
            Assert.Equal(3, l_arrLines.Length);
            // Plain comma splitting, so every row must split into as many pieces as the header
            // does.
            int l_iFields = l_arrLines[0].Split(',').Length;
            Assert.All(l_arrLines.Skip(1), l => Assert.Equal(l_iFields, l.Split(',').Length));
            Assert.Contains(l_arrLines, l => l.Contains("John Doe") && l.Contains("Male"));
            string[] l_arrHeaders = l_arrLines[0].Split(','), l_arrJohn = l_arrLines.Single(l => l.Contains("John Doe")).Split(',');
            // The column is found by its header name, and the expected values include the quotes
            // the writer puts around fields.
            Assert.Equal("\"IL\"", l_arrJohn[System.Array.IndexOf(l_arrHeaders, "Address 1 - Region")]);
            Assert.Equal("\"USA\"", l_arrJohn[System.Array.IndexOf(l_arrHeaders, "Address 1 - Country")]);
            Assert.Equal(2, l_objResult.Exported);
        }

        [Fact]
        public void AnItemKindTheWriterDoesNotTakeIsReportedFailed()
        {
            // Inbox items and the non-contact item from Contacts are not taken by the Google CSV
            // writer; Failed lists them in the order expected here.
            ExportResult l_objResult = Export("GmailCSV", TestMailbox.NewDirectory(), false, "Contacts", "Inbox");

            Assert.Equal(new[] { "Project Team", "Lunch on Friday", "Quarterly report" }, l_objResult.Failed.Select(f => f.Subject));
        }
    }
}

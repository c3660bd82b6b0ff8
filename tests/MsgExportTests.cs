/*
 * Runs ExportRunner on the Inbox of the sample mailbox, with the contact John Doe appended to the
 * Inbox items through ItemsOf, then reads the output back from disk. MSG files are opened with
 * MsgReader's Storage.Message to check subject, sender, bodies, attachment bytes and contact
 * fields; each mail's HTML body is also expected to carry the trial text. For EML, the test checks
 * the file names, that a written mail equals its source file, and the counts of exported and
 * failed items.
 */
using System.IO;
using System.Linq;
using System.Text;
using MsgReader.Outlook;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace MailExaminer.Tests
{
    public class MsgExportTests
    {
        /// <summary>
        /// Both mails' HTML bodies are expected to contain this text.
        /// </summary>
        private const string TrialText = "Converted by the trial version of MailExaminer.";

        /// <summary>Exports the Inbox (two mails, one with an attachment) with the contact John Doe put into it.</summary>
        private static ExportResult Export(string p_strExportAs, string p_strDestination)
        {
            Mailbox l_objMailbox = TestMailbox.Read();
            ContactItem l_objJohn = l_objMailbox.Items[TestMailbox.Folder(l_objMailbox, "Contacts")].OfType<ContactItem>().Single(c => c.FullName == "John Doe");
            // ItemsOf is called for each exported folder; appending John to every list puts a
            // contact into the Inbox export, giving 2 mails + 1 contact = 3 items.
            ExportJob l_objJob = new ExportJob { ExportAs = p_strExportAs, Destination = p_strDestination, ItemsOf = f => l_objMailbox.Items[f].Concat(new GenericMessageItem[] { l_objJohn }) };
            l_objJob.Folders.Add(TestMailbox.Folder(l_objMailbox, "Inbox"));
            return ExportRunner.Run(l_objJob);
        }

        [Fact]
        public void MsgExportWritesMailsAndContactThatReadBack()
        {
            string l_strOut = TestMailbox.NewDirectory();
            ExportResult l_objResult = Export("MSG", l_strOut);

            Assert.Equal(3, l_objResult.Exported);
            string[] l_arrFiles = Directory.GetFiles(l_strOut, "*.msg", SearchOption.AllDirectories);
            Assert.Equal(3, l_arrFiles.Length);
            // Every file lands in a subfolder named after its source folder.
            Assert.All(l_arrFiles, f => Assert.Equal("Inbox", Path.GetFileName(Path.GetDirectoryName(f))));
            // MSG file names come from the mail subject or the contact's full name.
            using (Storage.Message l_objReport = new Storage.Message(l_arrFiles.Single(f => Path.GetFileName(f) == "Quarterly report.msg")))
            {
                Assert.Equal("Quarterly report", l_objReport.Subject);
                Assert.Equal("alice@example.com", l_objReport.Sender.Email);
                Assert.Contains("Please find the quarterly report attached.", l_objReport.BodyText);
                Assert.Contains(TrialText, l_objReport.BodyHtml);
                Storage.Attachment l_objAttachment = (Storage.Attachment)l_objReport.Attachments.Single();
                Assert.Equal("report.txt", l_objAttachment.FileName);
                Assert.Equal("Revenue: 100\nCosts: 80\n", Encoding.ASCII.GetString(l_objAttachment.Data));
            }
            using (Storage.Message l_objLunch = new Storage.Message(l_arrFiles.Single(f => Path.GetFileName(f) == "Lunch on Friday.msg")))
            {
                Assert.Equal("bob@example.com", l_objLunch.Sender.Email);
                Assert.Contains("Shall we have lunch on Friday at noon?", l_objLunch.BodyText);
                Assert.Contains(TrialText, l_objLunch.BodyHtml);
            }
            using (Storage.Message l_objJohn = new Storage.Message(l_arrFiles.Single(f => Path.GetFileName(f) == "John Doe.msg")))
            {
                Assert.Equal(MsgReader.Outlook.MessageType.Contact, l_objJohn.Type);
                Assert.Equal("John", l_objJohn.Contact.GivenName);
                Assert.Equal("Doe", l_objJohn.Contact.SurName);
                Assert.Equal("john.doe@example.com", l_objJohn.Contact.Email1EmailAddress);
            }
        }

        [Fact]
        public void EmlExportWritesEachMailsEml()
        {
            string l_strOut = TestMailbox.NewDirectory();
            ExportResult l_objResult = Export("EML", l_strOut);

            string[] l_arrFiles = Directory.GetFiles(l_strOut, "*.eml", SearchOption.AllDirectories);
            Assert.Equal(new[] { "Lunch on Friday.eml", "Quarterly report.eml" }, l_arrFiles.Select(Path.GetFileName).OrderBy(n => n));
            // The exported EML must equal the source lunch.eml text unchanged.
            Assert.Equal(File.ReadAllText(Path.Combine(TestMailbox.Path, "Inbox", "lunch.eml")), File.ReadAllText(l_arrFiles.Single(f => f.EndsWith("Lunch on Friday.eml"))));
            Assert.Equal(2, l_objResult.Exported);
            // Only the two mails are written as EML and three items go in, so the contact is the
            // single failure.
            Assert.Single(l_objResult.Failed);
        }
    }
}

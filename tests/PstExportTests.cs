/*
 * Exports sample folders to PST through ExportRunner, then opens the result with Redemption's
 * RDOSession and looks for each folder under a "Mailbox" folder inside the store's IPM root. The
 * tests cover a new PST holding every folder kind, splitting when a small maximum size is set, a
 * mail embedded in a note, and adding to an existing PST.
 */
using System.IO;
using System.Linq;
using Redemption;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace MailExaminer.Tests
{
    public class PstExportTests
    {
        /// <summary>
        /// Every sample folder except Documents.
        /// </summary>
        private static readonly string[] s_arrFolders = { "Calendar", "Contacts", "Inbox", "Journal", "Notes", "Tasks" };

        private static ExportResult Export(string p_strExportAs, string p_strDestination, string p_strPst, long p_lMaxSize, params string[] p_arrFolders)
        {
            Mailbox l_objMailbox = TestMailbox.Read();
            // The tests pass null as PstFilePath for a new file and 0 as PstMaxSize when no split
            // is expected.
            ExportJob l_objJob = new ExportJob { ExportAs = p_strExportAs, Destination = p_strDestination, PstFilePath = p_strPst, PstMaxSize = p_lMaxSize, ItemsOf = f => l_objMailbox.Items[f] };
            l_objJob.Folders.AddRange(p_arrFolders.Select(n => TestMailbox.Folder(l_objMailbox, n)));
            return ExportRunner.Run(l_objJob);
        }

        /// <summary>The items of a folder under the store's mailbox folder, read back from the PST file.</summary>
        private static RDOMail[] Items(string p_strPst, string p_strFolder)
        {
            // Each call opens a new RDOSession and logs on to the PST by its path; Folders.Item
            // finds a folder by name.
            RDOFolder l_objMailbox = new RDOSession().LogonPstStore(p_strPst).IPMRootFolder.Folders.Item("Mailbox");
            return l_objMailbox.Folders.Item(p_strFolder).Items.Cast<RDOMail>().ToArray();
        }

        [Fact]
        public void NewPstHoldsEveryItemInItsFolder()
        {
            string l_strOut = TestMailbox.NewDirectory();
            Export("PST", l_strOut, null, 0, s_arrFolders);
            string l_strPst = Path.Combine(l_strOut, "Mailbox.pst");

            RDOMail l_objReport = Items(l_strPst, "Inbox").Single(m => m.Subject == "Quarterly report");
            Assert.Equal("alice@example.com", l_objReport.SenderEmailAddress);
            // Redemption collections start at 1, so Item(1) is the first attachment.
            Assert.Equal("report.txt", l_objReport.Attachments.Item(1).FileName);
            Assert.Equal(2, Items(l_strPst, "Inbox").Length);

            RDOContactItem[] l_arrContacts = Items(l_strPst, "Contacts").OfType<RDOContactItem>().ToArray();
            Assert.Contains(l_arrContacts, c => c.FullName == "John Doe" && c.Email1Address == "john.doe@example.com");
            RDODistListItem l_objTeam = Items(l_strPst, "Contacts").OfType<RDODistListItem>().Single();
            Assert.Equal("Project Team", l_objTeam.DLName);
            // Item(2) is the second member of the list.
            Assert.Equal("jane@roe.example.org", l_objTeam.Members.Item(2).Address);

            RDOAppointmentItem l_objMeeting = (RDOAppointmentItem)Items(l_strPst, "Calendar").Single();
            Assert.Equal("Design review", l_objMeeting.Subject);
            Assert.Equal("Room 4", l_objMeeting.Location);

            RDOTaskItem l_objTask = (RDOTaskItem)Items(l_strPst, "Tasks").Single();
            Assert.Equal("Send weekly report", l_objTask.Subject);
            Assert.Equal(rdoRecurrenceType.olRecursWeekly, l_objTask.GetRecurrencePattern().RecurrenceType);
            // The enum mask is cast to int to compare with DayOfWeekMask.
            Assert.Equal((int)rdoDayOfWeekMask.olFriday, l_objTask.GetRecurrencePattern().DayOfWeekMask);

            Assert.Equal("IPM.StickyNote", Items(l_strPst, "Notes").Single().MessageClass);
            Assert.Equal("IPM.Activity", Items(l_strPst, "Journal").Single().MessageClass);
        }

        [Fact]
        public void SmallMaximumSizeSplitsTheExport()
        {
            string l_strOut = TestMailbox.NewDirectory();
            // With a 1000-byte limit the two Inbox mails are expected in two files, "Mailbox.pst"
            // and "Mailbox (1).pst", one mail each.
            Export("PST", l_strOut, null, 1000, "Inbox");

            Assert.Single(Items(Path.Combine(l_strOut, "Mailbox.pst"), "Inbox"));
            Assert.Single(Items(Path.Combine(l_strOut, "Mailbox (1).pst"), "Inbox"));

            // A second export beside the first goes to Mailbox(1).pst, and its size is what counts there.
            Export("PST", l_strOut, null, 1000, "Notes");
            Assert.Single(Items(Path.Combine(l_strOut, "Mailbox(1).pst"), "Notes"));
        }

        [Fact]
        public void AMailEmbeddedInANoteIsAttachedAsMsg()
        {
            Mailbox l_objMailbox = TestMailbox.Read();
            Folder l_objNotes = TestMailbox.Folder(l_objMailbox, "Notes");
            GenericMessageItem l_objNote = l_objMailbox.Items[l_objNotes].Single();
            // Embeds the first Inbox item in the sample note. ItemsOf returns only this changed
            // note, so the export sees the added attachment; the attachment name is expected to
            // gain ".msg".
            l_objNote.Attachments.Add(new Attachment { FileName = "Lunch", IsEmbeded = true, EmbeddedMessage = l_objMailbox.Items[TestMailbox.Folder(l_objMailbox, "Inbox")][0] });
            string l_strOut = TestMailbox.NewDirectory();
            ExportJob l_objJob = new ExportJob { ExportAs = "PST", Destination = l_strOut, ItemsOf = f => new[] { l_objNote } };
            l_objJob.Folders.Add(l_objNotes);
            ExportRunner.Run(l_objJob);

            Assert.Equal("Lunch.msg", Items(Path.Combine(l_strOut, "Mailbox.pst"), "Notes").Single().Attachments.Item(1).FileName);
        }

        [Fact]
        public void ExportIntoAnExistingPstAddsToIt()
        {
            string l_strOut = TestMailbox.NewDirectory();
            Export("PST", l_strOut, null, 0, "Notes");
            string l_strPst = Path.Combine(l_strOut, "Mailbox.pst");

            // Passing the first PST as PstFilePath with "Existing PST" adds to it: Notes then
            // holds two notes and Tasks one task.
            Export("Existing PST", l_strOut, l_strPst, 0, "Notes", "Tasks");

            Assert.Equal(2, Items(l_strPst, "Notes").Length);
            Assert.Single(Items(l_strPst, "Tasks"));
        }
    }
}

/*
 * Reads the sample mailbox with MailboxReader and checks what each folder yields: folder names in
 * order, folder types, and field values of a mail and its attachment, a contact, a distribution
 * list, an appointment, a task, a note, a journal entry and a document. The second test builds a
 * small mailbox in a temp folder. It shows that XML which is no item kind, or which carries an
 * unknown element, lands in Rejected with a reason, while the reader goes on and still reads the
 * other file.
 */
using System.IO;
using System.Linq;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace MailExaminer.Tests
{
    public class MailboxReaderTests
    {
        [Fact]
        public void ReadsFoldersItemKindsAndValues()
        {
            Mailbox l_objMailbox = TestMailbox.Read();
            // Folder names are expected in alphabetical order.
            Assert.Equal(new[] { "Calendar", "Contacts", "Documents", "Inbox", "Journal", "Notes", "Tasks" }, l_objMailbox.Folders.Select(f => f.m_strFolderName));
            Assert.Equal(FolderType.Contact, TestMailbox.Folder(l_objMailbox, "Contacts").m_FolderType);
            Assert.Equal(FolderType.Calender, TestMailbox.Folder(l_objMailbox, "Calendar").m_FolderType);

            Mail l_objMail = l_objMailbox.Items[TestMailbox.Folder(l_objMailbox, "Inbox")].OfType<Mail>().Single(m => m.Subject == "Quarterly report");
            Assert.Equal("alice@example.com", l_objMail.SenderEmailAddress);
            Assert.Equal("Bob Jones <bob@example.com>", l_objMail.To);
            Assert.Contains("quarterly report", l_objMail.HTMLBody);
            Assert.EndsWith("quarterly-report.eml", l_objMail.m_strEMLFilePath);
            Attachment l_objAttachment = Assert.IsType<Attachment>(Assert.Single(l_objMail.Attachments));
            Assert.Equal("report.txt", l_objAttachment.FileName);
            // The attachment bytes are decoded as ASCII, with LF line endings.
            Assert.Equal("Revenue: 100\nCosts: 80\n", System.Text.Encoding.ASCII.GetString(l_objAttachment.AsArray));
            // The expected ID joins the mailbox folder name, the folder and the file name with
            // underscores.
            Assert.Equal("FolderReader_Mailbox_Inbox_quarterly-report.eml", l_objMail.m_objMail_ID.GetUniqueID());

            var l_lstContacts = l_objMailbox.Items[TestMailbox.Folder(l_objMailbox, "Contacts")];
            ContactItem l_objJohn = l_lstContacts.OfType<ContactItem>().Single(c => c.FullName == "John Doe");
            Assert.Equal("john.doe@example.com", l_objJohn.Email1Address);
            Assert.Equal(new System.DateTime(1980, 5, 17), l_objJohn.Birthday);
            DistListItem l_objTeam = l_lstContacts.OfType<DistListItem>().Single();
            // Members must come back in the order they are listed in the source.
            Assert.Equal(new[] { "John Doe", "Jane Roe" }, l_objTeam.Members.Select(m => m.Name));

            AppointmentItem l_objMeeting = (AppointmentItem)l_objMailbox.Items[TestMailbox.Folder(l_objMailbox, "Calendar")].Single();
            Assert.Equal("Room 4", l_objMeeting.Location);
            Assert.Equal(new System.DateTime(2020, 3, 10, 15, 30, 0), l_objMeeting.End);
            TaskItem l_objTask = (TaskItem)l_objMailbox.Items[TestMailbox.Folder(l_objMailbox, "Tasks")].Single();
            Assert.Equal(Status.StatusInProgress, l_objTask.Status);
            Assert.Equal(RecType.Weekly, l_objTask.ObjectRecurrence.RecurrencePattern);
            Assert.Equal(32, l_objTask.ObjectRecurrence.WeeklyRecurrence.WeekDaysInNumber);
            Assert.Equal("Door code is 4711.", ((NoteItem)l_objMailbox.Items[TestMailbox.Folder(l_objMailbox, "Notes")].Single()).Body);
            Assert.Equal("Phone call", ((JournalItem)l_objMailbox.Items[TestMailbox.Folder(l_objMailbox, "Journal")].Single()).Type);
            DocumentItem l_objDocument = (DocumentItem)l_objMailbox.Items[TestMailbox.Folder(l_objMailbox, "Documents")].Single();
            Assert.Equal("minutes.txt", l_objDocument.FileName);
            // The sample mailbox must yield no rejected files.
            Assert.Empty(l_objMailbox.Rejected);
        }

        [Fact]
        public void RejectsXmlThatIsNoItemKindAndKeepsReading()
        {
            // A fresh temp directory serves as the mailbox root, with one subfolder "Odd".
            string l_strMailbox = TestMailbox.NewDirectory();
            Directory.CreateDirectory(Path.Combine(l_strMailbox, "Odd"));
            // Well-formed XML whose root element is not an item kind.
            File.WriteAllText(Path.Combine(l_strMailbox, "Odd", "order.xml"), "<PurchaseOrder><Total>5</Total></PurchaseOrder>");
            // A known item kind that carries an element the reader does not know.
            File.WriteAllText(Path.Combine(l_strMailbox, "Odd", "contact.xml"), "<ContactItem><FullName>A</FullName><ShoeSize>9</ShoeSize></ContactItem>");
            File.WriteAllText(Path.Combine(l_strMailbox, "Odd", "notes.txt"), "x");

            Mailbox l_objMailbox = MailboxReader.Read(l_strMailbox);

            // Only notes.txt becomes an item, a DocumentItem; neither XML file turns into an item.
            Assert.IsType<DocumentItem>(Assert.Single(l_objMailbox.Items[l_objMailbox.Folders.Single()]));
            // Rejected is keyed by file path, matched here by its end, and its value holds the
            // reason.
            Assert.Contains("is not an item kind", l_objMailbox.Rejected.Single(r => r.Key.EndsWith("order.xml")).Value);
            Assert.Contains("ShoeSize", l_objMailbox.Rejected.Single(r => r.Key.EndsWith("contact.xml")).Value);
        }
    }
}

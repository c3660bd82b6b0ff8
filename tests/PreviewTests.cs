using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabControls;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace MailExaminer.Tests
{
    /// <summary>The preview pane (BriroNex): each item kind set on its tab control shows its values in the tabs.</summary>
    [Collection("UI")]
    public class PreviewTests : IDisposable
    {
        /// <summary>
        /// Every form a test opens is kept here so that Dispose closes it even when an assertion
        /// fails first.
        /// </summary>
        private readonly List<MainForm> m_lstForms = new List<MainForm>();

        public void Dispose()
        {
            foreach (MainForm l_objForm in m_lstForms)
            {
                l_objForm.Close();
                l_objForm.Dispose();
            }
        }

        private MainForm Open(string p_strMailbox)
        {
            MainForm l_objForm = new MainForm(p_strMailbox);
            m_lstForms.Add(l_objForm);
            l_objForm.Show();
            // This pumps the messages queued by Show, so the form's controls are loaded before the
            // test reads them.
            Application.DoEvents();
            return l_objForm;
        }

        /// <summary>Shows the item of the folder in the preview, as a click on its row does.</summary>
        private static T Preview<T>(MainForm p_objForm, string p_strFolder, Func<T, bool> p_funcWhich = null) where T : GenericMessageItem
        {
            Folder l_objFolder = ItemListTests.SelectFolder(p_objForm, p_strFolder);
            // With no filter, the first item of the kind is taken.
            T l_objItem = p_objForm.Mailbox.Items[l_objFolder].OfType<T>().First(p_funcWhich ?? (i => true));
            p_objForm.ShowPreview(l_objItem);
            Application.DoEvents();
            return l_objItem;
        }

        /// <summary>Opens the preview's tab of that title and returns its view.</summary>
        private static Control Tab(SysPreviewTabControl p_objPreview, string p_strTitle)
        {
            TabControl l_objTabs = All<TabControl>(p_objPreview).First();
            TabPage l_objPage = l_objTabs.TabPages.Cast<TabPage>().Single(p => p.Text == p_strTitle);
            l_objTabs.SelectedTab = l_objPage;
            // A tab's content may load in the background, so its controls are read only once the
            // preview is no longer busy.
            ItemListTests.WaitFor(() => false == p_objPreview.IsBusy);
            return l_objPage;
        }

        /// <summary>
        /// This is a depth-first search that also descends into matches, so nested controls of the
        /// same type are returned as well.
        /// </summary>
        private static IEnumerable<T> All<T>(Control p_objParent) where T : Control
        {
            foreach (Control l_objChild in p_objParent.Controls)
            {
                if (l_objChild is T)
                    yield return (T)l_objChild;
                foreach (T l_objInner in All<T>(l_objChild))
                    yield return l_objInner;
            }
        }

        private static string Texts(Control p_objParent)
        {
            // All texts are joined so that a Contains check finds a value in whichever control
            // shows it.
            return string.Join("\n", All<Control>(p_objParent).Select(c => c.Text));
        }

        /// <summary>The names and values the property grid of the tab shows.</summary>
        private static string Properties(Control p_objPage)
        {
            object l_objShown = All<PropertyGrid>(p_objPage).Single().SelectedObject;
            // TypeDescriptor yields the same display names and values the PropertyGrid lists, e.g.
            // "Size (KB)=1".
            return string.Join("\n", TypeDescriptor.GetProperties(l_objShown).Cast<PropertyDescriptor>().Select(p => p.DisplayName + "=" + p.GetValue(l_objShown)));
        }

        /// <summary>
        /// Tests that write into the mailbox (comments, an added photo) work on a copy so the
        /// shared sample stays unchanged.
        /// </summary>
        private static string CopyOfMailbox()
        {
            string l_strCopy = TestMailbox.NewDirectory();
            foreach (string l_strFile in Directory.GetFiles(TestMailbox.Path, "*", SearchOption.AllDirectories))
            {
                // Length + 1 strips the root and its separator, e.g. ...\Mailbox\Inbox\lunch.eml
                // becomes Inbox\lunch.eml under the copy.
                string l_strTarget = Path.Combine(l_strCopy, l_strFile.Substring(TestMailbox.Path.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(l_strTarget));
                File.Copy(l_strFile, l_strTarget);
            }
            return l_strCopy;
        }

        [Fact]
        public void MailShowsItsHeaderBodyAttachmentMimeAndHops()
        {
            MainForm l_objForm = Open(TestMailbox.Path);
            Preview<Mail>(l_objForm, "Inbox", m => m.Subject == "Quarterly report");
            SysPreviewTabControl l_objPreview = Assert.IsType<SysMailPreviewTabControl>(l_objForm.Preview);

            string l_strMail = Texts(Tab(l_objPreview, "Mail"));
            Assert.Contains("Alice Smith", l_strMail);
            Assert.Contains("Quarterly report", l_strMail);
            Assert.Contains("report.txt", l_strMail);
            Assert.Contains("<b>quarterly report</b>", Texts(Tab(l_objPreview, "HTML")));
            Assert.Contains("Received: from mail.example.com", Texts(Tab(l_objPreview, "Message Header")));
            Assert.Contains("filename=\"report.txt\"", Texts(Tab(l_objPreview, "MIME")));
            DataGridView l_objHops = All<DataGridView>(Tab(l_objPreview, "Email Hops")).First();
            string l_strHops = string.Join(" ", l_objHops.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.Value)));
            // Both addresses come from Received headers, one row per hop.
            Assert.Contains("203.0.113.5", l_strHops);
            Assert.Contains("198.51.100.7", l_strHops);
        }

        [Fact]
        public void MailInASubfolderShowsItsFolderPathInTheHierarchyTab()
        {
            string l_strMailbox = Path.Combine(TestMailbox.NewDirectory(), "Casebox");
            Directory.CreateDirectory(Path.Combine(l_strMailbox, "Inbox", "Project"));
            File.Copy(Path.Combine(TestMailbox.Path, "Inbox", "lunch.eml"), Path.Combine(l_strMailbox, "Inbox", "Project", "lunch.eml"));
            MainForm l_objForm = Open(l_strMailbox);
            l_objForm.ShowPreview(l_objForm.Mailbox.Items.Single(f => f.Key.m_strFolderName == "Project").Value.Single());

            TreeNode l_objNode = All<TreeView>(Tab(l_objForm.Preview, "Hierarchy")).Single().Nodes.Cast<TreeNode>().Single();
            // This walks down first children to the deepest node, which is the mail's own folder.
            while (l_objNode.Nodes.Count > 0)
                l_objNode = l_objNode.Nodes[0];
            // The root node is named after the mailbox directory, and FullPath joins node texts
            // with the TreeView's backslash separator.
            Assert.Equal(@"Casebox\Inbox\Project", l_objNode.FullPath);
        }

        [Fact]
        public void CommentIsReadBackAfterTheMailboxIsOpenedAgain()
        {
            string l_strMailbox = CopyOfMailbox();
            MainForm l_objForm = Open(l_strMailbox);
            Mail l_objMail = Preview<Mail>(l_objForm, "Inbox");
            l_objForm.SubmitComments(l_objMail, "Checked by the auditor");

            // A second form on the same directory has to read the comment from disk, not from the
            // first form's memory.
            MainForm l_objAgain = Open(l_strMailbox);
            Preview<Mail>(l_objAgain, "Inbox");

            Assert.Contains("Checked by the auditor", Texts(Tab(l_objAgain.Preview, "Comments")));
        }

        [Fact]
        public void DocumentShowsItsPropertiesAndHex()
        {
            MainForm l_objForm = Open(TestMailbox.Path);
            DocumentItem l_objDocument = Preview<DocumentItem>(l_objForm, "Documents");
            SysPreviewTabControl l_objPreview = Assert.IsType<SysDocumentPreviewTabControl>(l_objForm.Preview);

            Assert.Contains("minutes.txt", Properties(Tab(l_objPreview, "Properties")));
            string l_strFirstBytes = string.Join(" ", File.ReadAllBytes(l_objDocument.FilePath).Take(4).Select(b => b.ToString("X2")));
            SysHexEditor.SysHexViewer l_objHex = All<SysHexEditor.SysHexViewer>(Tab(l_objPreview, "Hex")).Single();
            // GetLine is non-public, so it is reached through reflection.
            Assert.Contains(l_strFirstBytes, (string)typeof(SysHexEditor.SysHexViewer).GetMethod("GetLine", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(l_objHex, new object[] { 0 }));
        }

        [Fact]
        public void JpegDocumentShowsItsGpsPosition()
        {
            string l_strMailbox = CopyOfMailbox();
            File.WriteAllBytes(Path.Combine(l_strMailbox, "Documents", "photo.jpg"), JpegWithGps());
            MainForm l_objForm = Open(l_strMailbox);
            DocumentItem l_objPhoto = Preview<DocumentItem>(l_objForm, "Documents", d => d.FileName == "photo.jpg");

            Control l_objMap = All<MapControl.GMapControl>(Tab(l_objForm.Preview, "GPS Location")).Single();
            // The map's parameters sit in a private field. The single entry is the photo's marker.
            MapControl.Classes.GMapParams l_objParams = (MapControl.Classes.GMapParams)typeof(MapControl.GMapControl).GetField("m_objParams", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(l_objMap);
            MapControl.Classes.Points l_objPoint = l_objParams.MapEntries.Single().SourceNode.MarkerPoint;
            // 51 + 30/60 + 26.64/3600 = 51.5074, compared to 4 decimal places.
            Assert.Equal(51.5074, l_objPoint.Lat, 4);
            // 0 + 7/60 + 40.08/3600 = 0.1278, negative because the reference is W.
            Assert.Equal(-0.1278, l_objPoint.Lng, 4);
        }

        [Fact]
        public void MailAttachmentShowsItsNameAndSize()
        {
            MainForm l_objForm = Open(TestMailbox.Path);
            Mail l_objMail = Preview<Mail>(l_objForm, "Inbox", m => m.Subject == "Quarterly report");

            l_objForm.ShowPreview(l_objForm.RequestItem(((TORTEZA.SysMessagingItems.Attachment)l_objMail.Attachments[0]).Attachment_ID));

            Assert.IsType<SysAttachmentPreviewTabControl>(l_objForm.Preview);
            string l_strProperties = Properties(Tab(l_objForm.Preview, "Properties"));
            Assert.Contains("report.txt", l_strProperties);
            // The 23-byte attachment is expected to show as 1 KB.
            Assert.Contains("Size (KB)=1", l_strProperties);
        }

        [Fact]
        public void ContactAppointmentTaskAndJournalFillTheirViews()
        {
            MainForm l_objForm = Open(TestMailbox.Path);

            Preview<ContactItem>(l_objForm, "Contacts", c => c.FullName == "John Doe");
            string l_strContact = Texts(Tab(l_objForm.Preview, "Contact"));
            Assert.Contains("John Doe", l_strContact);
            Assert.Contains("john.doe@example.com", l_strContact);

            Preview<AppointmentItem>(l_objForm, "Calendar");
            string l_strAppointment = Texts(Tab(l_objForm.Preview, "Calendar"));
            Assert.Contains("Room 4", l_strAppointment);
            // DateTime.ToString uses the current culture, the same formatting the view is expected
            // to use.
            Assert.Contains(new DateTime(2020, 3, 10, 14, 0, 0).ToString(), l_strAppointment);
            Assert.Contains(new DateTime(2020, 3, 10, 15, 30, 0).ToString(), l_strAppointment);

            Preview<TaskItem>(l_objForm, "Tasks");
            Control l_objTask = Tab(l_objForm.Preview, "Task");
            Assert.Contains("In Progress", Texts(l_objTask));
            // Only the date part is compared, so the picker's time of day does not matter.
            Assert.Contains(All<DateTimePicker>(l_objTask), p => p.Value.Date == new DateTime(2020, 3, 6));

            Preview<JournalItem>(l_objForm, "Journal");
            string l_strJournal = Texts(Tab(l_objForm.Preview, "Journal"));
            Assert.Contains("Phone call with Jane", l_strJournal);
            Assert.Contains("30 minutes", l_strJournal);
        }

        /// <summary>A small JPEG whose EXIF GPS position is 51° 30' 26.64" N, 0° 7' 40.08" W.</summary>
        private static byte[] JpegWithGps()
        {
            MemoryStream l_objJpeg = new MemoryStream();
            using (Bitmap l_objImage = new Bitmap(8, 8))
                l_objImage.Save(l_objJpeg, ImageFormat.Jpeg);
            MemoryStream l_objTiff = new MemoryStream();
            BinaryWriter l_objWriter = new BinaryWriter(l_objTiff);
            // This writes the low n bytes of v, most significant first, matching the big-endian
            // "MM" byte order.
            Action<int, int> l_actWrite = (v, n) => { for (int i = n - 1; i >= 0; i--) l_objWriter.Write((byte)(v >> (8 * i))); };
            l_objWriter.Write(new byte[] { (byte)'M', (byte)'M' }); l_actWrite(42, 2); l_actWrite(8, 4);
            // IFD0 at offset 8 has one entry, the GPS IFD pointer (LONG, count 1), pointing to 26
            // = 8 + 2 + 12 + 4, the end of IFD0 and its next-IFD field.
            l_actWrite(1, 2); l_actWrite(0x8825, 2); l_actWrite(4, 2); l_actWrite(1, 4); l_actWrite(26, 4); l_actWrite(0, 4);
            l_actWrite(4, 2);
            // The ASCII reference with count 2 ("N" plus NUL) fits inside the 4-byte value field.
            l_actWrite(1, 2); l_actWrite(2, 2); l_actWrite(2, 4); l_objWriter.Write(new byte[] { (byte)'N', 0, 0, 0 });
            // The latitude's three rationals lie at 80 = 26 + 2 + 4 × 12 + 4, the end of the GPS
            // IFD.
            l_actWrite(2, 2); l_actWrite(5, 2); l_actWrite(3, 4); l_actWrite(80, 4);
            l_actWrite(3, 2); l_actWrite(2, 2); l_actWrite(2, 4); l_objWriter.Write(new byte[] { (byte)'W', 0, 0, 0 });
            // The longitude follows at 104 = 80 + 3 × 8.
            l_actWrite(4, 2); l_actWrite(5, 2); l_actWrite(3, 4); l_actWrite(104, 4);
            l_actWrite(0, 4);
            // These are numerator/denominator pairs: 51/1, 30/1, 2664/100 for latitude, then 0/1,
            // 7/1, 4008/100 for longitude.
            foreach (int l_iValue in new[] { 51, 1, 30, 1, 2664, 100, 0, 1, 7, 1, 4008, 100 })
                l_actWrite(l_iValue, 4);
            byte[] l_aExif = new byte[] { (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0 }.Concat(l_objTiff.ToArray()).ToArray();
            byte[] l_aJpeg = l_objJpeg.ToArray();
            // The APP1 segment goes right after the 2-byte start-of-image marker. Its length field
            // counts itself, hence + 2.
            return l_aJpeg.Take(2).Concat(new byte[] { 0xFF, 0xE1, (byte)((l_aExif.Length + 2) >> 8), (byte)(l_aExif.Length + 2) }).Concat(l_aExif).Concat(l_aJpeg.Skip(2)).ToArray();
        }
    }
}

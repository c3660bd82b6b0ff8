/*
 * Drives the main window through its item lists, one fresh MainForm per test over the sample
 * mailbox, inside the shared "UI" test collection. A test picks a folder through the tree with
 * SelectFolder, then reads or clicks the grid that Grid pulls out of the list by reflection.
 * WaitFor pumps the message loop, because rows come in late and the export button enables later.
 * ExportSelectedAsEml drives the modal export dialog from a timer and returns the new folder it
 * exported into, which the export tests then inspect on disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalneVan.Tools.SysGridView2;
using GalneVan.Widgets.BriroNex;
using GalneVan.Widgets.BriroNex.Contacts;
using GalneVan.Widgets.BriroNex.TabControls;
using GalneVan.Widgets.BriroNex.ViewUserControls;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace MailExaminer.Tests
{
    /// <summary>The main window's item lists (BriroNex): one list per folder kind, row clicks, check boxes and "Export Selected".</summary>
    [Collection("UI")]
    public class ItemListTests : IDisposable
    {
        /// <summary>
        /// The window under test. The constructor creates it and Dispose closes and disposes it, so
        /// no window state carries from one test to the next.
        /// </summary>
        private readonly MainForm m_objForm;

        public ItemListTests()
        {
            m_objForm = new MainForm(TestMailbox.Path);
            m_objForm.Show();
            // Lets the shown window handle its pending messages before the test body starts.
            Application.DoEvents();
        }

        public void Dispose()
        {
            m_objForm.Close();
            m_objForm.Dispose();
        }

        /// <summary>Selects the folder in the tree, as the user does.</summary>
        internal static Folder SelectFolder(MainForm p_objForm, string p_strName)
        {
            // Only the children of the tree's first root node are searched, and each node's Tag
            // must be a Folder; Single throws if no child, or more than one, has that name.
            TreeNode l_objNode = p_objForm.FolderTree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => ((Folder)n.Tag).m_strFolderName == p_strName);
            p_objForm.FolderTree.SelectedNode = l_objNode;
            // A list type without a public "sysDataGridView" field ends the wait at once;
            // otherwise the wait lasts until the grid holds one row per item of the folder, or
            // until the 10 s limit passes.
            Folder l_objFolder = (Folder)l_objNode.Tag;
            // the lists get their rows from a loader thread
            WaitFor(() => p_objForm.ItemList.GetType().GetField("sysDataGridView") == null || Grid(p_objForm.ItemList).Rows.Count == p_objForm.Mailbox.Items[l_objFolder].Count);
            return l_objFolder;
        }

        /// <summary>Lets the window work until the condition holds (at most 10 s).</summary>
        internal static void WaitFor(Func<bool> p_funcCondition)
        {
            // The loop body runs at least once, so the condition is first checked only after one
            // pump and a 10 ms sleep. A timeout returns silently and leaves the caller's asserts
            // to fail.
            DateTime l_dtEnd = DateTime.Now.AddSeconds(10);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            while (!p_funcCondition() && DateTime.Now < l_dtEnd);
            // Handles messages queued after the condition became true, before the caller asserts.
            Application.DoEvents();
        }

        internal static SysDataGridView2 Grid(Control p_objList)
        {
            // Looks up the field with the default binding (public instance fields only); if the
            // list type has no such field, GetField returns null and the call throws.
            return (SysDataGridView2)p_objList.GetType().GetField("sysDataGridView").GetValue(p_objList);
        }

        /// <summary>
        /// Each case gives a folder, the list control type expected for it and a text that must
        /// appear in some cell; the Documents folder is expected to reuse the mail list.
        /// </summary>
        [Theory]
        [InlineData("Inbox", typeof(MailsViewUserControl), "Quarterly report")]
        [InlineData("Calendar", typeof(CalendarsViewUserControl), "Design review")]
        [InlineData("Tasks", typeof(TasksViewUserControl), "Send weekly report")]
        [InlineData("Notes", typeof(NotesViewUserControl), "Door code")]
        [InlineData("Journal", typeof(JournalsViewUserControl), "Phone call with Jane")]
        [InlineData("Documents", typeof(MailsViewUserControl), "minutes.txt")]
        public void FolderFillsItsListWithOneRowPerItem(string p_strFolder, Type p_objListType, string p_strSubject)
        {
            Folder l_objFolder = SelectFolder(m_objForm, p_strFolder);

            Assert.IsType(p_objListType, m_objForm.ItemList);
            SysDataGridView2 l_objGrid = Grid(m_objForm.ItemList);
            Assert.Equal(m_objForm.Mailbox.Items[l_objFolder].Count, l_objGrid.Rows.Count);
            // Collects the value of every cell in every row, so the expected text may sit in any
            // column.
            List<object> l_lstShown = Enumerable.Range(0, l_objGrid.Rows.Count).SelectMany(i => l_objGrid.Rows[i].Cells.Select(c => c.Value)).ToList();
            Assert.Contains(p_strSubject, l_lstShown);
        }

        [Fact]
        public void ContactsFolderListsItsContactsAndPreviewsTheFirst()
        {
            SelectFolder(m_objForm, "Contacts");

            // The contacts folder shows a SysContactControl; the test expects its "lblContactName"
            // label to read "Contact (2)" and the contact preview tab to be open.
            SysContactControl l_objContacts = Assert.IsType<SysContactControl>(m_objForm.ItemList);
            Assert.Equal("Contact (2)", l_objContacts.Controls.Find("lblContactName", true).Single().Text);
            Assert.IsType<SysContactPreviewTabControl>(m_objForm.Preview);
            Assert.IsType<ContactItem>(m_objForm.PreviewItem);
        }

        [Fact]
        public void ClickingARowRaisesTheItemSelectedEventWithThatItem()
        {
            Folder l_objFolder = SelectFolder(m_objForm, "Inbox");
            MailsViewUserControl l_objList = (MailsViewUserControl)m_objForm.ItemList;
            object l_objSelected = null;
            // Records the object the list passes through eGetMailObject, so the asserts can check
            // which item the click produced.
            l_objList.eGetMailObject += delegate (object p_objMail) { l_objSelected = p_objMail; };

            // Clicks row 1, column 4. The asserts expect the folder's item at index 1, so the grid
            // rows must keep the order of Mailbox.Items.
            Grid(l_objList).PerformCellClick(1, 4, MouseButtons.Left);

            Mail l_objMail = Assert.IsType<Mail>(l_objSelected);
            Assert.Same(m_objForm.Mailbox.Items[l_objFolder][1], l_objMail);
            Assert.Same(l_objMail, m_objForm.PreviewItem);
            Assert.IsType<SysMailPreviewTabControl>(m_objForm.Preview);
        }

        /// <summary>Clicks "Export Selected" and, in the export dialog it opens, exports as EML to a new folder.</summary>
        private string ExportSelectedAsEml()
        {
            string l_strOut = TestMailbox.NewDirectory();
            Dialog.Alerts.Clear();
            // Find searches nested controls as well, and Single requires exactly one button with
            // that name.
            Button l_objExport = (Button)m_objForm.ItemList.Controls.Find("sysBtnExport", true).Single();
            WaitFor(() => l_objExport.Enabled);
            // This is the Windows Forms timer, so its Tick runs on the UI thread, which the modal
            // dialog's own message loop keeps serving while the dialog is open.
            using (Timer l_objTimer = new Timer { Interval = 50 })
            {
                // the dialog is modal: act in it from the window's message loop
                l_objTimer.Tick += delegate
                {
                    // Ticks that come before the dialog exists or while it is hidden return at
                    // once, and the timer retries 50 ms later.
                    ExportModule.ExportOptionView l_objView = Application.OpenForms.OfType<ExportModule.ExportOptionView>().FirstOrDefault();
                    if (l_objView == null || !l_objView.Visible)
                        return;
                    // Stopped before acting, so ticks during the export do not fill in the dialog
                    // a second time.
                    l_objTimer.Stop();
                    Dialog.Choose(l_objView, "EML");
                    Dialog.Destination(l_objView, l_strOut);
                    Dialog.KeepingSettings(() => Dialog.Call(l_objView, "sysBtnExport_Click", null, EventArgs.Empty));
                };
                // Started before the click, so the timer is already running when the click opens
                // the dialog.
                l_objTimer.Start();
                l_objExport.PerformClick();
            }
            return l_strOut;
        }

        [Fact]
        public void ExportSelectedExportsTheCheckedRowsThroughTheDialog()
        {
            SelectFolder(m_objForm, "Inbox");
            SysDataGridView2 l_objGrid = Grid(m_objForm.ItemList);
            // Single requires exactly one row with a cell reading "Quarterly report";
            // Convert.ToString turns null cell values into an empty string instead of throwing.
            int l_iReport = Enumerable.Range(0, l_objGrid.Rows.Count).Single(i => l_objGrid.Rows[i].Cells.Any(c => Convert.ToString(c.Value) == "Quarterly report"));

            // Clicks column 0 of that row, the check box column; the asserts expect only this row
            // to be exported.
            l_objGrid.PerformCellClick(l_iReport, 0, MouseButtons.Left);
            string l_strOut = ExportSelectedAsEml();

            // Dialog.Alerts was cleared in ExportSelectedAsEml, so it holds only the alerts from
            // this export.
            Assert.Equal(new[] { "1 item(s) exported, 0 failed." }, Dialog.Alerts);
            Assert.Equal("Quarterly report.eml", Path.GetFileName(Directory.GetFiles(l_strOut, "*.eml", SearchOption.AllDirectories).Single()));
        }

        [Fact]
        public void HeaderCheckBoxChecksEveryRow()
        {
            SelectFolder(m_objForm, "Inbox");
            // The grid is expected to hold exactly one CheckBox, the header box; checking it
            // should check both Inbox rows, hence two .eml files.
            Grid(m_objForm.ItemList).Controls.OfType<CheckBox>().Single().Checked = true;
            string l_strOut = ExportSelectedAsEml();

            Assert.Equal(2, Directory.GetFiles(l_strOut, "*.eml", SearchOption.AllDirectories).Length);
        }
    }
}

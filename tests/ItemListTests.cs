using System;
using System.Collections.Generic;
using System.Data;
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
    /// <summary>The main window's item lists (006): one list per folder kind, row clicks, check boxes and "Export Selected".</summary>
    [Collection("UI")]
    public class ItemListTests : IDisposable
    {
        private readonly MainForm m_objForm;

        public ItemListTests()
        {
            m_objForm = new MainForm(TestMailbox.Path);
            m_objForm.Show();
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
            TreeNode l_objNode = p_objForm.FolderTree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => ((Folder)n.Tag).m_strFolderName == p_strName);
            p_objForm.FolderTree.SelectedNode = l_objNode;
            Folder l_objFolder = (Folder)l_objNode.Tag;
            // the lists get their rows from a loader thread
            WaitFor(() => p_objForm.ItemList.GetType().GetField("sysDataGridView") == null || Grid(p_objForm.ItemList).Rows.Count == p_objForm.Mailbox.Items[l_objFolder].Count);
            return l_objFolder;
        }

        /// <summary>Lets the window work until the condition holds (at most 10 s).</summary>
        internal static void WaitFor(Func<bool> p_funcCondition)
        {
            DateTime l_dtEnd = DateTime.Now.AddSeconds(10);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            while (!p_funcCondition() && DateTime.Now < l_dtEnd);
            Application.DoEvents();
        }

        internal static SysDataGridView2 Grid(Control p_objList)
        {
            return (SysDataGridView2)p_objList.GetType().GetField("sysDataGridView").GetValue(p_objList);
        }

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
            List<object> l_lstShown = Enumerable.Range(0, l_objGrid.Rows.Count).SelectMany(i => l_objGrid.Rows[i].Cells.Select(c => c.Value)).ToList();
            Assert.Contains(p_strSubject, l_lstShown);
        }

        [Fact]
        public void ContactsFolderListsItsContactsAndPreviewsTheFirst()
        {
            SelectFolder(m_objForm, "Contacts");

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
            l_objList.eGetMailObject += delegate (object p_objMail) { l_objSelected = p_objMail; };

            Grid(l_objList).PerformCellClick(1, 4, MouseButtons.Left);

            Mail l_objMail = Assert.IsType<Mail>(l_objSelected);
            Assert.Same(m_objForm.Mailbox.Items[l_objFolder][1], l_objMail);
            Assert.Same(l_objMail, m_objForm.PreviewItem);
            Assert.IsType<SysMailPreviewTabControl>(m_objForm.Preview);
        }

        [Fact]
        public void CheckingTwoRowsAndExportSelectedHandsThoseItemsOn()
        {
            Folder l_objFolder = SelectFolder(m_objForm, "Inbox");
            SysDataGridView2 l_objGrid = Grid(m_objForm.ItemList);
            IList<GenericMessageItem> l_lstExported = null;
            m_objForm.ExportSelectedRequested += delegate (IList<GenericMessageItem> p_lstItems) { l_lstExported = p_lstItems; };

            l_objGrid.PerformCellClick(0, 0, MouseButtons.Left);
            l_objGrid.PerformCellClick(1, 0, MouseButtons.Left);
            l_objGrid.PerformCellClick(1, 0, MouseButtons.Left);
            l_objGrid.PerformCellClick(1, 0, MouseButtons.Left);
            ((Button)m_objForm.ItemList.Controls.Find("sysBtnExport", true).Single()).PerformClick();

            Assert.Equal(m_objForm.Mailbox.Items[l_objFolder], l_lstExported);
        }

        [Fact]
        public void HeaderCheckBoxChecksEveryRow()
        {
            Folder l_objFolder = SelectFolder(m_objForm, "Tasks");
            SysDataGridView2 l_objGrid = Grid(m_objForm.ItemList);
            IList<GenericMessageItem> l_lstExported = null;
            m_objForm.ExportSelectedRequested += delegate (IList<GenericMessageItem> p_lstItems) { l_lstExported = p_lstItems; };

            l_objGrid.Controls.OfType<CheckBox>().Single().Checked = true;
            ((Button)m_objForm.ItemList.Controls.Find("sysBtnExport", true).Single()).PerformClick();

            Assert.Equal(m_objForm.Mailbox.Items[l_objFolder], l_lstExported);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;

namespace MailExaminer
{
    /// <summary>The main window: the mailbox's folder tree on the left, the item list and preview on the right.</summary>
    public partial class MainForm : Form
    {
        private readonly MenuStrip m_objMenu = new MenuStrip();
        private readonly SplitContainer m_objSplit = new SplitContainer();
        private readonly TreeView m_objFolderTree = new TreeView();
        private Mailbox m_objMailbox;

        public MainForm(string p_strMailboxPath)
        {
            Text = "MailExaminer";
            Size = new Size(1100, 720);
            ToolStripMenuItem l_objFile = new ToolStripMenuItem("&File");
            l_objFile.DropDownItems.Add("&Open mailbox...", null, delegate { AskMailbox(); });
            l_objFile.DropDownItems.Add(new ToolStripSeparator());
            l_objFile.DropDownItems.Add("E&xit", null, delegate { Close(); });
            m_objMenu.Items.Add(l_objFile);
            m_objSplit.Dock = DockStyle.Fill;
            m_objSplit.FixedPanel = FixedPanel.Panel1;
            m_objFolderTree.Dock = DockStyle.Fill;
            m_objFolderTree.HideSelection = false;
            m_objFolderTree.AfterSelect += delegate { ShowFolder(SelectedFolder); };
            m_objSplit.Panel1.Controls.Add(m_objFolderTree);
            InitItemPane();
            Controls.Add(m_objSplit);
            Controls.Add(m_objMenu);
            MainMenuStrip = m_objMenu;
            Load += delegate
            {
                m_objSplit.SplitterDistance = 260;
                if (!string.IsNullOrEmpty(p_strMailboxPath))
                    OpenMailbox(p_strMailboxPath);
            };
        }

        public Mailbox Mailbox { get { return m_objMailbox; } }

        public TreeView FolderTree { get { return m_objFolderTree; } }

        public Folder SelectedFolder { get { return m_objFolderTree.SelectedNode == null ? null : m_objFolderTree.SelectedNode.Tag as Folder; } }

        private void AskMailbox()
        {
            using (FolderBrowserDialog l_objDialog = new FolderBrowserDialog { Description = "Choose the mailbox folder" })
            {
                if (l_objDialog.ShowDialog(this) == DialogResult.OK)
                    OpenMailbox(l_objDialog.SelectedPath);
            }
        }

        public void OpenMailbox(string p_strPath)
        {
            try
            {
                m_objMailbox = MailboxReader.Read(p_strPath);
            }
            catch (Exception l_objEx)
            {
                MessageBox.Show(this, l_objEx.Message, "Open mailbox", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Text = "MailExaminer - " + m_objMailbox.RootPath;
            m_objFolderTree.BeginUpdate();
            m_objFolderTree.Nodes.Clear();
            TreeNode l_objRoot = m_objFolderTree.Nodes.Add(m_objMailbox.ID.m_strMailboxID);
            Dictionary<string, TreeNode> l_dictNodes = new Dictionary<string, TreeNode>();
            foreach (Folder l_objFolder in m_objMailbox.Folders)
            {
                TreeNode l_objParent;
                if (!l_dictNodes.TryGetValue(l_objFolder.m_parentFolderID, out l_objParent))
                    l_objParent = l_objRoot;
                TreeNode l_objNode = l_objParent.Nodes.Add(l_objFolder.m_strFolderName + " (" + m_objMailbox.Items[l_objFolder].Count + ")");
                l_objNode.Tag = l_objFolder;
                l_dictNodes[l_objFolder.m_objFolderID.m_strFolderID] = l_objNode;
            }
            m_objFolderTree.ExpandAll();
            m_objFolderTree.EndUpdate();
        }

        /// <summary>Shows the selected folder's items in the list for its kind.</summary>
        private void ShowFolder(Folder p_objFolder)
        {
            ShowItemList(p_objFolder);
        }
    }
}

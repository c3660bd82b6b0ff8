/*
 * Builds the main window of a mailbox viewer: a File menu, a split pane with the folder tree on
 * the left, and an export flow. A path given to the constructor is opened on Load; otherwise File
 * > Open mailbox asks for a folder. OpenMailbox reads the mailbox through MailboxReader, keeps it
 * in m_objMailbox and rebuilds the tree, tagging each node with its Folder so that SelectedFolder
 * and the AfterSelect handler can get it back. Export reads m_objMailbox, shows the option dialog,
 * builds an ExportJob from it and runs that job on a worker thread behind a modal progress window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalneVan.Tools;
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
            // A null selection makes the dialog offer every folder with all of its items.
            l_objFile.DropDownItems.Add("&Export...", null, delegate { ShowExportDialog(null); });
            l_objFile.DropDownItems.Add(new ToolStripSeparator());
            l_objFile.DropDownItems.Add("E&xit", null, delegate { Close(); });
            m_objMenu.Items.Add(l_objFile);
            m_objSplit.Dock = DockStyle.Fill;
            m_objSplit.FixedPanel = FixedPanel.Panel1;
            m_objFolderTree.Dock = DockStyle.Fill;
            m_objFolderTree.HideSelection = false;
            // The root node has no Tag, so selecting it hands null to ShowFolder.
            m_objFolderTree.AfterSelect += delegate { ShowFolder(SelectedFolder); };
            m_objSplit.Panel1.Controls.Add(m_objFolderTree);
            InitItemPane();
            Controls.Add(m_objSplit);
            Controls.Add(m_objMenu);
            MainMenuStrip = m_objMenu;
            Load += delegate
            {
                // This runs on Load, once the docked split container has taken the form's width,
                // so that 260 fits inside it; the mailbox is also opened here, so error boxes have
                // a shown owner.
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
                // m_objMailbox is only replaced when Read succeeds, so on failure the previous
                // mailbox and tree stay as they were.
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
            // A parent is found only if it was added earlier in Folders; a folder listed before
            // its parent, or whose parent is absent, is placed under the root. For example, A (ID
            // "1") then B (parent "1") nests B under A, but B then A puts both under the root.
            foreach (Folder l_objFolder in m_objMailbox.Folders)
            {
                TreeNode l_objParent;
                if (!l_dictNodes.TryGetValue(l_objFolder.m_parentFolderID, out l_objParent))
                    l_objParent = l_objRoot;
                // The label shows the item count, e.g. "Inbox (12)".
                TreeNode l_objNode = l_objParent.Nodes.Add(l_objFolder.m_strFolderName + " (" + m_objMailbox.Items[l_objFolder].Count + ")");
                l_objNode.Tag = l_objFolder;
                // With duplicate folder IDs, the later node replaces the earlier one, so folders
                // that follow attach to it.
                l_dictNodes[l_objFolder.m_objFolderID.m_strFolderID] = l_objNode;
            }
            m_objFolderTree.ExpandAll();
            m_objFolderTree.EndUpdate();
        }

        /// <summary>Opens the export dialog (the trial version) over the mailbox's folder tree, or, given selected items, over
        /// their folders with only those items; on Export runs the chosen export with a progress window.</summary>
        public void ShowExportDialog(IList<GenericMessageItem> p_lstSelectedItems)
        {
            if (m_objMailbox == null)
                return;
            List<Folder> l_lstFolders = null;
            Func<Folder, IEnumerable<GenericMessageItem>> l_objItemsOf = f => m_objMailbox.Items[f];
            if (p_lstSelectedItems != null)
            {
                // Keeps only the folders that hold at least one selected item; Contains compares
                // by the items' equality.
                l_lstFolders = m_objMailbox.Folders.Where(f => m_objMailbox.Items[f].Any(p_lstSelectedItems.Contains)).ToList();
                // The filter is lazy, so it runs when the job enumerates a folder's items.
                l_objItemsOf = f => m_objMailbox.Items[f].Where(p_lstSelectedItems.Contains);
            }
            ExportJob l_objJob;
            using (ExportModule.ExportOptionView l_objView = new ExportModule.ExportOptionView(true, false))
            {
                TreeView l_objTree = new TreeView();
                l_objTree.Nodes.AddRange(ExportDialogJob.FolderNodes(m_objMailbox, l_lstFolders));
                l_objView.ShowFolderSelTreeView(l_objTree.Nodes, m_objFolderTree.ImageList);
                l_objView.ShowDialog(this);
                if (l_objView.ExportCanceled)
                    return;
                // Build runs before the view is disposed because it reads the chosen options from
                // it.
                l_objJob = ExportDialogJob.Build(l_objView, l_objItemsOf);
            }
            RunExport(l_objJob);
        }

        /// <summary>Runs an export in the background while a progress window shows the folder being written; tells the outcome.</summary>
        private void RunExport(ExportJob p_objJob)
        {
            ExportModule.ProgressView l_objProgress = new ExportModule.ProgressView { Text = "Exporting" };
            // The stop link is hidden because nothing here cancels a running export.
            l_objProgress.sysLnkStop.Visible = false;
            p_objJob.Progress = l_objProgress.ShowProgress;
            ExportResult l_objResult = null;
            Exception l_objError = null;
            System.Threading.Thread l_objThread = new System.Threading.Thread(delegate ()
            {
                try
                {
                    l_objResult = ExportRunner.Run(p_objJob);
                }
                catch (Exception l_objEx)
                {
                    l_objError = l_objEx;
                }
                // Closing through BeginInvoke runs on the UI thread and ends ShowDialog; the
                // result or error has already been written to the captured locals by then.
                l_objProgress.BeginInvoke(new MethodInvoker(l_objProgress.Close));
            });
            // Starting the worker on Shown ensures the window has a handle for BeginInvoke, and
            // the close cannot come before the dialog is open.
            l_objProgress.Shown += delegate { l_objThread.Start(); };
            l_objProgress.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            l_objProgress.Dispose();
            if (l_objError != null)
                SysUtil.ShowAlert("PrinoVex ", Text, l_objError.Message, Choice.OK, IconType.Error);
            else
                SysUtil.ShowAlert("PrinoVex ", Text, l_objResult.Exported + " item(s) exported, " + l_objResult.Failed.Count + " failed.", Choice.OK, IconType.Information);
        }

        /// <summary>Shows the selected folder's items in the list for its kind.</summary>
        private void ShowFolder(Folder p_objFolder)
        {
            ShowItemList(p_objFolder);
        }
    }
}

/*
 * Turns the export dialog's state into an ExportJob for the runner. FolderNodes builds the tree
 * the dialog shows: a mailbox root with a node per folder, each folder node's Tag holding its
 * Folder. Build later walks that tree's checked nodes back to those Folder objects, and reads the
 * export type and options from ExportOptionView.ExpAs and Settings.GeneralSettings. Wanted and
 * DateOf form the item filter Build wraps around the caller's item source. The filter applies when
 * the job runs and also while Build tests folders for emptiness.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExportModule;
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer.SysWriterCommon;

namespace MailExaminer
{
    /// <summary>Joins the export dialog (ExportOptionView) to the export runner: the folder tree it is shown, and the job its choices make.</summary>
    public static class ExportDialogJob
    {
        /// <summary>The mailbox's folder tree as the dialog reads it (each folder node's Tag a NodeInfo of the folder);
        /// only p_lstFolders (checked) when given.</summary>
        public static TreeNode[] FolderNodes(Mailbox p_objMailbox, ICollection<Folder> p_lstFolders)
        {
            // The root's Tag has no Fldr, so Build skips the root even when it is checked.
            TreeNode l_objRoot = new TreeNode(p_objMailbox.ID.m_strMailboxID) { Tag = new NodeInfo { Nodetype = NodeType.Mailbox, FilePath = p_objMailbox.RootPath } };
            // Maps a folder ID to the node its children hang under; a parent must come before its
            // children in Folders, or the children fall back to the root.
            Dictionary<string, TreeNode> l_dictNodes = new Dictionary<string, TreeNode>();
            foreach (Folder l_objFolder in p_objMailbox.Folders)
            {
                TreeNode l_objParent;
                if (!l_dictNodes.TryGetValue(l_objFolder.m_parentFolderID ?? "", out l_objParent))
                    l_objParent = l_objRoot;
                TreeNode l_objNode = new TreeNode(l_objFolder.m_strFolderName) { Tag = new NodeInfo { Nodetype = NodeType.Folder, Fldr = l_objFolder, FilePath = p_objMailbox.RootPath } };
                l_dictNodes[l_objFolder.m_objFolderID.m_strFolderID] = l_objNode;
                // A folder left out of p_lstFolders maps its ID to its own parent node, so listed
                // descendants attach to the nearest listed ancestor; with Inbox unlisted and its
                // child Work listed, Work hangs where Inbox would have been.
                if (p_lstFolders == null || p_lstFolders.Contains(l_objFolder))
                {
                    // Nodes start checked only when a list is given; with no list, every folder is
                    // shown unchecked.
                    l_objNode.Checked = p_lstFolders != null;
                    l_objParent.Nodes.Add(l_objNode);
                }
                else
                    l_dictNodes[l_objFolder.m_objFolderID.m_strFolderID] = l_objParent;
            }
            return new[] { l_objRoot };
        }

        /// <summary>The job the dialog's choices make: its export type, destination and options over the checked folders
        /// (for Exchange / Office 365 the mapped mailboxes, by the address the directory found for them when it did)
        /// (system folders and empty folders left out when asked), the items filtered by category and date as the settings say.</summary>
        public static ExportJob Build(ExportOptionView p_objView, Func<Folder, IEnumerable<GenericMessageItem>> p_objItemsOf)
        {
            Settings.ExportAs l_ExportAs = ExportOptionView.ExpAs;
            ExportJob l_objJob = new ExportJob
            {
                ExportAs = l_ExportAs.ToString(),
                Destination = LocalPath(Settings.GeneralSettings.m_strDestinationFolderPath),
                MergeVCard = Settings.GeneralSettings.m_ExportInToSingleVcard,
                PdfSettings = p_objView.GetPdfSettings(),
                MaintainFolderHierarchy = Settings.GeneralSettings.m_bMaintainFolderHirarchy,
                MergePdf = Settings.GeneralSettings.m_MergePDF,
                ExportToDefaultContactFolder = Settings.GeneralSettings.m_ExportToDefaultContactFolder,
                PstMaxSize = Settings.GeneralSettings.m_bApplySplitLimit ? Settings.GeneralSettings.m_lngPSTSplitLimit : 0,
            };
            // For an existing PST the destination setting holds the file itself: "C:\out\a.pst"
            // becomes PstFilePath, and "C:\out" becomes Destination.
            if (l_ExportAs == Settings.ExportAs.PST && Settings.GeneralSettings.m_strSelectedExportType == "Existing PST")
            {
                l_objJob.ExportAs = "Existing PST";
                l_objJob.PstFilePath = l_objJob.Destination;
                l_objJob.Destination = Path.GetDirectoryName(l_objJob.PstFilePath);
            }
            // The filter is applied lazily, so Wanted reads the settings each time ItemsOf is
            // enumerated.
            l_objJob.ItemsOf = f => p_objItemsOf(f).Where(Wanted);
            // Checked visits the children of unchecked nodes too, so a checked folder under an
            // unchecked parent is still exported.
            foreach (TreeNode l_objNode in Checked(p_objView.sysTreeView_ExportList.Nodes))
            {
                NodeInfo l_objInfo = l_objNode.Tag as NodeInfo;
                Folder l_objFolder = l_objInfo == null ? null : l_objInfo.Fldr as Folder;
                if (l_objFolder == null || (Settings.GeneralSettings.m_bSkipSystemFolder && SystemFolder.Names.Contains(l_objFolder.m_strFolderName, StringComparer.OrdinalIgnoreCase)))
                    continue;
                // Any() enumerates the filtered items once for this test; the run enumerates them
                // again.
                if (Settings.GeneralSettings.m_bRemoveEmptyFolders && !l_objJob.ItemsOf(l_objFolder).Any())
                    continue;
                l_objJob.Folders.Add(l_objFolder);
            }
            if (l_ExportAs == Settings.ExportAs.EXCHANGE || l_ExportAs == Settings.ExportAs.Office365)
            {
                // Cleared for mailbox-server exports, so Run creates no local directory.
                l_objJob.Destination = null;
                ExchangeUserCredentials l_objAdmin = l_ExportAs == Settings.ExportAs.EXCHANGE ? Settings.GeneralSettings.m_objExchangeUserCredentials : Settings.GeneralSettings.m_objO365UserCredentials;
                bool l_blImpersonation = l_ExportAs == Settings.ExportAs.EXCHANGE ? Settings.GeneralSettings.m_useImpersonationExch : Settings.GeneralSettings.m_UseImpersonationO365;
                // Without impersonation, or without admin credentials, ExchangeAdmin stays null
                // and each mailbox logs on with its own credentials.
                if (l_blImpersonation && l_objAdmin != null)
                    l_objJob.ExchangeAdmin = l_objAdmin.UserAdmin;
                DataTable l_dtMailboxes = Settings.GeneralSettings.m_dtMailboxInfo;
                foreach (DataRow l_objRow in l_dtMailboxes.Rows)
                {
                    // A missing password column gives a null password. An address that is missing
                    // or empty falls back to the row's third column. The key matches the
                    // readerId_mailboxId key that ExchangeMailboxWriter.AddFolder looks up, and a
                    // later row with the same key replaces an earlier one.
                    string l_strPassword = l_dtMailboxes.Columns.Contains("Account Password") ? Convert.ToString(l_objRow["Account Password"]) : null;
                    string l_strAddress = l_dtMailboxes.Columns.Contains("User SMTP Address") ? Convert.ToString(l_objRow["User SMTP Address"]) : "";
                    l_objJob.MailboxMap[Convert.ToString(l_objRow["ReaderId_MailboxId"])] = new Credentials(l_strAddress.Length > 0 ? l_strAddress : Convert.ToString(l_objRow[2]), l_strPassword);
                }
            }
            return l_objJob;
        }

        /// <summary>The dialog's path (Windows form: backslashes, \\server\share) with this system's separators, as the writers
        /// take a path apart by them.</summary>
        private static string LocalPath(string p_strPath)
        {
            // Returned unchanged when the path is empty or the system already uses backslashes.
            if (string.IsNullOrEmpty(p_strPath) || Path.DirectorySeparatorChar == '\\')
                return p_strPath;
            string l_strPath = p_strPath.Replace('\\', Path.DirectorySeparatorChar);
            // "\\server\share\x" becomes "//server/share/x", and dropping one slash gives
            // "/server/share/x".
            return l_strPath.StartsWith("//") ? l_strPath.Substring(1) : l_strPath;
        }

        private static IEnumerable<TreeNode> Checked(TreeNodeCollection p_objNodes)
        {
            // Pre-order, so a node comes before its descendants and Folders keeps tree order.
            foreach (TreeNode l_objNode in p_objNodes)
            {
                if (l_objNode.Checked)
                    yield return l_objNode;
                foreach (TreeNode l_objChild in Checked(l_objNode.Nodes))
                    yield return l_objChild;
            }
        }

        /// <summary>The item is of a category the settings export, and dated inside the date filter.</summary>
        private static bool Wanted(GenericMessageItem p_objItem)
        {
            if (Settings.GeneralSettings.m_bApplyCategories)
            {
                // Item types not matched here pass the category check.
                bool l_blWanted = p_objItem is Mail ? Settings.GeneralSettings.ExportMails
                    : p_objItem is ContactItem || p_objItem is DistListItem ? Settings.GeneralSettings.ExportContacts
                    : p_objItem is AppointmentItem ? Settings.GeneralSettings.ExportCalenders
                    : p_objItem is TaskItem ? Settings.GeneralSettings.ExportTask
                    : p_objItem is NoteItem ? Settings.GeneralSettings.ExportNotes
                    : p_objItem is JournalItem ? Settings.GeneralSettings.ExportJournals : true;
                if (!l_blWanted)
                    return false;
            }
            if (Settings.GeneralSettings.m_bApplyDateFilter)
            {
                DateTime l_dtDate = DateOf(p_objItem);
                // Undated items pass. Both ends compare by date alone and are inclusive, so an
                // item at 23:59 on the To date still passes.
                if (l_dtDate != DateTime.MinValue && (l_dtDate.Date < Settings.GeneralSettings.m_FromDate.Date || l_dtDate.Date > Settings.GeneralSettings.m_ToDate.Date))
                    return false;
            }
            return true;
        }

        /// <summary>The date an item is filtered by: received, sent, start, else created.</summary>
        private static DateTime DateOf(GenericMessageItem p_objItem)
        {
            // Tried in this order; the first DateTime property that is set wins, and a property of
            // any other type is skipped.
            foreach (string l_strName in new[] { "ReceivedDateTime", "ReceivedTime", "SentOn", "Start", "CreationTime" })
            {
                System.Reflection.PropertyInfo l_objProperty = p_objItem.GetType().GetProperty(l_strName);
                if (l_objProperty != null && l_objProperty.PropertyType == typeof(DateTime) && (DateTime)l_objProperty.GetValue(p_objItem, null) != DateTime.MinValue)
                    return (DateTime)l_objProperty.GetValue(p_objItem, null);
            }
            // MinValue marks an item as undated, which Wanted lets through.
            return DateTime.MinValue;
        }
    }
}

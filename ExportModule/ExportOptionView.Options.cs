/*
 * Sets up and handles the export option form: it loads localized captions, copies each option
 * checkbox into static flags on Settings.GeneralSettings, and maps Alt key shortcuts to the button
 * click handlers. Folder trees are built recursively from the file system. Checking a node in the
 * export tree cascades to its children and keeps m_lstMailBoxNames in step with the checked names.
 * Choosing an account in the mail-id combo runs GetPath, which matches the account's store EntryID
 * against the per-user roaming stream cache in the registry and hands the matching subkey to
 * GetPathFromKey. Several handlers log or swallow exceptions, so a failure leaves the form open
 * and the earlier settings in place.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security.Principal;

using GalneVan.Tools;
using TORTEZA.Writer.SysWriterCommon;

using Microsoft.Win32;
using SysMessagingItems.Classes.MAPIStore;
using Outlook = Microsoft.Office.Interop.Outlook;

using SysMessagingItems.Classes.ToolStripControl;

using Logger;
using static ExportModule.Classes.Commons;
using ExportModule.Source.ExportItem;

namespace ExportModule
{
	public partial class ExportOptionView : Form
	{
        #region ControlsLabelInitializer
        /// <summary>
        /// Each caption is looked up under a fixed key for Commons.Strings.AppLanguage. Some
        /// results are kept in the ...Text fields and others are written straight onto the
        /// control's Text.
        /// </summary>
        public void InitializeExportModuleControlLabelsFromResourceFile()
        {
            // The resource set name is this form's namespace plus ".ExportModule", read from the
            // assembly that defines ExportOptionView. Storing the manager on the shared
            // ClassObjects holder replaces any manager set there before.
            ExportModule.Classes.Commons.ClassObjects.ResourceStrManager = new SYSLocalLibrary.ClassResourceManager(this.GetType().Namespace + ".ExportModule", typeof(ExportOptionView).Assembly);

            // If any lookup throws, the empty catch below swallows it, so the remaining captions
            // keep their earlier text and nothing is logged.
            try
            {
                sysBtnBackText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSBTNBACK", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysBtnNextText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSBTNNEXT", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysBtnCancleText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSBTNCANCLE", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysBtnExportText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSBTNEXPORT", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysGroupBox1Text = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSGROUPBOX1", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysGrpExportTypeText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSGRPEXPORTTYPE", ExportModule.Classes.Commons.Strings.AppLanguage);
                lbldontExportEmptyFolderOptionText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_LBLDONTEXPORTEMPTYFOLDEROPTION", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysChkMergeVcardText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSCHKMERGEVCARD", ExportModule.Classes.Commons.Strings.AppLanguage);
                cb_singlepdfText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_CB_SINGLEPDF", ExportModule.Classes.Commons.Strings.AppLanguage);
                linkLabelMaintainFolderHierarchyText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_LINKLABELMAINTAINFOLDERHIERARCHY", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysChkBxMaintainFolderHirarchyText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSCHKBXMAINTAINFOLDERHIRARCHY", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysChkSkipSystemFoldersText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSCHKSKIPSYSTEMFOLDERS", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysBtnAdvSettingsText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSBTNADVSETTINGS", ExportModule.Classes.Commons.Strings.AppLanguage);
                lnkLblSystemFoldersText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_LNKLBLSYSTEMFOLDERS", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysChkUseOutlookText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSCHKUSEOUTLOOK", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysLabel1Text = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSLABEL1", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysBtnDestinationText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSBTNDESTINATION", ExportModule.Classes.Commons.Strings.AppLanguage);                
                sysCheckBoxRemoveEmptyFoldersText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSCHECKBOXREMOVEEMPTYFOLDERS", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysGrpDestinationText = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_SYSGRPDESTINATION", ExportModule.Classes.Commons.Strings.AppLanguage);
                lbl_wab.Text = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("LBL_WAB_TEXT", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysChkMergeVcard.Text = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("SYSCHKMERGEVCARD_TEXT", ExportModule.Classes.Commons.Strings.AppLanguage);
                sysChkUseOutlook.Text = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("SYSCHKUSEOUTLOOK_TEXT", ExportModule.Classes.Commons.Strings.AppLanguage);
                int UI_LBLDONTEXPORTEMPTYFOLDEROPTION = lbldontExportEmptyFolderOption.Width;
                label1.Text = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("SELECTED_OUTLOOK_PROFILE", ExportModule.Classes.Commons.Strings.AppLanguage);
                lbl_sop.Text = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("SELECT_OUTLOOK_ACCOUNT", ExportModule.Classes.Commons.Strings.AppLanguage);
                // No separate key is read for the merge-PST box. Its caption is the single-PDF
                // caption with "PDF" replaced by "PST", so a translation that lacks the exact text
                // "PDF" is shown unchanged.
                cb_MergePST.Text = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_CB_SINGLEPDF", ExportModule.Classes.Commons.Strings.AppLanguage).Replace("PDF", "PST");
                cb_exportToDefaultContactFolder.Text = ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORT_INTO_DEFAULT_CONTACTS_FOLDER", ExportModule.Classes.Commons.Strings.AppLanguage);
                // The link's x position is the checkbox width plus 22, so it moves with the width
                // of the localized checkbox; a checkbox 150 wide puts the link at x 172, y 242.
                linkLabelMaintainFolderHierarchy.Location = new Point(sysChkBxMaintainFolderHirarchy.Width + 22, 242);

                // The tooltip always carries the full caption, so the text can still be read after
                // the label is shortened below.
                System.Windows.Forms.ToolTip tips = new System.Windows.Forms.ToolTip();
                tips.SetToolTip(lbldontExportEmptyFolderOption, ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_LBLDONTEXPORTEMPTYFOLDEROPTION", ExportModule.Classes.Commons.Strings.AppLanguage));
                // The text is cut only when the label is wider than 266. Japanese keeps the first
                // 25 characters and other languages the first 45, each followed by "...". For
                // example, a 60-character English caption becomes 48 characters: 45 plus the three
                // dots.
                if (lbldontExportEmptyFolderOption.Width > 266)
                {
                    if (ExportModule.Classes.Commons.Strings.AppLanguage == "ja")
                    {
                        lbldontExportEmptyFolderOption.Text = lbldontExportEmptyFolderOption.Text.Substring(0, 25) + "...";
                    }
                    else
                    {
                        lbldontExportEmptyFolderOption.Text = lbldontExportEmptyFolderOption.Text.Substring(0, 45) + "...";
                    }
                    // A second ToolTip object is attached to the same label with the same full
                    // caption.
                    new System.Windows.Forms.ToolTip().SetToolTip(lbldontExportEmptyFolderOption, ExportModule.Classes.Commons.ClassObjects.ResourceStrManager.GetString("EXPORTOPTIONVIEW_LBLDONTEXPORTEMPTYFOLDEROPTION", ExportModule.Classes.Commons.Strings.AppLanguage));
                }
                
            }
            catch (Exception )
            {
            }
        }
        #endregion
        /// <summary>
        /// Fills e recursively with one node per entry in dirs. Each node uses image 0 and selected
        /// image 1 and stores its full path in Tag. The i argument is passed down unchanged and is
        /// not otherwise read.
        /// </summary>
        private static void AddSubNodes(TreeNode e, string[] dirs, int i)
        {
            foreach (string dir in dirs)
            {
                DirectoryInfo NewDirectory = new DirectoryInfo(dir);
                TreeNode NewNode = new TreeNode(NewDirectory.Name, 0, 1);
                try
                {
                    NewNode.Tag = dir; //Keep track of subdirectory path in the visible tree node's tag

                    // Listing children is the step that throws for a folder that cannot be read,
                    // and it comes before Add, so such a folder is not added to e and the catch
                    // only sets its image index to 12. Any other error shows a message box, and
                    // the loop goes on with the next directory. Both branches below add the node,
                    // but only a folder with subfolders recurses, so the recursion ends at leaf
                    // folders.
                    int subs = NewDirectory.GetDirectories().Length;
                    if (subs > 0)
                    {
                        e.Nodes.Add(NewNode);
                        AddSubNodes(NewNode, Directory.GetDirectories(NewDirectory.FullName), i);
                    }
                    else
                        e.Nodes.Add(NewNode);
                }
                catch (UnauthorizedAccessException)
                {
                    NewNode.ImageIndex = 12;
                    NewNode.SelectedImageIndex = 12;
                }
                catch (Exception Ex)
                {
                    //This exception will get fired if you try accessing a disk drive directly that has not disk in it. The message box confirms the exception.
                    MessageBox.Show(Ex.Message, "DirectoryLister", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                }
            }
        }



        /// <summary>
        /// Sets Checked on the direct children of p_TreeNodeObj to p_ChkValue, then updates
        /// m_lstMailBoxNames from the node's own path. A null node is logged and ignored.
        /// </summary>
        internal void CheckChildNodes(TreeNode p_TreeNodeObj, bool p_ChkValue)
        {
            try
            {
                if (null == p_TreeNodeObj)
                {
                    m_objLogFile.LogError("ExportOptionView", "CheckChildNodes", "TreeNode is null");
                    return;
                }

                foreach (TreeNode t in p_TreeNodeObj.Nodes)
                {
                    // Assigning Checked raises the TreeView's AfterCheck event for each child.
                    // With sysTreeView_ExportList_AfterCheck attached, this method then runs again
                    // for that child, so the change reaches every deeper level one level per call.
                    t.Checked = p_ChkValue;
                }
                // FullPath joins node texts from the root with the tree's path separator.
                // Splitting on backslash and dropping empty entries gives one element per level;
                // for example, "R\A\B\C\D\Box" gives six parts, and s[5] is "Box".
                string[] s = p_TreeNodeObj.FullPath.Split(new[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);

                // Only nodes six or more levels deep touch the list, and they always use the sixth
                // segment, so any node below that level adds or removes the same name. A name is
                // added only when it is absent and the node is checked, and removed only when it
                // is present and the node is unchecked, so the list never holds duplicates.
                if (s.Length > 5)
                {
                    if (!m_lstMailBoxNames.Contains(s[5]) & p_ChkValue)
                        m_lstMailBoxNames.Add(s[5]);
                    else if (m_lstMailBoxNames.Contains(s[5]) && !p_ChkValue)
                    {
                        m_lstMailBoxNames.Remove(s[5]);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and otherwise ignored, so a failure partway through can
                // leave some children already changed.
                m_objLogFile.LogError("ExportOptionView", "CheckChildNodes", ex);
            }
        }

        private void sysTreeView_ExportList_AfterCheck(object sender, TreeViewEventArgs e)
        {
            CheckChildNodes(e.Node, e.Node.Checked);
        }

        #region Read settings/Destination Path
        /// <summary>
        /// Forwards the chosen export type to m_objExportSettings. When that object is null, the
        /// call does nothing.
        /// </summary>
        public void ReadAllExportSettings(Settings.ExportAs ExpAs)
        {
            if (null != m_objExportSettings)
                m_objExportSettings.ReadAllExportSettings(ExpAs);

        }

        /// <summary>
        /// Builds a new PDFSettings2 on every call from the current static values in
        /// Settings.DefalutPDFSettings, plus the message-header and save-on-pin flags from
        /// Settings.GeneralSettings. The result therefore reflects whatever those statics hold at
        /// the moment of the call.
        /// </summary>
        public PDFSettings2 GetPdfSettings()
        {
            PDFSettings2 pdflbl = new PDFSettings2();
            pdflbl.Bottom_Margin = Settings.DefalutPDFSettings.BottomMargin;
            pdflbl.Left_Margin = Settings.DefalutPDFSettings.LeftMargin;
            pdflbl.Right_Margin = Settings.DefalutPDFSettings.RightMargin;
            pdflbl.Top_Margin = Settings.DefalutPDFSettings.TopMargin;
            pdflbl.Paper_Orientation = Settings.DefalutPDFSettings.PaperOrientation;
            pdflbl.Paper_Size = Settings.DefalutPDFSettings.PaperSize;
            pdflbl.BatesNumbering = Settings.DefalutPDFSettings.f_usePDFBatesNumbering;
            pdflbl.PdfBatesNum = Settings.DefalutPDFSettings.f_objPDFBatesNum;
            pdflbl.MIMEView = Settings.GeneralSettings.m_bInternetMessageHeader;
            pdflbl.SaveAttachOnPin = Settings.GeneralSettings.m_bAsSaveOnPin;
            return pdflbl;
        }

        private void ExportOptionView_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Alt+A, Alt+B, Alt+N, Alt+C and Alt+E call the matching button click handlers directly,
        /// passing the button as sender. A form sees keys pressed while a child control has focus
        /// only when KeyPreview is on.
        /// </summary>
        private void ExportOptionView_KeyDown(object sender, KeyEventArgs e)
        {
            // Any exception from a handler started here is swallowed, so a failing shortcut leaves
            // no trace.
            try
            {
                if (e.KeyCode.Equals(Keys.A) && e.Alt)
                    sysBtnAdvSettings_Click(sysBtnAdvSettings, new EventArgs());
                if (e.KeyCode.Equals(Keys.B) && e.Alt)
                    sysBtnDestination_Click(sysBtnDestination, new EventArgs());
                if (e.KeyCode.Equals(Keys.N) && e.Alt)
                {
                    // Alt+N acts only while the Next button is visible, so the shortcut cannot run
                    // the Next step when that button is hidden.
                    if (sysBtnNext.Visible)
                        sysBtnNext_Click(sysBtnNext, new EventArgs());
                }
                if (e.KeyCode.Equals(Keys.C) && e.Alt)
                    sysBtnCancle_Click(sysBtnCancle, new EventArgs());
                if (e.KeyCode.Equals(Keys.E) && e.Alt)
                    sysBtnExport_Click(sysBtnExport, new EventArgs());
                // Alt+F4 only sets ExportCanceled; the key event is not marked handled here.
                if (e.KeyCode.Equals(Keys.F4) && e.Alt)
                {
                    ExportCanceled = true;
                }
            }
            catch
            {

            }

        }


        /// <summary>
        /// Keeping the folder hierarchy and removing empty folders cannot both be on. While
        /// hierarchy is on, the remove-empty box is cleared and disabled. Turning hierarchy off
        /// enables that box again but still leaves it unchecked, so it must be chosen anew.
        /// </summary>
        private void sysChkBxMaintainFolderHirarchy_CheckedChanged(object sender, EventArgs e)
        {
            if (sysChkBxMaintainFolderHirarchy.Checked)
            {
                Settings.GeneralSettings.m_bMaintainFolderHirarchy = true;
                sysCheckBoxRemoveEmptyFolders.Enabled = false;
                // If the box was checked, clearing it raises its CheckedChanged event. With
                // sysCheckBoxRemoveEmptyFolders_CheckedChanged attached, that also resets
                // m_bRemoveEmptyFolders to false.
                sysCheckBoxRemoveEmptyFolders.Checked = false;
                // Tag holds the same checked state as a bool, matching
                // Settings.GeneralSettings.m_bMaintainFolderHirarchy.
                sysChkBxMaintainFolderHirarchy.Tag = true;
            }
            else
            {
                Settings.GeneralSettings.m_bMaintainFolderHirarchy = false;
                sysChkBxMaintainFolderHirarchy.Tag = false;
                sysCheckBoxRemoveEmptyFolders.Enabled = true;
                sysCheckBoxRemoveEmptyFolders.Checked = false;

            }
        }

        private void txtbxDestinationPath_MouseEnter(object sender, EventArgs e)
        {
        }

        private void txtbxDestinationPath_MouseLeave(object sender, EventArgs e)
        {
        }

        private void ExportOptionView_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion



        /// <summary>
        /// As in the other checkbox handlers here, Checked is copied into a static
        /// Settings.GeneralSettings flag, so the flag matches the box after every change.
        /// </summary>
        private void sysChkMergeVcard_CheckedChanged(object sender, EventArgs e)
        {
            if(sysChkMergeVcard.Checked)
            {
                Settings.GeneralSettings.m_ExportInToSingleVcard = true;
            }
            else
            {
                Settings.GeneralSettings.m_ExportInToSingleVcard = false;
            }
        }

        /// <summary>
        /// An empty or null text box does not overwrite the stored destination, so clearing the box
        /// keeps the last non-empty path in m_strDestinationFolderPath.
        /// </summary>
        private void txtbxDestinationPath_Validated(object sender, EventArgs e)
        {
            if(!string.IsNullOrEmpty(txtbxDestinationPath.Text))
            {
                Settings.GeneralSettings.m_strDestinationFolderPath = txtbxDestinationPath.Text;
            }
        }

        /// <summary>
        /// The work done on load is delegated entirely to init.
        /// </summary>
        private void ExportOptionView_Load(object sender, EventArgs e)
        {
            init();
        }

        /// <summary>
        /// Opens MaintainFolderImage as a modal dialog, which blocks this form until it closes. Any
        /// error is logged by its message only.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                MaintainFolderImage mfi = new MaintainFolderImage();
                mfi.ShowDialog();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "linkLabel1_LinkClicked", ex.Message);
            }
        }

        /// <summary>
        /// Keeps m_bRemoveEmptyFolders equal to the box's state. This also runs when the hierarchy
        /// handler clears the box.
        /// </summary>
        private void sysCheckBoxRemoveEmptyFolders_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
               if (sysCheckBoxRemoveEmptyFolders.Checked)
                    Settings.GeneralSettings.m_bRemoveEmptyFolders = true;
                else
                    Settings.GeneralSettings.m_bRemoveEmptyFolders = false;

               
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "sysCheckBoxRemoveEmptyFolders_CheckedChanged", ex.Message);
            }
        }

        /// <summary>
        /// m_MergePDF follows the single-PDF box.
        /// </summary>
        private void cb_singlepdf_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_singlepdf.Checked)
            {
                Settings.GeneralSettings.m_MergePDF = true;
            }
            else
            {
                Settings.GeneralSettings.m_MergePDF = false;
            }
        }

        /// <summary>
        /// Passes the text of the selected item to GetPath. With no selection, SelectedItem is
        /// null, and the resulting exception is logged rather than shown.
        /// </summary>
        private void cb_mailid_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox cb = (ComboBox)sender;
                GetPath(cb.SelectedItem.ToString());
            }
            catch(Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", "cb_mailid_SelectedValueChanged", ex.Message);
            }
        }

        /// <summary>
        /// Looks for the roaming stream cache subkey whose MsgEID value contains the first 40
        /// characters of the account folder's EntryID and whose autocomplete .dat file exists. The
        /// match is stored in keyAfterSearch and passed to GetPathFromKey. Uses oApp and ns, which
        /// must already be set.
        /// </summary>
        public void GetPath(string accountName)
        {
            string logName = "GetPath";

            // Only the major part of the version chooses the registry path; for example,
            // "16.0.4266.1001" gives "16". Any major version other than 14, 15 or 16 leaves
            // myServerKey null, so the lookup ends in the catch.
            string[] parts = oApp.Version.Split('.');

            RegistryKey myServerKey = null;
            String strSearch = ""; //Unicode value of the email address
            // Cleared at the start so that a key found for an earlier account is not reused when
            // this account has no match.
            keyAfterSearch = "";

            string entryId = "";
            RegistryKey streamsKey = null;
            Outlook.StorageItem datopened = null;


            try
            {
                // Logs on with the account name as the profile, with dialog display and a new
                // session both requested, only long enough to read the folder's EntryID. Logoff
                // follows the loop.
                ns.Logon(accountName, System.Reflection.Missing.Value, true, true);

                foreach (Outlook.Folder folder in ns.Folders)
                {
                    if (folder.Name == accountName)
                    {
                        // Only the first 40 characters of the EntryID are kept; an EntryID shorter
                        // than that throws, and the method ends in the catch. If no top-level
                        // folder has the account's name, entryId stays empty.
                        for (int i = 0; i < 40; i++)
                        {
                            entryId += folder.EntryID[i].ToString();
                        }

                        // The EntryID found is written to the log file for tracing.
                        m_objLogFile.LogError("ExportOptionView", logName, "Entry ID is :- " + entryId);
                        break;
                    }
                }

                ns.Logoff();

                switch (parts[0])
                {
                    case "14":
                        myServerKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\office\14.0\outlook\perf\RoamingStreamsCache", true);
                        break;
                    case "15":
                        myServerKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\office\15.0\outlook\perf\RoamingStreamsCache", true);
                        break;
                    case "16":
                        myServerKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\office\16.0\outlook\perf\RoamingStreamsCache", true);
                        break;
                }

                // Each subkey name is used twice below: to open the subkey and to build the .dat
                // file name.
                string[] subKeyNames = myServerKey.GetSubKeyNames();

                foreach (String subKeyName in subKeyNames)
                {
                    switch (parts[0])
                    {
                        case "14":
                            streamsKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\office\14.0\outlook\perf\RoamingStreamsCache\" + subKeyName, true);
                            break;
                        case "15":
                            streamsKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\office\15.0\outlook\perf\RoamingStreamsCache\" + subKeyName, true);
                            break;
                        case "16":
                            streamsKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\office\16.0\outlook\perf\RoamingStreamsCache\" + subKeyName, true);
                            break;
                    }

                    object value1 = streamsKey.GetValue("MsgEID");
                    // The MsgEID bytes are turned into hex text without separators so they can be
                    // compared with the EntryID text. For example, bytes 0x00, 0xA1, 0x3F give
                    // "00-A1-3F" and then "00A13F".
                    string value1bytes = BitConverter.ToString((byte[])value1);
                    string[] splitted = value1bytes.Split(new char[] { '-' });

                    strSearch = "";
                    foreach (string s in splitted)
                    {
                        strSearch += s;
                    }
                    m_objLogFile.LogError("ExportOptionView", logName, "Search string is :- " + strSearch);

                    // This is a substring test, so an empty entryId matches every subkey, and the
                    // first subkey with an existing .dat file is taken.
                    if (strSearch.Contains(entryId))
                    {
                        // The path joins the local application data folder, the RoamCache folder
                        // and the subkey name; for example, subkey "ABC" gives
                        // ...\Microsoft\Outlook\RoamCache\Stream_Autocomplete_0_ABC.dat.
                        string datPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Microsoft\Outlook\RoamCache\Stream_Autocomplete_0_" + subKeyName + ".dat";

                        // A registry match alone is not enough. The loop stops at the first
                        // matching subkey whose file is also on disk and keeps searching
                        // otherwise.
                        if (File.Exists(datPath))
                        {
                            keyAfterSearch = subKeyName;
                            break;
                        }
                    }

                }

                // When no subkey qualifies, the user sees an error alert and GetPathFromKey is not
                // called.
                if (String.IsNullOrEmpty(keyAfterSearch))
                {
                    SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.NO_DAT_FILE_PRESENT_FOR_CURRENT_ACCOUNT, Choice.OK, IconType.Error);
                    return;
                }

                GetPathFromKey(keyAfterSearch);
            }
            catch (Exception e)
            {
                // Any failure in logon, registry access or byte conversion is logged with the
                // exception, and the method returns without alerting the user.
                m_objLogFile.LogError("ExportOptionView", logName, e);
            }
        }

        /// <summary>
        /// m_ExportToDefaultContactFolder follows this box.
        /// </summary>
        private void cb_exportToDefaultContactFolder_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_exportToDefaultContactFolder.Checked)
            {
                Settings.GeneralSettings.m_ExportToDefaultContactFolder = true;
            }
            else
            {
                Settings.GeneralSettings.m_ExportToDefaultContactFolder = false;
            }
        }

        /// <summary>
        /// m_MergePST follows this box, whose caption was derived from the single-PDF caption.
        /// </summary>
        private void cb_MergePST_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_MergePST.Checked)
            {
                Settings.GeneralSettings.m_MergePST = true;
            }
            else
            {
                Settings.GeneralSettings.m_MergePST = false;
            }
        }

        /// <summary>
        /// Designer components are released only when disposing is true and components exists;
        /// base.Dispose always runs so the form's own handles are freed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

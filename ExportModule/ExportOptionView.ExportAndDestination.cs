/*
 * Handles the destination, validation and folder-tree parts of the export options form. It records
 * the export target in shared GeneralSettings fields and checks the path, mailbox mapping grid and
 * credentials before handing off to ExportSettings.ExportBtnClicked.
 * getMailboxNamesOfSelectedFolders fills GeneralSettings.m_mailboxName_ReaderID_MapHash from
 * selected folder nodes. readCSVFile then checks each CSV mailbox name against that map through
 * ValidateMailboxNameFromCSVFile, so the map must be filled before a CSV is read. The Back button
 * clears the per-export dictionaries so a later pass starts without stale mailbox entries.
 */
#pragma warning disable CSE0002
namespace ExportModule
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using System.Drawing;
  using System.IO;
 
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Text.RegularExpressions;
  using System.Windows.Forms;
  using Aspose.Email.Storage.Pst;
  using Logger;
  using LogicNP.FolderViewControl;
  using Microsoft.Win32;
  using Exchange = ADExchangeManager.Exchange;
  using SYSLocalLibrary.Processes;
  using TORTEZA.MailExaminerCommon;
  using TORTEZA.SysMessagingItems;
  using TORTEZA.SysWriterCommon;
  using static ExportModule.Settings;
  using ExportModule.UserControls;
  using GalneVan.Tools;
  using GalneVan.Tools.SysButton;
  using GalneVan.Tools.SysCheckBox;
  using GalneVan.Tools.SysControl;
  using GalneVan.Tools.SysGroupBox;
  using GalneVan.Tools.SysLabel;
  using GalneVan.Tools.SysLinkLabel;
  using GalneVan.Tools.SysPanel;
  using GalneVan.Tools.SysTableLayout;
  using GalneVan.Tools.SysTextBox;
  using GalneVan.Tools.SysTreeView;
  using log4net;

  public partial class ExportOptionView : Form
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void txtbxDestinationPath_MouseHover(object sender, EventArgs e)
    {
      // The tooltip is created and shown only while the field is null; this method never clears
      // it, so later hovers do nothing and the first text shown is not refreshed.
      if (this.txtBxToolTip == null)
      {
        TextBox textBox = (TextBox)sender;
        this.txtBxToolTip = new ToolTip();
        this.txtBxToolTip.Show(textBox.Text, textBox);
        textBox = null;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void getMailboxNamesOfSelectedFolders(TreeNode p_TreeNode)
    {
      // If the node Tag is not a NodeInfo, the inner catch swallows the cast error and nodeTag
      // stays null. The Nodetype access then throws, and the outer catch logs it.
      NodeInfo nodeTag = null;
      try
      {
        if (p_TreeNode != null)
        {
          if (p_TreeNode.Tag != null)
          {
            try
            {
              nodeTag = (NodeInfo) p_TreeNode.Tag;
            }
            catch (Exception e)
            {
            }
            if (nodeTag.Nodetype == TORTEZA.MailExaminerCommon.NodeType.Folder)
            {
              TORTEZA.SysMessagingItems.Folder folder = nodeTag.Fldr as TORTEZA.SysMessagingItems.Folder;
              // FilePath is made file-name-safe so it matches the form it takes inside the mailbox
              // name. For example "C:\x\a.pst" becomes "C__x_a.pst", since ':' and '\' are invalid
              // file-name characters.
              string value = nodeTag.FilePath;
              foreach (char item in Path.GetInvalidFileNameChars())
              {
                if (value.Contains(item.ToString()) == true)
                {
                  value = value.Replace(item.ToString(), "_");
                }
              }
              // Strips the sanitized path prefix and any leading underscores. With the example
              // above, "C__x_a.pst_Inbox" becomes "_Inbox" and then "Inbox".
              if (folder.m_strMailboxName.Contains(value) == true)
              {
                folder.m_strMailboxName = folder.m_strMailboxName.Replace(value, "").TrimStart(new char[]
                {
                  '_'
                });
              }
              // If the raw, unsanitized path is still embedded, only the text after the last
              // backslash is kept as the mailbox name.
              if (folder.m_strMailboxName.Contains(nodeTag.FilePath) == true)
              {
                folder.m_strMailboxName = folder.m_strMailboxName.Substring(folder.m_strMailboxName.LastIndexOf("\\") + 1);
              }
              string strReaderId = folder.m_objFolderID.m_objMailboxId.m_strReaderID;
              string strMailboxID = folder.m_objFolderID.m_objMailboxId.m_strMailboxID;
              // The key is ReaderID and MailboxID joined by "_". An entry is added only when both
              // parts are non-empty and the key is new, so the first folder seen for a mailbox
              // decides the stored names.
              string key = strReaderId + "_" + strMailboxID;
              if (!string.IsNullOrEmpty(strReaderId) && !string.IsNullOrEmpty(strMailboxID) && (GeneralSettings.m_mailboxName_ReaderID_MapHash.ContainsKey(key) != true))
              {
                MailBoxReaderMap value2 = new MailBoxReaderMap(nodeTag.FilePath, folder.m_strMailboxName, strReaderId + "_" + strMailboxID);
                GeneralSettings.m_mailboxName_ReaderID_MapHash.Add(key, value2);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        m_objLogFile.LogError(nameof (ExportOptionView), nameof (getMailboxNamesOfSelectedFolders), ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool readCSVFile(string p_CSVFilePath)
    {
      // Returns true only when the whole file was read without an exception. The dictionary is
      // cleared first, so a failed read can leave it holding only the rows read before the error.
      FileStream fileStream = null;
      StreamReader streamReader = null;
      bool isRead = false;
      int lineNumber = 0;
      try
      {
        this.m_dictMailboxToExchMailbox.Clear();
        fileStream = new FileStream(p_CSVFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
        streamReader = new StreamReader(fileStream);
        while (!streamReader.EndOfStream)
        {
          ++lineNumber;
          // The CSV is split on every comma with no quote handling. The first line is treated as a
          // header and skipped. Each data row needs at least 3 fields: field 0 and field 1 form
          // the key, field 2 is the user name, and the optional field 3 is the password.
          char[] anyOf = {','};
          // Replacing ",," with ", ," turns an empty field into a single space. For example "a,,b"
          // splits to ["a", " ", "b"].
          string[] fields = streamReader.ReadLine().Replace(",,", ", ,").Split(anyOf, StringSplitOptions.None);
          if (lineNumber == 1)
          {
            continue;
          }
         
          // Rows with fewer than 3 fields are ignored silently, without setting the not-found
          // flag.
          if (fields.Length >= 3)
          {
            if (this.ValidateMailboxNameFromCSVFile(fields[1]))
            {
              // A new credentials object is created for every valid row, even a duplicate that is
              // not stored. The field is left holding the last row's object.
              this.m_objUserCredentials = new UserCredentials();
              // The key is field 0 and field 1 uppercased and joined by a comma. A repeated key is
              // skipped, so the first row's credentials win.
              if (this.m_dictMailboxToExchMailbox.ContainsKey(fields[0].ToUpper() + "," + fields[1].ToUpper()) != true)
              {
                this.m_objUserCredentials.UserName = fields[2];
                // The password column is stored only when it is present and O365 impersonation is
                // off. With impersonation on, only the user name is kept.
                if (4 <= fields.Length && !GeneralSettings.m_UseImpersonationO365)
                {
                  this.m_objUserCredentials.UserPass = fields[3];
                }
                this.m_dictMailboxToExchMailbox.Add(fields[0].ToUpper() + "," + fields[1].ToUpper(), this.m_objUserCredentials);
              }
            }
            else
            {
              // Once set, this flag stays true for the rest of the read; nothing in this method
              // resets it.
              this.m_bMailboxNotFound = true;
            }
          }
        }
        isRead = true;
      }
      catch (Exception ex)
      {
        isRead = false;
        m_objLogFile.LogError(nameof (ExportOptionView), nameof (readCSVFile), ex);
      }
      finally
      {
        if (fileStream != null)
        {
          fileStream.Close();
        }
      }
      return isRead;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool ValidateMailboxNameFromCSVFile(string p_strMailboxNameFromCSV)
    {
      bool isFound = false;
      try
      {
        // Double quotes are removed so a quoted CSV value such as "\"Inbox\"" matches the stored
        // name.
        if (p_strMailboxNameFromCSV.Contains("\""))
        {
          p_strMailboxNameFromCSV = p_strMailboxNameFromCSV.Replace("\"", "");
        }
        // The comparison is case-insensitive through ToUpper on both sides. Every entry is scanned
        // with no early exit, and an empty map yields false. Any exception is logged and also
        // yields false.
        foreach (DictionaryEntry dictionaryEntry in GeneralSettings.m_mailboxName_ReaderID_MapHash)
        {
          MailBoxReaderMap mailBoxReaderMap = (MailBoxReaderMap)dictionaryEntry.Value;
          if (p_strMailboxNameFromCSV.ToUpper().Equals(mailBoxReaderMap.MailboxName.ToUpper()))
          {
            isFound = true;
          }
        }
      }
      catch (Exception ex)
      {
        m_objLogFile.LogError(nameof (ExportOptionView), nameof (ValidateMailboxNameFromCSVFile), ex);
      }
      return isFound;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void sysBtnAdvSettings_Click(object sender, EventArgs e)
    {
      try
      {
        Settings.InitializeMessageFromResourseFile();
        // A fresh ExportSettings is built for the current export type each time, replacing any
        // earlier instance. sysBtnExport_Click later uses it.
        this.m_objExportSettings = new ExportSettings(false, GeneralSettings.m_strSelectedExportType);
        this.m_objExportSettings.GetSelectedTab(GeneralSettings.m_strSelectedExportType);
        this.m_objExportSettings.ShowDialog();
        // The hierarchy checkbox value is saved before the view is rebuilt and restored after it.
        // The user's choice then survives whatever SetExportViewAccordingToSelectedExportType sets
        // it to.
        bool isMaintainHierarchyIfChecked = this.sysChkBxMaintainFolderHirarchy.Checked;
        this.SetExportViewAccordingToSelectedExportType(this.m_IntSelectedExportOptionIndex);
        this.sysChkBxMaintainFolderHirarchy.Checked = isMaintainHierarchyIfChecked;
      }
      catch (Exception ex)
      {
        m_objLogFile.LogError(nameof (ExportOptionView), nameof (sysBtnAdvSettings_Click), ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void lnkLblSystemFolders_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      new SystemFolder().ShowDialog();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void sysChkUseOutlook_CheckedChanged(object sender, EventArgs e)
    {
      if (this.sysChkUseOutlook.Checked)
      {
        // The shared setting and the checkbox Tag always hold the same value as the checkbox.
        GeneralSettings.m_bUseOutlook = true;
        this.sysChkUseOutlook.Tag = true;
      }
      else
      {
        GeneralSettings.m_bUseOutlook = false;
        this.sysChkUseOutlook.Tag = false;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void sysChkSkipSystemFolders_CheckedChanged(object sender, EventArgs e)
    {
      if (this.sysChkSkipSystemFolders.Checked)
      {
        // Mirrors the skip-system-folders choice into GeneralSettings and the control Tag, in the
        // same way as the Outlook checkbox.
        GeneralSettings.m_bSkipSystemFolder = true;
        this.sysChkSkipSystemFolders.Tag = true;
      }
      else
      {
        GeneralSettings.m_bSkipSystemFolder = false;
        this.sysChkSkipSystemFolders.Tag = false;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void sysBtnDestination_Click(object sender, EventArgs e)
    {
      string str = "sysBtnDestination_Click";
      bool flag = false;
      PersonalStorage personalStorage = (PersonalStorage) null;
      // For most export types the destination is a folder. For "Existing PST" it is a single .pst
      // file that must open as a PST.
      if (GeneralSettings.m_strSelectedExportType != "Existing PST")
      {
        System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
        folderBrowserDialog.Description = Settings.Message.m_FolderForExport;
        this.sysBtnExport.Enabled = true;
        if (DialogResult.OK == folderBrowserDialog.ShowDialog((IWin32Window) this) && folderBrowserDialog.SelectedPath != string.Empty)
        {
          // The write-permission result is not used here. sysBtnExport_Click repeats the check
          // before exporting.
          ExportOptionView.HasWritePermissionOnDir(folderBrowserDialog.SelectedPath);
          GeneralSettings.m_strDestinationFolderPath = folderBrowserDialog.SelectedPath;
          this.txtbxDestinationPath.Text = folderBrowserDialog.SelectedPath;
        }
        this.sysBtnExport.Enabled = true;
      }
      else
      {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Multiselect = false;
        openFileDialog.Filter = "Microsoft Outlook PST Files (*.pst)|*.pst";
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
          try
          {
            // The PST is opened only to prove it is readable and then disposed at once. Only on
            // success is the path stored and Export enabled.
            personalStorage = PersonalStorage.FromFile(openFileDialog.FileName);
            personalStorage.Dispose();
            GeneralSettings.m_strDestinationFolderPath = openFileDialog.FileName;
            this.txtbxDestinationPath.Text = openFileDialog.FileName;
            this.sysBtnExport.Enabled = true;
          }
          catch (Exception ex)
          {
            this.sysBtnExport.Enabled = false;
            // An open failure is classified by its message text. A sharing-violation message gets
            // the file-in-use alert, and any other failure is reported as a corrupt PST.
            if (ex.Message.Contains("The process cannot access the file"))
              SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.FILE_IN_USE_CLOSE_AND_RETRY, Choice.OK, IconType.CriticalError);
            else
              SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.SELECTED_PST_FILE_IS_CORRUPTED_SELECT_VALID_PST, Choice.OK, IconType.CriticalError);
          }
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool HasWritePermissionOnDir(string path)
    {
      // Probes write access by creating and deleting a subfolder named from a Guid string. Any
      // exception, such as access denied or a missing path, returns false.
      string testFolderName = null;
      bool hasPermission;
      try
      {
        Guid guid = new Guid();
        string uuid = guid.ToString();
        testFolderName = uuid;
        Directory.CreateDirectory(path + "\\" + uuid);
        Directory.Delete(path + "\\" + uuid);
        hasPermission = true;
      }
      catch (Exception ex)
      {
        hasPermission = false;
      }
      finally
      {
        // Removes the probe folder if the create succeeded but the delete in the try block did
        // not. When the try block already deleted it, Exists is false and nothing happens.
        if (Directory.Exists(path + "\\" + testFolderName))
          Directory.Delete(path + "\\" + testFolderName);
      }
      return hasPermission;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetFolderBrowserDialogProperties(LogicNP.FolderViewControl.FolderBrowserDialog FolderDlgObj)
    {
      try
      {
        // Sets up the folder browser. Drag-drop, renaming and hidden objects are off, special
        // folders are shown, and the dialog is centred on screen.
        FolderDlgObj.FolderView.AllowDragDrop = false;
        FolderDlgObj.FolderView.AllowNodeRenaming = false;
        FolderDlgObj.FolderView.ExpandSelectedNode = true;
        FolderDlgObj.FolderView.Location = new Point(0, 0);
        FolderDlgObj.FolderView.Name = "m_folderView";
        FolderDlgObj.FolderView.ShowInfoTips = true;
        FolderDlgObj.FolderView.TabIndex = 4;
        // The root is the Desktop special folder, with no explicit root path, PIDL or preselected
        // path.
        FolderDlgObj.RootFolder = Environment.SpecialFolder.Desktop;
        FolderDlgObj.RootFolderPath = null;
        FolderDlgObj.RootFolderPIDL = null;
        FolderDlgObj.SelectedPath = null;
        FolderDlgObj.ShowNewFolderButton = true;
        FolderDlgObj.FolderBrowserDialogForm.StartPosition = FormStartPosition.CenterScreen;
        FolderDlgObj.FolderBrowserDialogForm.ShowIcon = true;
        FolderDlgObj.FolderView.ShowHiddenObjects = false;
        FolderDlgObj.FolderView.ShowSpecialFolders = true;
        FolderDlgObj.FolderView.HideSelection = false;
      }
      catch (Exception ex)
      {
        m_objLogFile.LogError(nameof (ExportOptionView), nameof (SetFolderBrowserDialogProperties), ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void sysBtnExport_Click(object sender, EventArgs e)
    {
      try
      {
        try
        {
          // Path syntax is checked only for file-based exports. PRINT, Office365, EXCHANGE and DAT
          // skip it.
          if (ExpAs != Settings.ExportAs.PRINT && ExpAs != Settings.ExportAs.Office365 && ExpAs != Settings.ExportAs.EXCHANGE && ExpAs != Settings.ExportAs.DAT)
          {
            // The pattern accepts a drive letter with a colon, or a leading backslash, followed by
            // backslash-separated parts that must not contain / : * ? < > " or |. For example
            // "C:\Export\Out" and "\\server\share" match, while "C:" alone does not.
            if (!new Regex("^(([a-zA-Z]\\:)|(\\\\))(\\\\{1}|((\\\\{1})[^\\\\]([^/:*?<>\"|]*))+)$").IsMatch(this.txtbxDestinationPath.Text))
            {
              SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidPath, Choice.OK, IconType.CriticalError);
              ((TextBoxBase) this.txtbxDestinationPath).Clear();
              return;
            }
            // The pattern's trailing character class also allows backslashes, so "C:\a\\b" passes
            // it. This check rejects any doubled backslash after the leading ones are trimmed, so
            // a UNC prefix is still allowed.
            if (this.txtbxDestinationPath.Text.TrimStart(new char[1]
            {
              '\\'
            }).Contains("\\\\"))
            {
              SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidPath, Choice.OK, IconType.CriticalError);
              ((TextBoxBase) this.txtbxDestinationPath).Clear();
              return;
            }
          }
        }
        catch (Exception ex)
        {
          // A failure inside path validation is only logged; the export checks continue after it.
          ExceptionLogger mObjLogFile = m_objLogFile;
          string fileName = nameof (ExportOptionView);
          string modularName = nameof (sysBtnExport_Click);
          string str = "Destination Path Validation" + ex?.ToString();
          mObjLogFile.LogError(fileName, modularName, str);
        }
        if (this.m_bShowTreeView)
        {
          this.m_FolderSelected = false;
          
          // With the tree view shown, at least some mail must be selected. The tree is then
          // published in GeneralSettings.m_TreeNodeView for the export that follows.
          if (!this.CheckIfMailsSelectedForExport())
          {
            SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_SelectFolderForExport, Choice.OK, IconType.CriticalError);
            return;
          }
          GeneralSettings.m_TreeNodeView = this.sysTreeView_ExportList;
        }
        // A DAT export cannot start without a search key. That case shows the invalid-path alert
        // and stops.
        if (ExpAs == Settings.ExportAs.DAT && string.IsNullOrEmpty(this.keyAfterSearch))
        {
          SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strInvalidPath, Choice.OK, IconType.CriticalError);
        }
        else
        {
          // Live Exchange needs saved credentials and skips every destination-path check. All
          // other types go through the path checks below.
          if (GeneralSettings.m_strSelectedExportType.ToLower().Equals("live exchange"))
          {
            if (GeneralSettings.m_objExchangeUserCredentials == null)
            {
              SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strErrorExchangeSettings, Choice.OK, IconType.CriticalError);
              return;
            }
          }
          else
          {
            // Each path check skips a different set of types. The empty check skips PRINT,
            // Office365 and DAT. The existence check skips those and "Existing PST". The write
            // check skips only DAT and "Existing PST".
            if (string.IsNullOrEmpty(this.txtbxDestinationPath.Text) && ExpAs != Settings.ExportAs.PRINT && ExpAs != Settings.ExportAs.Office365 && ExpAs != Settings.ExportAs.DAT)
            {
              SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strErrorDestination, Choice.OK, IconType.CriticalError);
              return;
            }
            if (!Directory.Exists(this.txtbxDestinationPath.Text) && ExpAs != Settings.ExportAs.Office365 && ExpAs != Settings.ExportAs.PRINT && (ExpAs != Settings.ExportAs.DAT && GeneralSettings.m_strSelectedExportType != "Existing PST"))
            {
              SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, "\"" + this.txtbxDestinationPath.Text + "\"\n " + Settings.Message.m_strPathNotExist, Choice.OK, IconType.CriticalError);
              return;
            }
            if (!ExportOptionView.HasWritePermissionOnDir(this.txtbxDestinationPath.Text) && ExpAs != Settings.ExportAs.DAT && GeneralSettings.m_strSelectedExportType != "Existing PST")
            {
              SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strErrorDestAccess, Choice.OK, IconType.CriticalError);
              return;
            }
          }
          // If the advanced settings dialog was never opened, a default ExportSettings is created
          // so ExportBtnClicked below has an instance.
          if (this.m_objExportSettings == null)
            this.m_objExportSettings = new ExportSettings(true, (string) null);
          if (ExpAs == Settings.ExportAs.EXCHANGE)
          {
            if (GeneralSettings.m_bIsMailboxNameInvalid)
            {
              SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_MailboxNameInvalid, Choice.OK, IconType.CriticalError);
              return;
            }
          }
          if (ExpAs == Settings.ExportAs.Office365)
          {
            // Without O365 impersonation, every grid row needs a non-null Tag on column 3. A row
            // whose Tag is empty must instead have a real mailbox name in column 2, not the
            // placeholder text.
            if (this.ctrlMailboxMapping != null && !GeneralSettings.m_UseImpersonationO365)
            {
              int num1 = 0;
              foreach (DataGridViewRow row in this.ctrlMailboxMapping.sysDataGridMailbox.Rows)
              {
                if (row.Cells[3].Tag != null)
                {
                  if (!string.IsNullOrEmpty(row.Cells[3].Tag.ToString()))
                  {
                    ++num1;
                  }
                  else if (row.Cells[2].Value == (object) "<Enter mailbox name here>" || string.IsNullOrEmpty(row.Cells[2].Value.ToString()))
                  {
                    SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strCredentialError, Choice.OK, IconType.CriticalError);
                    return;
                  }
                }
                else
                {
                  SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strCredentialError, Choice.OK, IconType.CriticalError);
                  return;
                }
              }
              // This second pass copies each non-empty column-3 Tag into the visible cell value.
              // It runs only after every row has passed the checks above.
              foreach (DataGridViewRow row in this.ctrlMailboxMapping.sysDataGridMailbox.Rows)
              {
                if (row.Cells[3].Tag != null && !string.IsNullOrEmpty(row.Cells[3].Tag.ToString()))
                {
                  row.Cells[3].Value = row.Cells[3].Tag;
                }
              }
            }
            // With impersonation on and no CSV, the grid is accepted if at least one row's
            // column-3 Tag is exactly "valid".
            if (this.ctrlMailboxMapping != null && this.ctrlMailboxMapping.sysDataGridMailbox != null && this.ctrlMailboxMapping.sysDataGridMailbox.Rows.Count > 0 && (!GeneralSettings.m_strExchUseCSV && GeneralSettings.m_UseImpersonationO365))
            {
              bool hasValidRow = false;
              foreach (DataGridViewRow row in this.ctrlMailboxMapping.sysDataGridMailbox.Rows)
              {
                if (row.Cells[3].Tag != null && string.Equals(row.Cells[3].Tag.ToString(), "valid"))
                {
                  hasValidRow = true;
                  break;
                }
              }
              if (!hasValidRow)
              {
                SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strAccountError1, Choice.OK, IconType.CriticalError);
                return;
              }
            }
          }
          else if (ExpAs == Settings.ExportAs.EXCHANGE)
          {
            if (this.ctrlMailboxMapping != null && !GeneralSettings.m_useImpersonationExch)
            {
              // Without Exchange impersonation, every row's column-4 Tag must be exactly "Valid".
              // A non-empty column-3 Tag is then copied into the cell, and an empty one requires a
              // usable name in column 2.
              foreach (DataGridViewRow row1 in this.ctrlMailboxMapping.sysDataGridMailbox.Rows)
              {
                if (row1.Cells[4].Tag != null && row1.Cells[4].Tag.ToString() == "Valid")
                {
                  if (!string.IsNullOrEmpty(row1.Cells[3].Tag.ToString()))
                  {
                    row1.Cells[3].Value = row1.Cells[3].Tag;
                  }
                  else if (row1.Cells[2].Value.ToString() == "<Enter mailbox name here>" || string.IsNullOrEmpty(row1.Cells[2].Value.ToString()))
                  {
                    SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_MailboxNameInvalid, Choice.OK, IconType.CriticalError);
                    return;
                  }
                }
                else
                {                  
                  SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_MailboxNameInvalid, Choice.OK, IconType.CriticalError);
                  return;
                }
              }
            }
            // Whether or not a CSV was used, every row's column-3 Tag must be non-null and not
            // "Invalid" before an Exchange export can start.
            if (this.ctrlMailboxMapping != null && GeneralSettings.m_strExchUseCSV)
            {
              foreach (DataGridViewRow row in this.ctrlMailboxMapping.sysDataGridMailbox.Rows)
              {
                if (row.Cells[3].Tag == null || row.Cells[3].Tag == (object) "Invalid")
                {
                  SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_MailboxNameInvalid, Choice.OK, IconType.CriticalError);
                  return;
                }
              }
            }
            else if (this.ctrlMailboxMapping != null)
            {
              foreach (DataGridViewRow row in this.ctrlMailboxMapping.sysDataGridMailbox.Rows)
              {
                if (row.Cells[3].Tag == null || row.Cells[3].Tag == (object) "Invalid")
                {
                  SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_MailboxNameInvalid, Choice.OK, IconType.CriticalError);
                  return;
                }
              }
            }
          }
          if (ExpAs == Settings.ExportAs.DAT)
          {
            try
            {
              // For DAT, the Outlook COM namespace and application are released before any running
              // Outlook process is killed. A release failure is only logged and does not stop the
              // kill.
              if (this.ns != null)
              {
                Marshal.ReleaseComObject(this.ns);
                this.ns = (Microsoft.Office.Interop.Outlook.NameSpace) null;
              }
              if (this.oApp != null)
              {
                Marshal.ReleaseComObject(this.oApp);
                this.oApp = (Microsoft.Office.Interop.Outlook.Application) null;
              }
            }
            catch (Exception ex)
            {
              ExceptionLogger mObjLogFile = m_objLogFile;
              string fileName = nameof (ExportOptionView);
              string modularName = nameof (sysBtnExport_Click);
              string str = "Error while releasing OApp objects " + ex?.ToString();
              mObjLogFile.LogError(fileName, modularName, str);
            }
            // Kills every process named OUTLOOK, not only one started by this form.
            foreach (Process process in Process.GetProcessesByName("OUTLOOK"))
              process.Kill();
          }
          // The export starts only after all checks pass. The cancel flag is cleared and the O365
          // mailbox object cache is emptied for the next run.
          this.m_objExportSettings.ExportBtnClicked();
          this.ExportCanceled = false;
          if (GeneralSettings.m_dictMbName_O365Object.Count > 0)
            GeneralSettings.m_dictMbName_O365Object.Clear();            
        }
      }
      catch (Exception ex)
      {
        m_objLogFile.LogError(nameof (ExportOptionView), nameof (sysBtnExport_Click), ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void sysBtnBack_Click(object sender, EventArgs e)
    {
      // Tears down the mailbox mapping step and returns to the main panel. The Next button is
      // shown again and Export is hidden.
      if (this.ctrlMailboxMapping != null)
      {
        this.ctrlMailboxMapping.Dispose();
        this.ctrlMailboxMapping = (MailboxMappingGridControl) null;
        Settings.Constant.m_boolStopValidation = false;
      }
      this.sysPanelMainContainer.Visible = true;
      this.sysTblLayPnl_Main.Controls.Remove(this.ctrlMailboxMapping);
      this.sysBtnBack.Visible = false;
      this.sysBtnNext.Visible = true;
      this.sysBtnExport.Visible = false;
      if (GeneralSettings.m_dictMbName_O365Object.Count > 0)
        GeneralSettings.m_dictMbName_O365Object.Clear();
   
      // For Exchange, the CSV-derived mailbox credentials are dropped so a later CSV read starts
      // empty.
      if (ExpAs == Settings.ExportAs.EXCHANGE && this.m_dictMailboxToExchMailbox != null)
        this.m_dictMailboxToExchMailbox.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowFolderSelTreeView(TreeNodeCollection p_FolderTree, ImageList p_ImgLst)
    {
      // nodeIndex tracks the position of each added clone. It assumes the export tree view has no
      // nodes on entry.
      int nodeIndex = 0;
      if (p_FolderTree != null)
      {
        this.sysTreeView_ExportList.ImageList = p_ImgLst;
        foreach (TreeNode treeNode in p_FolderTree)
        {
          try
          {
            // Each top-level node is cloned into the tree, expanded, and then opened down its
            // first-child chain 4 levels deep. A failure on one node is logged and the loop moves
            // on.
            this.sysTreeView_ExportList.Nodes.Add((TreeNode) treeNode.Clone());
            this.sysTreeView_ExportList.Nodes[nodeIndex].Expand();
            this.ExpandUptoLevel(this.sysTreeView_ExportList.Nodes[nodeIndex++], 4);
          }
          catch (Exception ex)
          {
            m_objLogFile.LogError(nameof (ExportOptionView), nameof (ShowFolderSelTreeView), ex);
          }
        }
      }
    }
    /// <summary>
    /// Recurses only through first children, decrementing level each step. It returns the node
    /// where it stops: the node reached when level hits 0, or a node with no children. For example,
    /// with level 4 and a chain root &gt; A &gt; B it expands A and B and returns B.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private TreeNode ExpandUptoLevel(TreeNode tn, int level)
    {
      try
      {
        if (level != 0)
        {
          --level;
          if (tn.FirstNode != null)
          {
            tn.Nodes[0].Expand();
            return this.ExpandUptoLevel(tn.FirstNode, level);
          }
        }
      }
      catch (Exception ex)
      {
        m_objLogFile.LogError(nameof (ExportOptionView), nameof (ExpandUptoLevel), ex);
      }
      return tn;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MainForm_Load()
    {
      // Builds a temporary tree of logical drives. Each node's text is the drive letter and its
      // Tag is the full root string.
      SysTreeView sysTreeView = new SysTreeView();
      try
      {
        string[] logicalDrives = Environment.GetLogicalDrives();
        foreach (string str in logicalDrives)
        {
          DriveInfo driveInfo = new DriveInfo(str);
          int num;
          switch (driveInfo.DriveType)
          {
            case DriveType.CDRom:
              num = 3;
              break;
            case DriveType.Network:
              num = 6;
              break;
            case DriveType.NoRootDirectory:
              num = 8;
              break;
            case DriveType.Unknown:
              num = 8;
              break;
            default:
              num = 2;
              break;
          }
          TreeNode node = new TreeNode(str.Substring(0, 1))
          {
            Tag = str
          };
          // A "..." child is added only for ready drives, so only those show an expand marker.
          if (driveInfo.IsReady)
            node.Nodes.Add("...");
          sysTreeView.Nodes.Add((TreeNode) node.Clone());
        }
        // The temporary tree is passed straight to the sub-folder loader and is not attached to
        // the form.
        this.dirsTreeView_BeforeExpand((TreeView) sysTreeView);
      }
      catch (Exception ex)
      {
        m_objLogFile.LogError(nameof (ExportOptionView), nameof (MainForm_Load), ex);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void dirsTreeView_BeforeExpand(TreeView e)
    {
      // Walks every root node, but only the node whose text is "E" has its sub-directories listed
      // and passed to AddSubNodes with its index.
      int count = e.Nodes.Count;
      int num = 0;
      if (e.Nodes.Count <= 0)
        return;
      while (count > 0)
      {
        if (e.Nodes[num].Text == "E")
        {
          string[] directories = Directory.GetDirectories(e.Nodes[num].Text.ToString() + ":");
          AddSubNodes(e.Nodes[num], directories, num);
        }
        --count;
        ++num;
      }
    }

  }
}
#pragma warning restore CSE0002

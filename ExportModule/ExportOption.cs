/*
 * Sets up the export options form for the export type the user picks and collects what is needed
 * before an export can start. SetOtherExportOptionView handles file formats and PST targets, and
 * calls SetSelectedExportType to set ExpAs. For the Outlook mailbox case it calls
 * GetPathFromOutlook, which restarts Outlook through COM interop to list its stores.
 * SetExportToExchangeView builds the Exchange and Office 365 layout, and sysBtnNext_Click then
 * checks folder selection, credentials and an optional CSV file before it opens the mailbox
 * mapping grid. Many of these steps write their results into the shared static
 * Settings.GeneralSettings rather than returning them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO.Compression;
using System.IO;
using Aspose.Email;
using GalneVan.Tools;
using System.Runtime.InteropServices;
using Aspose.Email.Tools.Verifications;
using static ExportModule.Settings;
using MailExaminerCommon;
using ExportModule.DAO;
using Logger;
using ExportModule.UserControls;
using System.Runtime.CompilerServices;


namespace ExportModule
{
    public partial class ExportOptionView : Form
    {
       

        /// <summary>
        /// Rearranges the form for every export type except Exchange and Office 365. It swaps the
        /// Exchange control out for the destination group, then applies one of three layouts: file
        /// formats and "existing pst", then "new pst", then the remaining "outlook cached contacts"
        /// case, where a mailbox is picked from Outlook stores. At the end it copies the
        /// skip-system-folders and hierarchy checkbox states into GeneralSettings. Any exception is
        /// logged and swallowed, so the form may be left with only part of the layout applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetOtherExportOptionView(string p_strSelectedExportType)
        {
            try
            {
                if (ctrlUserValidation != null)
                    ctrlUserValidation.Visible = false;
                // For "existing pst" the Export button keeps whatever Enabled state it already
                // had; every other type enables it here.
                if (p_strSelectedExportType != "existing pst")
                {
                    sysBtnExport.Enabled = true;
                }
                sysBtnExport.Visible = true;
                sysBtnNext.Visible = false;
                linkLabelMaintainFolderHierarchy.Visible = false;
                // Visibility follows the m_MaintainFolderHirarchy flag. The link label hidden just
                // above is shown again from the same flag near the end of the method.
                sysChkBxMaintainFolderHirarchy.Visible = m_MaintainFolderHirarchy;
                // The Exchange control and the destination group take the same place in
                // sysPnlControls, so one is removed before the other is added at (3,46).
                if (sysPnlControls.Controls.Contains(ctrlExchangeExport))
                {
                    sysPnlControls.Controls.Remove(ctrlExchangeExport);
                }

                if (!sysPnlControls.Controls.Contains(sysGrpDestination))
                {
                    sysPnlControls.Controls.Add(sysGrpDestination);
                    sysGrpDestination.Location = new System.Drawing.Point(3,46);
                }

                // This branch takes every type string except "new pst" and "outlook cached
                // contacts", including "existing pst". A string SetSelectedExportType does not
                // match also lands here and leaves ExpAs unchanged.
                if (p_strSelectedExportType != "new pst" && p_strSelectedExportType != "outlook cached contacts")
                {
                    // ExpAs has to be set here, before the PRINT check further down reads it.
                    SetSelectedExportType(p_strSelectedExportType);
                    sysBtnAdvSettings.Visible = false;
                    sysBtnExport.Visible = true;
                    sysBtnNext.Visible = false;
                    if (ctrlExchangeExport != null)
                        ctrlExchangeExport.Visible = false;
                    sysChkUseOutlook.Visible = false;
                    // File formats do not go through Outlook, so the global flag is cleared even
                    // if an earlier "new pst" selection had set it.
                    Settings.GeneralSettings.m_bUseOutlook = false;
                    
                    // Fixed positions for the file-format layout. The "new pst" branch reuses the
                    // same coordinates, except for the skip-system-folders pair.
                    sysCheckBoxRemoveEmptyFolders.Location = new System.Drawing.Point(24, 190);
                    lbldontExportEmptyFolderOption.Location = new System.Drawing.Point(180, 193);
                    sysChkBxMaintainFolderHirarchy.Location = new System.Drawing.Point(24, 164);
                    linkLabelMaintainFolderHierarchy.Location = new System.Drawing.Point(200, 166);
                    sysChkSkipSystemFolders.Location = new System.Drawing.Point(24, 216);                    
                    lnkLblSystemFolders.Location = new System.Drawing.Point(180, 218);

                    // Only this comparison lowercases the string. Only vCard shows the advanced
                    // settings button, and every other type in this branch hides the merge-vCard
                    // checkbox.
                    if (p_strSelectedExportType.ToLower() == "vcard")
                    {
                        sysBtnAdvSettings.Visible = true;
                    }
                    else
                        sysChkMergeVcard.Visible = false;

                    lbl_sop.Visible = false;
                    txtbxDestinationPath.ReadOnly = false;
                    txtbxDestinationPath.Visible = true;
                    txtbxDestinationPath.Enabled = true;
                    sysBtnDestination.Visible = true;
                    label1.Visible = false;
                    cb_mailid.Visible = false;
                    

                    // "existing pst" keeps the path already in the text box. The other formats
                    // reset the destination to the user's Desktop folder and store it in
                    // GeneralSettings.
                    if (p_strSelectedExportType != "existing pst")
                    {
                        txtbxDestinationPath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        Settings.GeneralSettings.m_strDestinationFolderPath = txtbxDestinationPath.Text;
                    }
                   
                }
                else if (p_strSelectedExportType == "new pst")
                {
                    // "new pst" sets ExpAs directly and does not go through SetSelectedExportType.
                    ExpAs = Settings.ExportAs.PST;
                    
                    // The controls are moved only when the Use Outlook checkbox is shown.
                    // Otherwise they keep whatever location an earlier layout gave them.
                    sysChkUseOutlook.Visible = m_UseOutlookVisibility;
                    
                    if(sysChkUseOutlook.Visible)
                    {
                        sysCheckBoxRemoveEmptyFolders.Location = new System.Drawing.Point(24, 190);
                        lbldontExportEmptyFolderOption.Location = new System.Drawing.Point(180, 193);
                        sysChkBxMaintainFolderHirarchy.Location = new System.Drawing.Point(24, 164);
                        linkLabelMaintainFolderHierarchy.Location = new System.Drawing.Point(200, 166);
                        sysChkSkipSystemFolders.Location = new System.Drawing.Point(24, 242);
                        lnkLblSystemFolders.Location = new System.Drawing.Point(180, 246);
                    }
                    sysChkMergeVcard.Visible = false;
                    sysChkSkipSystemFolders.Visible = lnkLblSystemFolders.Visible= m_SkipSystemFolderVisibility;
                    if (sysBtnAdvSettings.Visible)
                        sysBtnAdvSettings.Visible = false;

                    // The checkbox Tag holds the last chosen value across layout switches. On the
                    // first visit Tag is null, so a default is applied and saved: unchecked when
                    // m_IsDemoVersion is set, checked otherwise. Later visits restore the value by
                    // parsing Tag's string, for example Tag true gives "True", which gives true.
                    if (Settings.GeneralSettings.m_IsDemoVersion)
                    {
                        if (sysChkUseOutlook.Tag == null)
                        {
                            sysChkUseOutlook.Checked = false;
                            sysChkUseOutlook.Tag = false;
                        }
                        else
                        {
                            sysChkUseOutlook.Checked = bool.Parse(sysChkUseOutlook.Tag.ToString());
                        }
                    }
                    else
                    {
                        if (sysChkUseOutlook.Tag == null)
                        {
                            sysChkUseOutlook.Checked = true;
                            sysChkUseOutlook.Tag = true;
                        }
                        else
                        {
                            sysChkUseOutlook.Checked = bool.Parse(sysChkUseOutlook.Tag.ToString());
                        }
                    }
                    
                    // Set after the default or restored value is applied, so the global flag
                    // matches what the user sees.
                    Settings.GeneralSettings.m_bUseOutlook = sysChkUseOutlook.Checked;
                    lbl_sop.Visible = false;
                    txtbxDestinationPath.ReadOnly = false;
                    txtbxDestinationPath.Visible = true;
                    txtbxDestinationPath.Enabled = true;
                    sysBtnDestination.Visible = true;
                    cb_mailid.Visible = false;
                    label1.Visible = false;
                    txtbxDestinationPath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                    Settings.GeneralSettings.m_strDestinationFolderPath = txtbxDestinationPath.Text;
                }
                else
                {
                    //Mailbox has to be selected
                    lbl_sop.Visible = true;
                    // The "outlook cached contacts" case. The text box only displays a value and
                    // the Destination button is hidden, because the source is chosen in cb_mailid.
                    // GetPathFromOutlook fills that list and writes the profile name into the text
                    // box.
                    txtbxDestinationPath.ReadOnly = true;
                    txtbxDestinationPath.Visible = true;
                    txtbxDestinationPath.Enabled = false;
                    cb_mailid.Visible = true;
                    sysBtnDestination.Visible = false;
                    label1.Visible = true;
                    // This call terminates running Outlook processes and blocks the UI thread for
                    // at least two seconds while it starts Outlook again.
                    GetPathFromOutlook();
                }

                // PRINT has no destination, so the group is hidden. ExpAs is whatever the branch
                // above set, or the earlier value if that branch did not change it.
                if (ExpAs == Settings.ExportAs.PRINT)
                    sysGrpDestination.Visible = false;
                else
                    sysGrpDestination.Visible = true;

                // Clears the CSV flag for every layout this method applies.
                Settings.Constant.m_IsCSVOptonSelected = false;

                sysChkBxMaintainFolderHirarchy.Visible = m_MaintainFolderHirarchy;
                linkLabelMaintainFolderHierarchy.Visible = m_MaintainFolderHirarchy;

                // Uses the same Tag-as-memory pattern as Use Outlook; when nothing is stored yet,
                // the default is checked.
                if (sysChkSkipSystemFolders.Tag != null)
                {
                    sysChkSkipSystemFolders.Checked = bool.Parse(sysChkSkipSystemFolders.Tag.ToString());
                }
                else
                {
                    sysChkSkipSystemFolders.Checked = true;
                }
                // Both flags are copied last so GeneralSettings matches the final checkbox states
                // after all the layout changes.
                Settings.GeneralSettings.m_bSkipSystemFolder = sysChkSkipSystemFolders.Checked;
                Settings.GeneralSettings.m_bMaintainFolderHirarchy = sysChkBxMaintainFolderHirarchy.Checked;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }                       
        }

        /// <summary>
        /// Fills cb_mailid with the display names of the stores in the current Outlook profile. It
        /// first releases any COM objects it still holds, ends every running OUTLOOK process, waits
        /// two seconds and then creates a new Outlook Application. Outlook versions with a major
        /// number below 14 are rejected with an alert. The namespace and application objects stay
        /// in fields after it returns and are released on the next call. Errors are logged and hide
        /// the busy indicator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetPathFromOutlook()
        {
            // This name is used only as the process label in log entries.
            string m_stractiveprocess = "comboBoxOutlookProfile_Click";
            try
            {
                // Release failures get their own catch, so a stale COM reference does not stop the
                // fresh start below.
                try
                {
                    if (store != null)
                    {
                        Marshal.ReleaseComObject(store);
                        store = null;
                    }
                    if (stores != null)
                    {
                        Marshal.ReleaseComObject(stores);
                        stores = null;
                    }
                    if (ns != null)
                    {
                        Marshal.ReleaseComObject(ns);
                        ns = null;
                    }
                    if (oApp != null)
                    {
                        Marshal.ReleaseComObject(oApp);
                        oApp = null;
                    }
                }
                catch (Exception exRelease)
                {
                    m_objLogFile.LogError("ExportOptionView", m_stractiveprocess, "Error while releasing OApp objects " + exRelease.ToString());
                }
                // Process.Kill ends each matching process immediately, without a normal Outlook
                // shutdown, so the interop Application created below starts a new instance.
                foreach (Process currentProcess in Process.GetProcessesByName("OUTLOOK"))
                {
                    currentProcess.Kill();
                }
                // Fixed 2000 ms pause between ending the old processes and creating the new
                // instance.
                Thread.Sleep(2000);
                pictureBoxMediaBusy.Visible = true;
                oApp = new Microsoft.Office.Interop.Outlook.Application();
                string[] strSplitVersion = oApp.Version.Split('.');
                if (int.Parse(strSplitVersion[0]) < 14)
                {
                    SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.CANNOT_EXPORT_IN_OUTLOOK_2007_OR_LOWER_VERSIONS, Choice.OK, IconType.Error);
                    pictureBoxMediaBusy.Visible = false;
                    if (oApp != null)
                    {
                        Marshal.ReleaseComObject(oApp);
                        oApp = null;
                    }
                    // When the version is rejected, the new instance is released and Outlook
                    // processes are ended again, so nothing from this call is left running.
                    foreach (Process currentProcess in Process.GetProcessesByName("OUTLOOK"))
                    {
                        currentProcess.Kill();
                    }
                    return;
                }
                ns = oApp.GetNamespace("MAPI");
                stores = ns.Stores;
                cb_mailid.ResetText();
                cb_mailid.Items.Clear();
                // The Outlook Stores collection is 1-based, so i runs from 1 up to and including
                // Count. A profile with no stores leaves the list empty and the text box
                // unchanged.
                for (int i = 1; i <= stores.Count; i++)
                {
                    store = stores[i] as Microsoft.Office.Interop.Outlook.Store;
                    // Each pass writes the same session profile name, so the text box ends up
                    // holding the current profile name.
                    txtbxDestinationPath.Text = stores[i].Session.CurrentProfileName;

                    // A display name that occurs more than once is added to the list only once.
                    if (!cb_mailid.Items.Contains(stores[i].DisplayName))
                    {
                        cb_mailid.Items.Add(stores[i].DisplayName);
                    }
                    if (store != null)
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(store);
                }
                pictureBoxMediaBusy.Visible = false;

                try
                {
                    if (store != null)
                    {
                        Marshal.ReleaseComObject(store);
                        store = null;
                    }
                    if (stores != null)
                    {
                        Marshal.ReleaseComObject(stores);
                        stores = null;
                    }
                }
                catch (Exception exRelease)
                {
                    m_objLogFile.LogError("ExportOptionView", m_stractiveprocess, "Error while releasing OApp objects " + exRelease.ToString());
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", m_stractiveprocess, ex);
                pictureBoxMediaBusy.Visible = false;
            }
        }

        /// <summary>
        /// Builds the path of an Outlook autocomplete stream file under the local application data
        /// folder and uses it as the destination. For example, key "abc" gives
        /// "...\Microsoft\Outlook\RoamCache\Stream_Autocomplete_0_abc.dat". The path is stored in
        /// GeneralSettings, shown in cb_mailid, and the busy indicator is hidden.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetPathFromKey(string key)
        {
            string strPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Outlook\\RoamCache\\Stream_Autocomplete_0_" + key + ".dat";
            Settings.GeneralSettings.m_strDestinationFolderPath = strPath;
            cb_mailid.Text = strPath;
            pictureBoxMediaBusy.Visible = false;
        }

        /// <summary>
        /// Maps an export type name to a Settings.ExportAs value. There is no default case, so a
        /// name that matches nothing leaves ExpAs as it was. A null name throws in ToLower, and the
        /// exception is logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSelectedExportType(string p_strSelectedExportType)
        {

            try
            {
                // Matching ignores case. The CSV variants are "googlecsv" and "yahoocsv" with no
                // space, while "existing pst" has one.
                switch (p_strSelectedExportType.ToLower())
                {
                    case "eml":
                        ExpAs = Settings.ExportAs.EML;
                        break;
                    case "html":
                        ExpAs = Settings.ExportAs.HTML;
                        break;
                    case "pdf":
                        ExpAs = Settings.ExportAs.PDF;
                        break;
                    case "msg":
                        ExpAs = Settings.ExportAs.MSG;
                        break;
                    case "print":
                        ExpAs = Settings.ExportAs.PRINT;
                        break;
                    case "nsf":
                        ExpAs = Settings.ExportAs.NSF;
                        break;
                    case "mbox":
                        ExpAs = Settings.ExportAs.MBOX;
                        break;
                    case "csv":
                        ExpAs = Settings.ExportAs.CSV;
                        break;
                    case "vcard":
                        ExpAs = Settings.ExportAs.vCard;
                        break;
                    case "ics":
                        ExpAs = Settings.ExportAs.ICS;
                        break;
                    case "googlecsv":
                        ExpAs = Settings.ExportAs.GmailCSV;
                        break;
                    case "yahoocsv":
                        ExpAs = Settings.ExportAs.YahooCSV;
                        break;
                    case "wab":
                        ExpAs = Settings.ExportAs.Wab;
                        break;
                    case "existing pst":
                        ExpAs = Settings.ExportAs.PST;
                        break;
                }


            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Builds the layout for Exchange and Office 365 targets. When m_bShowTreeView is set, it
        /// shows ExchangeExportControl and the Next button, which leads to mailbox mapping in
        /// sysBtnNext_Click. Otherwise it shows a new UserValidationControl, whose event enables
        /// Export. In both cases the destination group is taken out of the panel, and the hierarchy
        /// checkbox is forced on and repositioned for the two known targets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetExportToExchangeView(Settings.ExportAs p_ExpAs)
        {
            try
            {
                // Server targets never use Outlook, so the global flag and its checkbox are turned
                // off first.
                Settings.GeneralSettings.m_bUseOutlook = false;
                sysChkUseOutlook.Visible = false;

                if (!sysBtnAdvSettings.Visible)
                    sysBtnAdvSettings.Visible = true;

                if (this.m_bShowTreeView)
                {
                    // The control is created only when it is not already in the panel. If it is
                    // already there, it is reused and only its texts are updated for the current
                    // target.
                    if (!sysPnlControls.Controls.Contains(ctrlExchangeExport))
                    {
                        ctrlExchangeExport = new ExportModule.UserControls.ExchangeExportControl(p_ExpAs, this);
                        ctrlExchangeExport.Init();
                        if (sysPnlControls.Controls.Contains(sysGrpDestination))
                        {
                            sysPnlControls.Controls.Remove(sysGrpDestination);
                        }
                        sysPnlControls.Controls.Add(ctrlExchangeExport);
                    }

                    // The explanation label and CSV radio button text change with the target, so
                    // switching between Exchange and Office 365 relabels the control that is
                    // already there.
                    if (p_ExpAs == Settings.ExportAs.EXCHANGE)
                    {
                        ctrlExchangeExport.lbl_MailboxExplanation.Text = "(Enter Mailbox (SMTP address) on next page)";
                        ctrlExchangeExport.rdoBtnCsv.Text = "Provide destination Mailbox(SMTP address) from CSV";
                    }
                    else if (p_ExpAs == Settings.ExportAs.Office365)
                    {
                        ctrlExchangeExport.lbl_MailboxExplanation.Text = "(Enter Office 365 Account on next page)";
                        ctrlExchangeExport.rdoBtnCsv.Text = "Provide destination Office 365 Account from CSV";
                    }
                    ctrlExchangeExport.Location = new System.Drawing.Point(12,50);
                    // Export is hidden here. In this mode the export starts from the mapping page
                    // that Next opens.
                    sysBtnExport.Visible = false;
                    sysBtnNext.Visible = true;
                    ctrlExchangeExport.Visible = true;
                    sysGrpDestination.Visible = false;
                    
                    sysChkBxMaintainFolderHirarchy.Visible = false;
                    sysChkMergeVcard.Visible = false;
                    linkLabelMaintainFolderHierarchy.Visible = false;                    
                    if (p_ExpAs == Settings.ExportAs.Office365)
                    {
                        // For Office 365 the link label is always shown. For Exchange (below) it
                        // follows m_MaintainFolderHirarchy, like the checkbox.
                        sysChkBxMaintainFolderHirarchy.Visible = m_MaintainFolderHirarchy;
                        sysChkBxMaintainFolderHirarchy.Checked = true;
                        linkLabelMaintainFolderHierarchy.Visible = true;
                        sysChkBxMaintainFolderHirarchy.Location = new System.Drawing.Point(24,190);
                        linkLabelMaintainFolderHierarchy.Location = new System.Drawing.Point(200, 192);
                        sysCheckBoxRemoveEmptyFolders.Location = new System.Drawing.Point(24,215);
                        lbldontExportEmptyFolderOption.Location = new System.Drawing.Point(180, 218);
                        sysChkSkipSystemFolders.Location = new System.Drawing.Point(24,235);
                        lnkLblSystemFolders.Location = new System.Drawing.Point(180,238);
                        
                    }
                    
                    else if (p_ExpAs == Settings.ExportAs.EXCHANGE)
                    {
                        sysChkBxMaintainFolderHirarchy.Location = new System.Drawing.Point(24,190);
                        sysChkBxMaintainFolderHirarchy.Visible = m_MaintainFolderHirarchy;
                        sysChkBxMaintainFolderHirarchy.Checked = true;
                        linkLabelMaintainFolderHierarchy.Location = new System.Drawing.Point(200, 192);
                        linkLabelMaintainFolderHierarchy.Visible = m_MaintainFolderHirarchy;
                    }

                }
                else
                {
                    // Any earlier validation control is dropped and a new one is created on every
                    // call, so values typed into it are not kept when the layout is rebuilt.
                    if (sysPnlControls.Controls.Contains(ctrlUserValidation))
                    {
                        sysPnlControls.Controls.Remove(ctrlUserValidation);
                        ctrlUserValidation = null;
                    }
                    ctrlUserValidation = new UserValidationControl();
                    // The control raises eEnableExportButon to switch sysBtnExport on or off
                    // through ctrlUserValidation_eEnableExportButon.
                    ctrlUserValidation.eEnableExportButon += new UserControls.UserValidationControl.EnableExportButton(ctrlUserValidation_eEnableExportButon);
                    if (!sysPnlControls.Controls.Contains(ctrlUserValidation))
                        sysPnlControls.Controls.Add(ctrlUserValidation);
                   
                    sysPnlControls.Controls.Remove(sysGrpDestination);

                    // The vertical position depends on the Exchange impersonation setting: 45 when
                    // it is on, 50 when it is off.
                    if (Settings.GeneralSettings.m_useImpersonationExch)
                        ctrlUserValidation.Location = new System.Drawing.Point(3,45);
                    else
                        ctrlUserValidation.Location = new System.Drawing.Point(3,50);
                    ctrlUserValidation.BringToFront();
                    ctrlUserValidation.Visible = true;
                    sysChkBxMaintainFolderHirarchy.Visible = false;
                    linkLabelMaintainFolderHierarchy.Visible = false;
                    sysChkMergeVcard.Visible = false;
                    if (p_ExpAs == Settings.ExportAs.Office365)
                    {
                        // For Office 365 Export starts disabled and waits for the validation
                        // control's event to enable it.
                        sysBtnExport.Enabled = false;
                        sysChkBxMaintainFolderHirarchy.Visible = m_MaintainFolderHirarchy;
                        sysChkBxMaintainFolderHirarchy.Checked = true;
                        linkLabelMaintainFolderHierarchy.Visible = true;
                        sysChkSkipSystemFolders.Location = sysChkUseOutlook.Location;
                        sysChkBxMaintainFolderHirarchy.Location = new System.Drawing.Point(24,190);
                        linkLabelMaintainFolderHierarchy.Location = new System.Drawing.Point(200, 192);
                        sysCheckBoxRemoveEmptyFolders.Location = new System.Drawing.Point(24,215);
                        lbldontExportEmptyFolderOption.Location = new System.Drawing.Point(180, 218);
                        sysChkSkipSystemFolders.Location = new System.Drawing.Point(24,235);
                        lnkLblSystemFolders.Location = new System.Drawing.Point(180, 238);
                    }
                    else if (p_ExpAs == Settings.ExportAs.EXCHANGE)
                    {
                        sysChkBxMaintainFolderHirarchy.Location = new System.Drawing.Point(24,190);
                        sysChkBxMaintainFolderHirarchy.Visible = m_MaintainFolderHirarchy;
                        sysChkBxMaintainFolderHirarchy.Checked = true;
                        linkLabelMaintainFolderHierarchy.Location = new System.Drawing.Point(200, 192);
                        linkLabelMaintainFolderHierarchy.Visible = m_MaintainFolderHirarchy;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// Handles UserValidationControl's event and passes the flag straight to the Export
        /// button's Enabled property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ctrlUserValidation_eEnableExportButon(bool p_blEnable)
        {
            sysBtnExport.Enabled = p_blEnable;
        }

        /// <summary>
        /// Wired to MailboxMappingGridControl's ExportBtnVisible1 event in sysBtnNext_Click. The
        /// value is assigned as given, so true enables Export.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ctrlUserValidation_eDisableExportButon(bool p_blDisable)
        {
            sysBtnExport.Enabled = p_blDisable;
        }

        /// <summary>
        /// Acts only for Exchange and Office 365. Checks run in this order: at least one checked
        /// folder; credentials, which Exchange always requires and Office 365 requires only with
        /// impersonation; then the CSV file when CSV mode is on. Each failed check shows an alert
        /// and stops. If all pass, it hides the main panel and places the mailbox mapping grid in
        /// row 1 of the main table, with Back visible and Export disabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void sysBtnNext_Click(object sender, EventArgs e)
        {
            if (ExpAs == Settings.ExportAs.EXCHANGE || ExpAs == Settings.ExportAs.Office365)
            {
                try
                {
                    // Reset before the tree walk, because CollectCheckedFolders only ever sets
                    // this flag to true.
                    m_FolderSelected = false;
                    if (!CheckIfMailsSelectedForExport())
                    {
                        SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_SelectFolderForExport, Choice.OK, IconType.Information);
                        return;
                    }
                    if (ExpAs == Settings.ExportAs.EXCHANGE)
                    {
                        if (Settings.GeneralSettings.m_objExchangeUserCredentials == null)
                        {
                            SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strErrorExchangeSettings, Choice.OK, IconType.Information);
                            return;
                        }
                    }
                    else if (ExpAs == Settings.ExportAs.Office365)
                    {
                        if (Settings.GeneralSettings.m_objO365UserCredentials == null)
                        {
                            if (Settings.GeneralSettings.m_UseImpersonationO365)
                            {
                                SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strErrorO365Settings, Choice.OK, IconType.Information);
                                return;
                            }
                        }
                    }

                    // In CSV mode the file path must be set and readCSVFile must succeed. The read
                    // may set m_bMailboxNotFound, cleared just before, and then the user chooses
                    // whether to go on anyway.
                    if (Settings.GeneralSettings.m_strExchUseCSV)
                    {
                        m_bMailboxNotFound = false;
                        if (string.IsNullOrEmpty(Settings.GeneralSettings.m_strExchCSVFilePath))
                        {
                            SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.SELECTCSVFILE, Choice.OK, IconType.Information);
                            return;
                        }
                        if (!readCSVFile(Settings.GeneralSettings.m_strExchCSVFilePath))
                        {
                            SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_strCsvFileError, Choice.OK, IconType.Information);
                            return;
                        }
                        if(m_bMailboxNotFound)
                        {
                            DialogResult result = SysUtil.ShowAlert("PrinoVex ", Settings.Constant.m_Product, Settings.Message.m_MailboxNotFound, Choice.YESNO, IconType.Question);
                            if (result == DialogResult.No)
                                return;
                        }    
                    }

               
                    // The grid is created once and reused on later Next clicks. It is built from
                    // the reader-ID map and m_dictMailboxToExchMailbox.
                    if (ctrlMailboxMapping == null)
                    {
                        ctrlMailboxMapping = new ExportModule.UserControls.MailboxMappingGridControl(Settings.GeneralSettings.m_mailboxName_ReaderID_MapHash, m_dictMailboxToExchMailbox);
                    }
                    sysPanelMainContainer.Visible = false;
                    
                    sysTblLayPnl_Main.Controls.Add(ctrlMailboxMapping, 0, 1);
                    // The grid's ExportBtnVisible1 event controls whether Export is enabled from
                    // here on.
                    ctrlMailboxMapping.ExportBtnVisible1 += new UserControls.MailboxMappingGridControl.ExportBtnVisible(ctrlUserValidation_eDisableExportButon);
                    sysBtnBack.Visible = true;
                    sysBtnNext.Visible = false;
                    sysBtnExport.Visible = true;
                    // Export stays disabled until the grid raises its event.
                    sysBtnExport.Enabled = false;
                    ctrlMailboxMapping.loadGrid();
                }
                catch (Exception ex)
                {
                    m_objLogFile.LogError("ExportOptionView", System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                }

            }
        }

        /// <summary>
        /// Clears the folder and mailbox maps, then walks each root node of the export tree. It
        /// returns true when any CollectCheckedFolders call returns true. Because that call returns
        /// the shared m_FolderSelected, callers must reset the flag first, as sysBtnNext_Click
        /// does; otherwise an earlier true carries over. On an exception it logs and returns
        /// whatever was found before the failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckIfMailsSelectedForExport()
        {
            bool strResult = false;
            try
            {
                // The maps are cleared so that getMailboxNamesOfSelectedFolders refills them only
                // from the current checked nodes.
                m_dictMailboxNames_FilePath.Clear();
                m_dictFolderID_MailBoxName.Clear();
                Settings.GeneralSettings.m_mailboxName_ReaderID_MapHash.Clear();
                foreach (TreeNode node in this.sysTreeView_ExportList.Nodes)
                {
                    if (CollectCheckedFolders(node))
                    {
                        strResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            return strResult;
        }

        /// <summary>
        /// Walks the tree depth-first, visiting children whether or not their parent is checked.
        /// Each checked node goes to getMailboxNamesOfSelectedFolders. It counts as a folder
        /// selection only when its Text is not an existing file path. For example, a checked root
        /// "C:\a.pst" that exists, with an unchecked child "Inbox", leaves the flag false; checking
        /// "Inbox" sets it true. Results of the recursive calls are ignored, and the shared
        /// m_FolderSelected flag carries the answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CollectCheckedFolders(TreeNode p_TreeNode)
        {
            try
            {
                if (p_TreeNode != null)
                {
                    if (p_TreeNode.Checked)
                    {
                        if (!System.IO.File.Exists(p_TreeNode.Text))
                        {
                            m_FolderSelected = true;
                        }
                        getMailboxNamesOfSelectedFolders(p_TreeNode);
                    }
                    if (p_TreeNode.Nodes.Count > 0)
                    {
                        foreach (TreeNode node in p_TreeNode.Nodes)
                        {
                            CollectCheckedFolders(node);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ExportOptionView", System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            return m_FolderSelected;
        }        

    }
}

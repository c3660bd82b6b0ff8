/*
 * Writes one message item (mail, contact, distribution list, appointment, task, sticky note or
 * journal) into a PST through Redemption RDO objects. Add is the entry point: it runs
 * SplitPSTIfMaxSizeExceeded, re-arms DiskFullContinue, picks a save routine by m_objIPMClassType
 * and fills the report's ItemInfo. The save routines share m_MaxSizeExided, m_PSTMaxFileSize and
 * DiskFullContinue with Add. When a save hits the 0x8004060C error it sets m_MaxSizeExided, and
 * Add then splits the PST, retries once and clears the flag. The RDO objects each routine keeps in
 * locals are released in its finally block.
 */
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using Logger;
using Microsoft.Win32;
using Redemption;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PSTWriter
{
    /// <summary>
    /// This Class is used for PST exporting using Redemption.dll.
    /// </summary>
    public partial class RedemptionWriter : PSTWriter
    {
        #region Public Methods

        /// <summary>
        /// Sends one item to the save routine for its class and reports the outcome through
        /// f_itemCreated and f_InfoObj. FolderPath is passed by ref, so the Inbox, Sent and Drafts
        /// renames below also change the caller's string. An item class that no case lists leaves
        /// f_itemCreated and f_InfoObj as the caller passed them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Add(ref bool f_itemCreated, ref string FolderPath, GenericMessageItem f_messageItem, ref ItemInfo f_InfoObj)
        {
            Mail mail;
            long itemSize = 0;

            // The size check runs before any save, so an item that would overflow the current PST
            // can go into a freshly split one. The same call is repeated inside each retry branch
            // below.
            SplitPSTIfMaxSizeExceeded(f_messageItem, out itemSize);

            // The save loops only attempt Save while this is true. If it stayed false from an
            // earlier item, no save loop would run and every later item would come back as not
            // created.
            DiskFullContinue = true;
            switch (f_messageItem.m_objIPMClassType)
            {
                case IPMClassType.E_IPM_MAIL:
                    {
                        mail = (Mail)f_messageItem;
                        string strMSGname = mail.m_strEMLFilePath;
                        string calculatedPath = null;
                            
                        // Maps the bracketed system folder names to plain ones, e.g.
                        // "Mailbox/($Inbox)/Work" becomes "Mailbox/Inbox/Work". Replace changes
                        // every occurrence, and a null or empty path skips the mapping entirely.
                        if (!String.IsNullOrEmpty(FolderPath))
                        {
                            if (FolderPath.Contains("($Inbox)"))
                                FolderPath = FolderPath.Replace("($Inbox)", "Inbox");

                            if (FolderPath.Contains("($Sent)"))
                                FolderPath = FolderPath.Replace("($Sent)", "Sent Items");

                            if (FolderPath.Contains("($Drafts)"))
                                FolderPath = FolderPath.Replace("($Drafts)", "Drafts");

                        }
                        f_itemCreated = saveSysEmailToPST(mail, strMSGname, FolderPath, m_pstFileName, out calculatedPath, false);
                        // A false result with m_MaxSizeExided set means the save stopped on the
                        // PST size error. The store is split and the save retried exactly once.
                        // The flag is cleared whether the retry succeeds, returns false or throws,
                        // so a second failure is reported as not created instead of looping.
                        if ((f_itemCreated == false) && (m_MaxSizeExided))
                        {
                            try
                            {
                                SplitPSTIfMaxSizeExceeded(f_messageItem, out itemSize);
                                f_itemCreated = saveSysEmailToPST(mail, strMSGname, FolderPath, m_pstFileName, out calculatedPath, false);
                            }
                            catch (Exception)
                            {
                                m_MaxSizeExided = false;
                            }
                            m_MaxSizeExided = false;
                        }

                        // Show Mail Subject in Report.
                        f_InfoObj.Subject = mail.Subject;
                        // Mail records both its subject and its source EML path for the report; of
                        // the other types, only appointments set EmlPath.
                        f_InfoObj.Type = TORTEZA.Writer.ItemType.EMAIL;
                        f_InfoObj.EmlPath = mail.m_strEMLFilePath;
                    }
                    break;

                case IPMClassType.E_IPM_CONTACT:
                    {
                        // Contacts, distribution lists, tasks, notes and journals follow the same
                        // pattern as mail: save, then on a size failure split, retry once and
                        // clear the flag. They skip the folder renaming.
                        f_itemCreated = SaveContactToPST(f_messageItem, FolderPath);
                        if ((f_itemCreated == false) && (m_MaxSizeExided))
                        {
                            try
                            {
                                SplitPSTIfMaxSizeExceeded(f_messageItem, out itemSize);
                                f_itemCreated = SaveContactToPST(f_messageItem, FolderPath);
                            }
                            catch (Exception)
                            {
                                m_MaxSizeExided = false;
                            }
                            m_MaxSizeExided = false;
                        }
                        f_InfoObj.Type = TORTEZA.Writer.ItemType.CONTACT;
                    }
                    break;
                case IPMClassType.E_IPM_DISTLIST:
                    {
                        f_itemCreated = SaveDistListToPST(f_messageItem, FolderPath);
                        if ((f_itemCreated == false) && (m_MaxSizeExided))
                        {
                            try
                            {
                                SplitPSTIfMaxSizeExceeded(f_messageItem, out itemSize);
                                f_itemCreated = SaveDistListToPST(f_messageItem, FolderPath);
                            }
                            catch (Exception)
                            {
                                m_MaxSizeExided = false;
                            }
                            m_MaxSizeExided = false;
                        }
                        f_InfoObj.Type = TORTEZA.Writer.ItemType.DISTLIST;
                    }
                    break;
                case IPMClassType.E_IPM_APPOINTMENT:
                    {
                        f_itemCreated = SaveAppointmentToPST(f_messageItem, FolderPath);
                        if ((f_itemCreated == false) && (m_MaxSizeExided))
                        {
                            try
                            {
                                SplitPSTIfMaxSizeExceeded(f_messageItem, out itemSize);
                                f_itemCreated = SaveAppointmentToPST(f_messageItem, FolderPath);
                            }
                            catch (Exception)
                            {
                                m_MaxSizeExided = false;
                            }
                            m_MaxSizeExided = false;
                        }

                        f_InfoObj.Type = TORTEZA.Writer.ItemType.APPOINTMENT;
                        // Appointments report their source ICS file as EmlPath. The direct cast
                        // requires that an item tagged E_IPM_APPOINTMENT really is an
                        // AppointmentItem.
                        f_InfoObj.EmlPath = ((AppointmentItem)f_messageItem).ICSPath;
                    }
                    break;
                case IPMClassType.E_IPM_TASK:
                    {
                        f_itemCreated = SaveTaskItemToPST(f_messageItem, FolderPath);
                        if ((f_itemCreated == false) && (m_MaxSizeExided))
                        {
                            try
                            {
                                SplitPSTIfMaxSizeExceeded(f_messageItem, out itemSize);
                                f_itemCreated = SaveTaskItemToPST(f_messageItem, FolderPath);
                            }
                            catch (Exception)
                            {
                                m_MaxSizeExided = false;
                            }
                            m_MaxSizeExided = false;
                        }
                        f_InfoObj.Type = TORTEZA.Writer.ItemType.TASK;
                    }

                    break;                
                case IPMClassType.E_IPM_STICKY_NOTE:
                    {
                        f_itemCreated = SaveNoteItemToPST(f_messageItem, FolderPath);
                        if ((f_itemCreated == false) && (m_MaxSizeExided))
                        {
                            try
                            {
                                SplitPSTIfMaxSizeExceeded(f_messageItem, out itemSize);
                                f_itemCreated = SaveNoteItemToPST(f_messageItem, FolderPath);
                            }
                            catch (Exception)
                            {
                                m_MaxSizeExided = false;
                            }
                            m_MaxSizeExided = false;
                        }
                        f_InfoObj.Type = TORTEZA.Writer.ItemType.NOTE;
                    }
                    break;
                case IPMClassType.E_IPM_JOURNAL:
                    {
                        f_itemCreated = SaveJournalItemToPST(f_messageItem, FolderPath);
                        if ((f_itemCreated == false) && (m_MaxSizeExided))
                        {
                            try
                            {
                                SplitPSTIfMaxSizeExceeded(f_messageItem, out itemSize);
                                f_itemCreated = SaveJournalItemToPST(f_messageItem, FolderPath);
                            }
                            catch (Exception)
                            {
                                m_MaxSizeExided = false;
                            }
                            m_MaxSizeExided = false;
                        }
                        f_InfoObj.Type = TORTEZA.Writer.ItemType.JOURNAL;
                    }
                    break;
            }
            f_messageItem = null;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Checks for free space on drive where you are trying to export.
        /// </summary>
        /// <param name="p_ItemSize"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool checkForDriveFull(long p_ItemSize)
        {
            bool retValue = false;
            try
            {
                // Takes the first three characters of the PST path as the drive root, e.g.
                // "D:\Export\out.pst" gives "D:\". A path without a drive-letter root makes
                // Substring or DriveInfo throw, and that exception is only logged.
                string driveletter = m_pstFileName;
                driveletter = driveletter.Substring(0, 3);
                DriveInfo driveInfo = new DriveInfo(driveletter);
                // The drive-full event is raised only when the free space reported for the root is
                // smaller than the expected item size.
                if (driveInfo.TotalFreeSpace < p_ItemSize)
                {
                    //Raise Exception that disk is full. 
                    RaiseOnExportDriveFull();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", "checkForDriveFull", " Exception :" + ex);
            }
            return retValue;
        }

        /// <summary>
        /// To close Existing Session.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseExistingSession()
        {
            //Checking Destination PST Session status
            if (m_RDOSessionForDest != null)
            {
                // The session is logged off and released only while it is still logged on. The
                // store and folder references are released separately afterwards, each only if it
                // is set.
                if (m_RDOSessionForDest.LoggedOn == true)
                {
                    m_RDOSessionForDest.Logoff();
                    Marshal.ReleaseComObject(m_RDOSessionForDest);
                    m_RDOSessionForDest = null;
                }
            }
            if (m_RDOPstStoreDest != null)
            {
                Marshal.ReleaseComObject(m_RDOPstStoreDest);
                m_RDOPstStoreDest = null;
            }
            if (m_RDOFolderDest != null)
            {
                Marshal.ReleaseComObject(m_RDOFolderDest);
                m_RDOFolderDest = null;
            }
        }

        /// <summary>
        /// Save Appointment item to message file
        /// </summary>
        /// <param name="p_messageItem"></param>
        /// <param name="FolderPath"></param>
        /// <returns>True if full export go successfully.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveAppointmentToPST(GenericMessageItem p_messageItem, string FolderPath)
        {
            // Prefers importing the appointment's ICS file into a new RDO appointment. Without an
            // ICS path, or for items of 50 MB and over, it builds the item through setProperties
            // instead. Returns true only when a Save succeeds or setProperties reports success. A
            // p_messageItem that is not an AppointmentItem returns false without writing anything.
            string strExceptionFunctionName = "SaveAppointmentToPST";
            RDOFolder RDOEmailFolder = null; //Direct RDO object so need to release
            RDOAppointmentItem rdoappitem = null; //Direct RDO object so need to release
            RDOItems appoitems = null; //Direct RDO object so need to release
            AppointmentItem appointmentItem = null; //Not a direct RDO object
            string path = null;
            bool blnRetValue = false;

            try
            {
                RDOEmailFolder = CreateFolderIfNotPresent(FolderPath);
                appointmentItem = p_messageItem as AppointmentItem;
                if (appointmentItem != null)
                {
                    path = appointmentItem.ICSPath;
                    // 52428800 bytes is 50 * 1024 * 1024. So a 60 MB appointment skips the ICS
                    // import and is written from its properties, as is one whose ICSPath is null
                    // or empty.
                    if (!string.IsNullOrEmpty(path) && appointmentItem.Size < 52428800)
                    {
                        rdoappitem = null;

                        appoitems = RDOEmailFolder.Items;
                        // The new item is created in the target folder before the import. If
                        // Import throws, the catch below falls back to setProperties on the same
                        // folder.
                        rdoappitem = (RDOAppointmentItem)appoitems.Add(Redemption.rdoItemType.olAppointmentItem);
                        try
                        {
                            rdoappitem.Import(path, rdoSaveAsType.olICal);
                            // Save is retried only after a MAPI_E_NOT_ENOUGH_DISK error, once the
                            // drive-full event has been raised, and the loop repeats while
                            // DiskFullContinue stays true. Any other error, including the
                            // size-limit one, is logged and ends the loop with false.
                            while (DiskFullContinue) //DISK FULL Check
                            {
                                try
                                {
                                    rdoappitem.Save();
                                    blnRetValue = true;
                                    break;
                                }
                                catch (Exception ex)
                                {
                                    //PST file reached its maximum size
                                    if (ex.Message.Contains("0x8004060C"))
                                    {
                                        // Recording the size error lets Add split the PST and
                                        // retry. A failure while computing the new limit is
                                        // swallowed, so the save result is still returned
                                        // normally.
                                        try
                                        {
                                            m_PSTMaxFileSize = splitSizeBasedOnOutlook();
                                            m_MaxSizeExided = true;
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    if (ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                                    {
                                        RaiseOnExportDriveFull();
                                    }
                                    else
                                    {
                                        m_objLogFile.LogError("RedemptionWriter", strExceptionFunctionName, ex);
                                        blnRetValue = false;
                                        break;
                                    }
                                }
                                // Reached only after a disk-full error. The result stays false
                                // unless a later pass saves, and if DiskFullContinue turns false
                                // the loop exits and the method returns false.
                                blnRetValue = false;
                            }
                        }
                        catch
                        {
                            // Exceptions from Import land here, since Save errors are handled
                            // inside the loop. The appointment is then written field by field, and
                            // success depends only on setProperties.
                            if (setProperties(appointmentItem, RDOEmailFolder))
                                blnRetValue = true;
                        }
                    }
                    else
                    {
                        if (setProperties(appointmentItem, RDOEmailFolder))
                            blnRetValue = true;
                    }
                }
            }
            //Added to catch exception if disk is full
            catch (Exception ex)
            {
                // Covers failures in CreateFolderIfNotPresent, in reading Items or in Add. A
                // disk-full message still raises the event, but the item is reported as not
                // created and is not retried here.
                if (ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                {
                    RaiseOnExportDriveFull();
                }
                blnRetValue = false;
                m_objLogFile.LogError("RedemptionWriter", strExceptionFunctionName, " Exception :" + ex);
                blnRetValue = false;
            }
            finally
            {
                // The folder, item and items collection are released on success and failure alike,
                // so COM references do not build up across a long run of items.
                if (RDOEmailFolder != null)
                {
                    Marshal.ReleaseComObject(RDOEmailFolder);
                    RDOEmailFolder = null;
                }
                if (rdoappitem != null)
                {
                    Marshal.ReleaseComObject(rdoappitem);
                    rdoappitem = null;
                }
                if (appoitems != null)
                {
                    Marshal.ReleaseComObject(appoitems);
                    appoitems = null;
                }
                appointmentItem = null;
                path = null;
            }
            return blnRetValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void constructweekdaysstring()
        {
        }

        /// <summary>
        /// Save Contact item to message file.
        /// </summary>
        /// <param name="p_messageItem"></param>
        /// <param name="FolderPath"></param>
        /// <returns>True if full export go successfully.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveContactToPST(GenericMessageItem p_messageItem, string FolderPath)
        {
            // Creates a new RDO contact. When the item has a vCard path and is under 50 MB it
            // fills the contact from the vCard; otherwise it fills it from properties. Then it
            // saves. The closing Save loop runs on every path that reaches it, including after the
            // import branch has already saved.
            string strExceptionFunctionName = "SaveContactToPST";
            RDOFolder RDOEmailFolder = null; //Direct RDO object so need to release
            ContactItem contactItem = null; //Not a direct RDO object
            RDOContactItem rdocontitem = null; //Direct RDO object so need to release
            bool blnRetValue = false;

            try
            {
                RDOEmailFolder = CreateFolderIfNotPresent(FolderPath);
                contactItem = p_messageItem as ContactItem;
                // The item is added before the source is inspected, so both the vCard path and the
                // property path write into this same RDO contact.
                rdocontitem = (RDOContactItem)RDOEmailFolder.Items.Add(Redemption.rdoItemType.olContactItem);
                try
                { 
                    // If p_messageItem is not a ContactItem, contactItem is null and this line
                    // throws. The catch below then logs it and still calls SetContactProperties
                    // with the null item.
                    if (!string.IsNullOrEmpty(contactItem.VCardPath) && contactItem.Size < 52428800)
                    {
                        // The size limit matches appointments: 52428800 bytes, i.e. 50 MB. Larger
                        // contacts and contacts without a vCard go through SetContactProperties.
                        rdocontitem.Import(contactItem.VCardPath, rdoSaveAsType.olVCard);
                        // Same retry rules as the appointment save. Only MAPI_E_NOT_ENOUGH_DISK
                        // keeps the loop going, while DiskFullContinue is true. Every other error
                        // is logged and breaks out with false.
                        while (DiskFullContinue) //DISK FULL Check
                        {
                            try
                            {
                                rdocontitem.Save();
                                blnRetValue = true;
                                break;
                            }
                            catch (Exception ex)
                            {
                                //PST file reached its maximum size
                                if (ex.Message.Contains("0x8004060C"))
                                {
                                    try
                                    {
                                        m_PSTMaxFileSize = splitSizeBasedOnOutlook();
                                        m_MaxSizeExided = true;
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                if (ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                                {
                                    RaiseOnExportDriveFull();
                                }
                                else
                                {
                                    m_objLogFile.LogError("RedemptionWriter", strExceptionFunctionName, ex);
                                    blnRetValue = false;
                                    break;
                                }
                            }
                            blnRetValue = false;
                        }
                    }
                    else
                    {
                        SetContactProperties(contactItem, ref rdocontitem);
                    }
                }
                catch (Exception ex)
                {
                    // An import failure is logged and the contact is rebuilt from properties
                    // rather than dropped, so the closing save below still has content to write.
                    m_objLogFile.LogError("RedemptionWriter", strExceptionFunctionName, " Exception :" + ex);
                    SetContactProperties(contactItem, ref rdocontitem);
                }
                // Commits whatever the branches above left in rdocontitem. Its result overwrites
                // the one from the import-branch save, so the return value reflects this final
                // Save.
                while (DiskFullContinue) //DISK FULL Check
                {
                    try
                    {
                        rdocontitem.Save();
                        blnRetValue = true;
                        break;
                    }
                    catch (Exception ex)
                    {
                        //PST file reached its maximum size
                        if (ex.Message.Contains("0x8004060C"))
                        {
                            try
                            {
                                // Setting the flag here is what lets Add split the PST and retry
                                // the contact once. An error while computing the new limit is
                                // ignored.
                                m_PSTMaxFileSize = splitSizeBasedOnOutlook();
                                m_MaxSizeExided = true;
                            }
                            catch (Exception)
                            {
                            }
                        }
                        if (ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                        {
                            RaiseOnExportDriveFull();
                        }
                        else
                        {
                            m_objLogFile.LogError("RedemptionWriter", strExceptionFunctionName, ex);
                            blnRetValue = false;
                            break;
                        }
                    }
                    // Reached only after a disk-full error. The loop tries again while
                    // DiskFullContinue stays true and otherwise returns false.
                    blnRetValue = false;
                }
            }
            //Added to catch exception if disk is full
            catch (Exception ex)
            {
                // Catches failures from CreateFolderIfNotPresent, Items.Add or
                // SetContactProperties on the fallback path. A disk-full message raises the event,
                // and the contact is reported as not created.
                if (ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                {
                    RaiseOnExportDriveFull();
                }
                m_objLogFile.LogError("RedemptionWriter", strExceptionFunctionName, " Exception :" + ex);
                blnRetValue = false;
            }
            finally
            {
                // Releases the folder and the contact whether the import, the property path or the
                // save failed or succeeded.
                if (RDOEmailFolder != null)
                {
                    Marshal.ReleaseComObject(RDOEmailFolder);
                    RDOEmailFolder = null;
                }
                if (rdocontitem != null)
                {
                    Marshal.ReleaseComObject(rdocontitem);
                    rdocontitem = null;
                }
                contactItem = null;
                p_messageItem = null;
            }
            return blnRetValue;
        }
        #endregion Private Methods
    }
}

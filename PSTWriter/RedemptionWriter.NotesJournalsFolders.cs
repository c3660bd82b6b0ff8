/*
 * Writes note and journal items into a PST through Redemption RDO objects and builds the folder
 * chain that holds them. SaveNoteItemToPST and SaveJournalItemToPST each resolve the target folder
 * through CreateFolderIfNotPresent, add a new RDO item, copy properties from the source item onto
 * it, and save it in a retry loop that runs while DiskFullContinue is true. Non-embedded
 * attachments are written as temporary files under m_strTempFolderPath, attached from disk, then
 * deleted. A failed save either raises RaiseOnExportDriveFull or updates the shared
 * m_PSTMaxFileSize and m_MaxSizeExided state. CreateRDOFolder walks a backslash-separated path
 * from m_RDOFolderDest, creating or reusing each level, and CheckIfFolderMatches compares names
 * with the same %-escape decoding.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Redemption;
using TORTEZA.SysMessagingItems;
namespace PSTWriter
{
    public partial class RedemptionWriter : PSTWriter
    {
        #region "Roll-up Methods"

        /// <summary>
        /// Casts the generic item to a NoteItem, adds a new RDO note to the folder for
        /// p_FolderPath, and copies its properties. Returns true only when Save succeeds. Returns
        /// false if DiskFullContinue is already false, because then no save is tried. Returns false
        /// if the cast, folder lookup or item creation throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveNoteItemToPST(GenericMessageItem f_messageItem, string p_FolderPath)
        {
            // Tag passed to every LogError call in this method so its failures can be found in the
            // log.
            string Method = "SaveNoteItemToPST";
            TORTEZA.SysMessagingItems.NoteItem p_noteItem = null;
            Redemption.RDONoteItem m_objEmail = null;
            Redemption.RDOFolder objNoteFolder = null;
            // Stays false unless m_objEmail.Save() returns without throwing. This flag is the only
            // thing the method returns.
            Boolean bIsSaveDone = false;
            try
            {
                // Throws InvalidCastException when the item is not a NoteItem. The outer catch
                // logs that and returns false.
                p_noteItem = (NoteItem)f_messageItem;
                objNoteFolder = CreateFolderIfNotPresent(p_FolderPath);
                m_objEmail = (RDONoteItem)objNoteFolder.Items.Add(rdoItemType.olNoteItem);
                // Each failed setter in this block is logged, and the method still goes on to
                // save. The saved item can therefore lack some properties, including those set
                // after the failing line.
                try
                {
                    m_objEmail.AlternateRecipientAllowed = p_noteItem.AlternateRecipientAllowed;
                    m_objEmail.AutoForwarded = p_noteItem.AutoForwarded;
                    m_objEmail.BCC = p_noteItem.BCC;
                    // The RDO subject is never left unset. A null source subject is written as an
                    // empty string.
                    if (p_noteItem.Subject == null)
                    {
                        m_objEmail.Subject = string.Empty;
                    }
                    else
                    {
                        m_objEmail.Subject = p_noteItem.Subject;
                    }
                    // Empty bodies are skipped, so the new item's body keeps the store's default
                    // instead of being overwritten with nothing.
                    if (!String.IsNullOrEmpty(p_noteItem.Body))
                        m_objEmail.Body = p_noteItem.Body;
                    m_objEmail.BodyFormat = p_noteItem.BodyFormat;

                    // Categories has its own try so a bad value is logged and the rest of the copy
                    // continues.
                    try
                    {
                        m_objEmail.Categories = p_noteItem.Categories;
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("RedemptionWriter", Method, "error in setting categories", ex);
                    }
                    m_objEmail.CC = p_noteItem.CC;
                    // The source color value is cast straight to rdoNoteColor, so the two
                    // enumerations must share numbering.
                    m_objEmail.Color = (Redemption.rdoNoteColor)p_noteItem.Color;
                    m_objEmail.Companies = p_noteItem.Companies;
                    // A ConversationIndex the store rejects is dropped silently, and the copy
                    // continues.
                    try
                    {
                        m_objEmail.ConversationIndex = p_noteItem.ConversationIndex;
                    }
                    catch
                    {

                    }
                    m_objEmail.ConversationTopic = p_noteItem.ConversationTopic;

                    try
                    {
                        //Converting creationtime from IST to UTC         
                        TimeSpan timediff = new TimeSpan(5, 30, 0);
                        // MinValue and MaxValue mean "not set" here and are skipped. A set
                        // creation time of 10:00 is written to the DAV:creationdate property as
                        // 04:30, which is 5 hours 30 minutes earlier.
                        if (p_noteItem.CreationTime != DateTime.MinValue && p_noteItem.CreationTime != DateTime.MaxValue)
                            m_objEmail["DAV:creationdate"] = p_noteItem.CreationTime.Subtract(timediff);

                    }
                    catch
                    {

                    }
                    // The same MinValue/MaxValue guard is used on every date below, so unset dates
                    // keep the store default instead of an out-of-range value.
                    if (p_noteItem.DeferredDeliveryTime != DateTime.MinValue && p_noteItem.DeferredDeliveryTime != DateTime.MaxValue)
                        m_objEmail.DeferredDeliveryTime = p_noteItem.DeferredDeliveryTime;
                    m_objEmail.DownloadPictures = p_noteItem.DownloadPictures;
                    if (p_noteItem.ExpiryTime != DateTime.MaxValue && p_noteItem.ExpiryTime != DateTime.MinValue)
                        m_objEmail.ExpiryTime = p_noteItem.ExpiryTime;
                    if (p_noteItem.FlagDueBy != DateTime.MinValue && p_noteItem.FlagDueBy != DateTime.MaxValue)
                        m_objEmail.FlagDueBy = p_noteItem.FlagDueBy;
                    m_objEmail.FlagIcon = p_noteItem.FlagIcon;
                    m_objEmail.FlagRequest = p_noteItem.FlagRequest;
                    m_objEmail.FlagStatus = p_noteItem.FlagStatus;
                    m_objEmail.Height = p_noteItem.Height;
                    m_objEmail.HidePaperClip = p_noteItem.HidePaperClip;
                    if (!String.IsNullOrEmpty(p_noteItem.HTMLBody))
                        m_objEmail.HTMLBody = p_noteItem.HTMLBody;
                    m_objEmail.Importance = p_noteItem.Importance;
                    m_objEmail.InternetCodepage = p_noteItem.InternetCodepage;
                    m_objEmail.Left = p_noteItem.Left;
                    m_objEmail.Mileage = p_noteItem.Mileage;
                    m_objEmail.NoAging = p_noteItem.NoAging;
                    m_objEmail.OriginatorDeliveryReportRequested = p_noteItem.OriginatorDeliveryReportRequested;
                    m_objEmail.ReadReceiptRequested = p_noteItem.ReadReceiptRequested;
                    m_objEmail.ReceivedByEntryID = p_noteItem.ReceivedByEntryID;
                    m_objEmail.ReceivedByName = p_noteItem.ReceivedByName;
                    m_objEmail.ReceivedOnBehalfOfEntryID = p_noteItem.ReceivedOnBehalfOfEntryID;
                    m_objEmail.ReceivedOnBehalfOfName = p_noteItem.ReceivedOnBehalfOfName;
                    if (p_noteItem.ReceivedTime != DateTime.MaxValue && p_noteItem.ReceivedTime != DateTime.MinValue)
                        m_objEmail.ReceivedTime = p_noteItem.ReceivedTime;
                    m_objEmail.RecipientReassignmentProhibited = p_noteItem.RecipientReassignmentProhibited;
                    // Reminder fields are copied only when the source has a reminder. Otherwise
                    // the new item keeps the store defaults for all of them.
                    if (p_noteItem.ReminderSet)
                    {
                        m_objEmail.ReminderOverrideDefault = p_noteItem.ReminderOverrideDefault;
                        m_objEmail.ReminderPlaySound = p_noteItem.ReminderPlaySound;
                        m_objEmail.ReminderSet = p_noteItem.ReminderSet;
                        m_objEmail.ReminderSoundFile = p_noteItem.ReminderSoundFile;
                        if (p_noteItem.ReminderTime != DateTime.MinValue && p_noteItem.ReminderTime != DateTime.MaxValue)
                            m_objEmail.ReminderTime = p_noteItem.ReminderTime;
                    }
                    if (!String.IsNullOrEmpty(p_noteItem.RTFBody))
                        m_objEmail.RTFBody = p_noteItem.RTFBody;
                    m_objEmail.SenderEmailAddress = p_noteItem.SenderEmailAddress;
                    m_objEmail.SenderEmailType = p_noteItem.SenderEmailType;
                    m_objEmail.SenderEntryID = p_noteItem.SenderEntryID;
                    m_objEmail.SenderName = p_noteItem.SenderName;
                    m_objEmail.Sensitivity = p_noteItem.Sensitivity;
                    m_objEmail.Sent = p_noteItem.Sent;
                    if (p_noteItem.SentOn != DateTime.MaxValue && p_noteItem.SentOn != DateTime.MinValue)
                        m_objEmail.SentOn = p_noteItem.SentOn;
                    m_objEmail.SentOnBehalfOfEmailAddress = p_noteItem.SentOnBehalfOfEmailAddress;
                    m_objEmail.SentOnBehalfOfEmailType = p_noteItem.SentOnBehalfOfEmailType;
                    m_objEmail.SentOnBehalfOfEntryID = p_noteItem.SentOnBehalfOfEntryID;
                    m_objEmail.SentOnBehalfOfName = p_noteItem.SentOnBehalfOfName;
                    m_objEmail.Top = p_noteItem.Top;
                    // The message class is forced to the sticky-note class whatever the source
                    // carried, so the item is stored as a note.
                    m_objEmail.MessageClass = "IPM.StickyNote";
                    m_objEmail.To = p_noteItem.To;
                    m_objEmail.UnRead = p_noteItem.UnRead;
                    m_objEmail.VotingOptions = p_noteItem.VotingOptions;
                    m_objEmail.VotingResponse = p_noteItem.VotingResponse;

                    // Each attachment is either staged through a temporary file and added by
                    // value, or handed to MapToRDOEmbeddedAttachmentObject.
                    if (p_noteItem.Attachments != null && p_noteItem.Attachments.Count > 0)
                    {
                        for (int iAttachmentIndex = 0; iAttachmentIndex < p_noteItem.Attachments.Count; iAttachmentIndex++)
                        {
                            TORTEZA.SysMessagingItems.Attachment objAttachment = (TORTEZA.SysMessagingItems.Attachment)p_noteItem.Attachments[iAttachmentIndex];
                            if (objAttachment != null && (!objAttachment.IsEmbeded))
                            {
                                // The file name is chosen in order: FileName, then DisplayName,
                                // then "Sys_Recovered" plus Extension, then plain "Sys_Recovered".
                                // For example, an attachment with no names and extension ".pdf"
                                // becomes "Sys_Recovered.pdf".
                                string path = m_strTempFolderPath;
                                string fileName = string.Empty;
                                if (!string.IsNullOrEmpty(objAttachment.FileName))
                                    fileName = objAttachment.FileName;
                                else if (!string.IsNullOrEmpty(objAttachment.DisplayName))
                                    fileName = objAttachment.DisplayName;
                                else if (!string.IsNullOrEmpty(objAttachment.Extension))
                                    fileName = "Sys_Recovered" + objAttachment.Extension;
                                else
                                    fileName = "Sys_Recovered";

                                // The chosen name passes through removeInvalidChar before it
                                // becomes part of a path on disk.
                                fileName = removeInvalidChar(fileName);

                                // All three branches build the same path: the temp folder, a
                                // separator, then the cleaned name.
                                if (!string.IsNullOrEmpty(objAttachment.FileName))
                                {
                                    path += Path.DirectorySeparatorChar + fileName;
                                }
                                else if (!string.IsNullOrEmpty(objAttachment.DisplayName))
                                {
                                    path += Path.DirectorySeparatorChar + fileName;
                                }
                                else
                                {
                                    path += Path.DirectorySeparatorChar + fileName;
                                }

                                // The raw bytes are written to disk because the attachment is
                                // added from a file path. The position is the loop index, and the
                                // display name is the original FileName.
                                byte[] attachment = objAttachment.AsArray;
                                File.WriteAllBytes(path, attachment);
                                ((IRDOAttachments)m_objEmail.Attachments).Add(path, (object)rdoAttachmentType.olByValue, (object)iAttachmentIndex, (object)objAttachment.FileName);
                                // The temporary copy is removed once the attachment has been
                                // added, so staged files do not build up in the temp folder.
                                if (File.Exists(path))
                                    File.Delete(path);
                            }
                            else
                            {
                                // The note is passed as an object by ref together with the
                                // item-type string. The helper may fill objAttach, which is
                                // released here at once.
                                object lAttach = m_objEmail;
                                Redemption.RDOAttachment objAttach = null;
                                MapToRDOEmbeddedAttachmentObject("torteza.sysmessagingitems.noteitem", ref lAttach, ref objAttach, objAttachment);
                                if (objAttach != null)
                                {
                                    Marshal.ReleaseComObject(objAttach);
                                    objAttach = null;
                                }
                                lAttach = null;
                            }
                            objAttachment = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.LogError("RedemptionWriter", Method, " Exception while setting property :" + ex);
                }
                // Saves in a loop. Success sets the flag and leaves. A disk-full error raises
                // RaiseOnExportDriveFull and tries again while DiskFullContinue stays true. Any
                // other error is logged and ends the loop with false.
                while (DiskFullContinue)
                {
                    try
                    {
                        m_objEmail.Save();
                        bIsSaveDone = true;
                        break;
                    }
                    catch (Exception ex)
                    {
                        // For a message containing this code, the split size is recomputed and
                        // m_MaxSizeExided is set. Failures in that step are ignored. The save is
                        // then logged and abandoned unless the same message also names
                        // MAPI_E_NOT_ENOUGH_DISK.
                        if (ex.Message.Contains("0x8004060C"))
                        {                          
                            try
                            {
                                m_PSTMaxFileSize = splitSizeBasedOnOutlook();
                                m_MaxSizeExided = true;
                            }
                            catch (Exception exc)
                            {

                            }
                        }
                        if (ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                        {
                            RaiseOnExportDriveFull();
                        }
                        else
                        {
                            m_objLogFile.LogError("RedemptionWriter", Method, ex);
                            bIsSaveDone = false;
                            break;
                        }
                        bIsSaveDone = false;
                    }
                }

            }
            catch (Exception ex)
            {
                // Reached only for errors before the property block, such as the cast, the folder
                // lookup or Items.Add. Disk-full errors still raise the drive-full event before
                // logging.
                if (ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                {
                    RaiseOnExportDriveFull();
                }
                m_objLogFile.LogError("RedemptionWriter", Method, " Exception :" + ex);
                bIsSaveDone = false;
            }
            finally
            {
                // The folder and the item are released on every path, so neither RDO object may be
                // kept or returned by this method.
                if (objNoteFolder != null)
                {
                    Marshal.ReleaseComObject(objNoteFolder);
                    objNoteFolder = null;
                }
                if (m_objEmail != null)
                {
                    Marshal.ReleaseComObject(m_objEmail);
                    m_objEmail = null;
                }
                p_noteItem = null;
            }
            return bIsSaveDone;
        }

        /// <summary>
        /// Journal counterpart of SaveNoteItemToPST. It builds an RDO journal item in FolderPath,
        /// copies the source properties and attachments, and saves it. It may save a second time
        /// with a plain-text body converted from RTF. Returns true only if the last save attempted
        /// succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveJournalItemToPST(GenericMessageItem f_messageItem, string FolderPath)
        {
            string Method = "createJournalItem";
            // The cast runs before the try, so a non-JournalItem argument throws out of this
            // method instead of being logged.
            TORTEZA.SysMessagingItems.JournalItem p_journalItem = (JournalItem)f_messageItem;
            string strSubject = string.Empty, strBody = string.Empty, strContact = string.Empty;
            Redemption.RDOFolder objJournalFolder = null;
            ArrayList arrAtt2;
            Redemption.RDOJournalItem objjournal = null;
            DateTime dtCreationTime = DateTime.MinValue, dtEndTime = DateTime.MinValue;
            bool blnRetValue = false;
            try
            {
                // The local copies of subject, body, dates and categories taken below are held but
                // not written to the item. The item is filled from p_journalItem directly.
                objJournalFolder = CreateFolderIfNotPresent(FolderPath);
                strSubject = p_journalItem.Subject;
                strBody = p_journalItem.Body;
                dtCreationTime = p_journalItem.CreationTime;               
                dtEndTime = p_journalItem.End;
                try
                {
                    strContact = p_journalItem.Categories;
                }
                catch (Exception e) { }
                arrAtt2 = ((GenericMessageItem)p_journalItem).Attachments;

                objjournal = null;
                try
                {
                    objjournal = (Redemption.RDOJournalItem)objJournalFolder.Items.Add(rdoItemType.olJournalItem);
                    objjournal.AlternateRecipientAllowed = p_journalItem.AlternateRecipientAllowed;
                    objjournal.AutoForwarded = p_journalItem.AutoForwarded;
                    objjournal.BCC = p_journalItem.BCC;
                    objjournal.BillingInformation = p_journalItem.BillingInformation;

                    // Only one body form is written, chosen in order: HTML first, then plain text,
                    // then RTF.
                    if (!String.IsNullOrEmpty(p_journalItem.HTMLBody))
                        objjournal.HTMLBody = p_journalItem.HTMLBody;
                    else if (!string.IsNullOrEmpty(p_journalItem.Body))
                        objjournal.Body = p_journalItem.Body;
                    else if (!string.IsNullOrEmpty(p_journalItem.RTFBody))
                        objjournal.RTFBody = p_journalItem.RTFBody;

                    try
                    {
                        objjournal.Categories = p_journalItem.Categories;
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.LogError("RedemptionWriter", Method, "error in setting categories", ex);
                    }
                    objjournal.CC = p_journalItem.CC;
                    objjournal.Companies = p_journalItem.Companies;
                    objjournal.ConversationTopic = p_journalItem.ConversationTopic;

                    if (p_journalItem.DeferredDeliveryTime != DateTime.MinValue && p_journalItem.DeferredDeliveryTime != DateTime.MaxValue)
                        objjournal.DeferredDeliveryTime = p_journalItem.DeferredDeliveryTime;
                    objjournal.DeleteAfterSubmit = p_journalItem.DeleteAfterSubmit;
                    objjournal.DocPosted = p_journalItem.DocPosted;
                    objjournal.DocPrinted = p_journalItem.DocPrinted;
                    objjournal.DocRouted = p_journalItem.DocRouted;
                    objjournal.DocSaved = p_journalItem.DocSaved;
                    // Contacts go to a named property only when non-empty, so an empty value does
                    // not overwrite the default.
                    if (p_journalItem.Contacts != null && p_journalItem.Contacts != "")
                        objjournal["urn:schemas:calendar:contact"] = p_journalItem.Contacts;
                    objjournal.DownloadPictures = p_journalItem.DownloadPictures;
                    if (p_journalItem.End != DateTime.MinValue && p_journalItem.End != DateTime.MaxValue)
                        objjournal.End = p_journalItem.End;
                    if (p_journalItem.ExpiryTime != DateTime.MinValue && p_journalItem.ExpiryTime != DateTime.MaxValue)
                        objjournal.ExpiryTime = p_journalItem.ExpiryTime;
                    if (p_journalItem.FlagDueBy != DateTime.MinValue && p_journalItem.FlagDueBy != DateTime.MaxValue)
                        objjournal.FlagDueBy = p_journalItem.FlagDueBy;
                    objjournal.FlagIcon = p_journalItem.FlagIcon;
                    objjournal.FlagRequest = p_journalItem.FlagRequest;
                    objjournal.FlagStatus = p_journalItem.FlagStatus;
                    objjournal.HidePaperClip = p_journalItem.HidePaperClip;
                    objjournal.Importance = p_journalItem.Importance;
                    objjournal.InternetCodepage = p_journalItem.InternetCodepage;
                    // The message class is forced to the journal activity class so the item is
                    // stored as a journal entry.
                    objjournal.MessageClass = "IPM.Activity";
                    objjournal.Mileage = p_journalItem.Mileage;
                    objjournal.NoAging = p_journalItem.NoAging;
                    objjournal.OriginatorDeliveryReportRequested = p_journalItem.OriginatorDeliveryReportRequested;
                    objjournal.ReadReceiptRequested = p_journalItem.ReadReceiptRequested;
                    objjournal.ReceivedByEntryID = p_journalItem.ReceivedByEntryID;
                    objjournal.ReceivedByName = p_journalItem.ReceivedByName;
                    objjournal.ReceivedOnBehalfOfEntryID = p_journalItem.ReceivedOnBehalfOfEntryID;
                    objjournal.ReceivedOnBehalfOfName = p_journalItem.ReceivedOnBehalfOfName;
                    if (p_journalItem.ReceivedTime != DateTime.MinValue && p_journalItem.ReceivedTime != DateTime.MaxValue)
                        objjournal.ReceivedTime = p_journalItem.ReceivedTime;
                    objjournal.RecipientReassignmentProhibited = p_journalItem.RecipientReassignmentProhibited;
                    if (p_journalItem.ReminderSet)
                    {
                        objjournal.ReminderOverrideDefault = p_journalItem.ReminderOverrideDefault;
                        objjournal.ReminderPlaySound = p_journalItem.ReminderPlaySound;
                        objjournal.ReminderSet = p_journalItem.ReminderSet;
                        objjournal.ReminderSoundFile = p_journalItem.ReminderSoundFile;
                        if (p_journalItem.ReminderTime != DateTime.MaxValue && p_journalItem.ReminderTime != DateTime.MinValue)
                            objjournal.ReminderTime = p_journalItem.ReminderTime;
                    }
                    objjournal.SenderEmailAddress = p_journalItem.SenderEmailAddress;
                    objjournal.SenderEmailType = p_journalItem.SenderEmailType;
                    objjournal.SenderEntryID = p_journalItem.SenderEntryID;
                    objjournal.SenderName = p_journalItem.SenderName;
                    objjournal.Sensitivity = p_journalItem.Sensitivity;
                    if (p_journalItem.SentOn != DateTime.MinValue && p_journalItem.SentOn != DateTime.MaxValue)
                        objjournal.SentOn = p_journalItem.SentOn;
                    objjournal.SentOnBehalfOfEmailAddress = p_journalItem.SentOnBehalfOfEmailAddress;
                    objjournal.SentOnBehalfOfEmailType = p_journalItem.SentOnBehalfOfEmailType;
                    objjournal.SentOnBehalfOfEntryID = p_journalItem.SentOnBehalfOfEntryID;
                    objjournal.SentOnBehalfOfName = p_journalItem.SentOnBehalfOfName;
                    if (p_journalItem.Start != DateTime.MinValue && p_journalItem.Start != DateTime.MaxValue)
                        objjournal.Start = p_journalItem.Start;
                    objjournal.Subject = p_journalItem.Subject;
                    objjournal.To = p_journalItem.To;
                    // When Type is null, EntryID is used as the journal type. A failure here is
                    // logged and does not stop the remaining properties.
                    try
                    {
                        if (p_journalItem.Type != null)
                        {
                            objjournal.Type = p_journalItem.Type;
                        }
                        else
                        {
                            if (p_journalItem.EntryID != null)
                            {
                                objjournal.Type = p_journalItem.EntryID;
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        m_objLogFile.LogError("RedemptionWriter", Method, " Exception while setting type :" + ex);
                    }
                    objjournal.UnRead = p_journalItem.UnRead;
                    objjournal.VotingOptions = p_journalItem.VotingOptions;
                    objjournal.VotingResponse = p_journalItem.VotingResponse;

                    // Only non-negative durations are copied. A negative value leaves the store
                    // default.
                    if (p_journalItem.Duration >= 0)
                        objjournal.Duration = p_journalItem.Duration;

                    // Each attachment has its own try with an empty catch, so one bad attachment
                    // is skipped and the rest are still added.
                    if (p_journalItem.Attachments != null && p_journalItem.Attachments.Count > 0)
                    {
                        Redemption.RDOAttachment objAttachmentnew = null;
                        for (int iCount = 0; iCount < p_journalItem.Attachments.Count; iCount++)
                        {
                            try
                            {
                                TORTEZA.SysMessagingItems.Attachment objAttachmentInterop = (TORTEZA.SysMessagingItems.Attachment)p_journalItem.Attachments[iCount];
                                if (objAttachmentInterop != null)
                                {
                                    // Plain attachments and OLE objects are both staged through a
                                    // temporary file, using the same naming rules as notes.
                                    // Embedded items that are not OLE objects go to
                                    // MapToRDOEmbeddedAttachmentObject.
                                    if ((!objAttachmentInterop.IsEmbeded) || objAttachmentInterop.IsOLEObject)
                                    {
                                        string path = m_strTempFolderPath;
                                        string fileName = string.Empty;
                                        if (!string.IsNullOrEmpty(objAttachmentInterop.FileName))
                                            fileName = objAttachmentInterop.FileName;
                                        else if (!string.IsNullOrEmpty(objAttachmentInterop.DisplayName))
                                            fileName = objAttachmentInterop.DisplayName;
                                        else if (!string.IsNullOrEmpty(objAttachmentInterop.Extension))
                                            fileName = "Sys_Recovered" + objAttachmentInterop.Extension;
                                        else
                                            fileName = "Sys_Recovered";

                                        fileName = removeInvalidChar(fileName);

                                        if (!string.IsNullOrEmpty(objAttachmentInterop.FileName))
                                        {
                                            path += Path.DirectorySeparatorChar + fileName;
                                        }
                                        else if (!string.IsNullOrEmpty(objAttachmentInterop.DisplayName))
                                        {
                                            path += Path.DirectorySeparatorChar + fileName;
                                        }
                                        else
                                        {
                                            path += Path.DirectorySeparatorChar + fileName;
                                        }

                                        byte[] attachment = objAttachmentInterop.AsArray;
                                        File.WriteAllBytes(path, attachment);

                                        // Plain attachments are added by value at the loop index.
                                        // OLE objects are added as olOLE at the source's own
                                        // Position.
                                        if (!objAttachmentInterop.IsOLEObject)
                                            objAttachmentnew = ((IRDOAttachments)objjournal.Attachments).Add(path, (object)rdoAttachmentType.olByValue, (object)iCount, (object)objAttachmentInterop.FileName);
                                        else if (objAttachmentInterop.IsOLEObject)
                                            objAttachmentnew = ((IRDOAttachments)objjournal.Attachments).Add(path, (object)rdoAttachmentType.olOLE, (object)objAttachmentInterop.Position, (object)objAttachmentInterop.FileName);
                                        // The temporary file is deleted after the add, whichever
                                        // attachment type was used.
                                        if (File.Exists(path))
                                            File.Delete(path);

                                    }
                                    else if (objAttachmentInterop.IsEmbeded)
                                    {
                                        object lAttach = objjournal;
                                        MapToRDOEmbeddedAttachmentObject("torteza.sysmessagingitems.journalitem", ref lAttach, ref objAttachmentnew, objAttachmentInterop);
                                        lAttach = null;
                                    }
                                }
                                objAttachmentInterop = null;
                            }
                            catch { }
                            finally
                            {
                                // The RDO attachment returned by either branch is released after
                                // each iteration, so the same variable can be reused for the next
                                // attachment.
                                if (objAttachmentnew != null)
                                {
                                    Marshal.ReleaseComObject(objAttachmentnew);
                                    objAttachmentnew = null;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.LogError("RedemptionWriter", Method, " Exception while setting property :" + ex);
                }
                // Same retry rules as the note save: success breaks out, disk-full retries while
                // DiskFullContinue holds, and other errors are logged and end the loop.
                while (DiskFullContinue)
                {
                    try
                    {
                        objjournal.Save();
                        blnRetValue = true;
                        break;
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message.Contains("0x8004060C"))
                        {                        
                            try
                            {
                                m_PSTMaxFileSize = splitSizeBasedOnOutlook();
                                 m_MaxSizeExided = true;
                            }
                            catch (Exception exc)
                            {
                                
                            }
                        }
                        if (ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                        {
                            RaiseOnExportDriveFull();
                        }
                        else
                        {
                            m_objLogFile.LogError("RedemptionWriter", Method, ex);
                            blnRetValue = false;
                            break;
                        }
                        blnRetValue = false;
                    }
                }

                // After the first save, if the source has RTF and BodyFormat is not 3, the RTF is
                // converted to plain text through a RichTextBox and the item is saved again. The
                // result then reflects this second save.
                if (!String.IsNullOrEmpty(p_journalItem.RTFBody) && objjournal.BodyFormat != 3)
                {
                    // RichTextBox parses the RTF, and its Text property gives the plain text. The
                    // using block disposes the control right after the conversion.
                    using (RichTextBox objText = new RichTextBox())
                    {
                        objText.Rtf = p_journalItem.RTFBody;
                        objjournal.Body = objText.Text;
                    }
                    // This second save loop handles only disk-full retries. Any other error is
                    // logged and leaves the method returning false.
                    while (DiskFullContinue)
                    {
                        try
                        {
                            objjournal.Save();
                            blnRetValue = true;
                            break;
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                            {
                                RaiseOnExportDriveFull();
                            }
                            else
                            {
                                m_objLogFile.LogError("RedemptionWriter", Method, ex);
                                blnRetValue = false;
                                break;
                            }
                            blnRetValue = false;
                        }
                    }
                }
            }
            catch (Exception emailException)
            {
                m_objLogFile.LogError("RedemptionWriter", Method, emailException);
                if (emailException.Message.Contains(" MAPI_E_NOT_ENOUGH_DISK"))
                {
                    RaiseOnExportDriveFull();
                }
                blnRetValue = false;
            }
            finally
            {
                // The folder and the journal item are released on every path, so neither COM
                // object may escape this method.
                if (objJournalFolder != null)
                {
                    Marshal.ReleaseComObject(objJournalFolder);
                    objJournalFolder = null;
                }

                if (objjournal != null)
                {
                    Marshal.ReleaseComObject(objjournal);
                    objjournal = null;
                }
                arrAtt2 = null;
                p_journalItem = null;
            }
            return blnRetValue;
        }
        /// <summary>
        /// Turns p_Folder.m_folderPath into a chain of RDO folders below m_RDOFolderDest, creating
        /// each level or reusing one that already exists. Returns the deepest folder resolved.
        /// Returns null if the path is empty or nothing could be created or found; the error is
        /// logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RDOFolder CreateRDOFolder(TORTEZA.SysMessagingItems.Folder p_Folder)
        {
            string Method = "CreateRDOFolder";

            Redemption.RDOFolder objFolder = null;
            Redemption.RDOFolder objFolder1 = null;
            string[] arrStrFolder = null;
            string strFolderName = null;
            string strCompareFolderName = null;
            Redemption.RDOFolders objSubFolders1 = null;
            try
            {

                // Splitting on backslash with RemoveEmptyEntries turns "\Top\\Sub\" into ["Top",
                // "Sub"]. Doubled and trailing separators therefore add no levels.
                if (!string.IsNullOrEmpty(p_Folder.m_folderPath))
                {
                    string[] separators = { @"\" };
                    arrStrFolder = p_Folder.m_folderPath.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    objFolder1 = m_RDOFolderDest;
                }

                // objFolder1 is the current parent and objFolder is the folder just resolved.
                // After each level the new folder becomes the parent of the next one.
                for (int i = 0; i < arrStrFolder.Length; i++)
                {
                    try
                    {
                        try
                        {
                            if (string.IsNullOrEmpty(arrStrFolder[i]) || arrStrFolder[i].Length == 0)
                                continue;

                            strCompareFolderName = null;
                            strFolderName = arrStrFolder[i];
                            // Encoded separators are decoded, with %25 last. For example, "A%2FB"
                            // becomes "A/B", and "%252F" becomes the literal "%2F" and not "/".
                            strFolderName = strFolderName.Replace("%2F", "/").Replace("%5C", "\\").Replace("%25", "%");
                            objSubFolders1 = objFolder1.Folders;
                            // Records the folder being processed in the shared m_Foldertype field
                            // on every level.
                            m_Foldertype = p_Folder;
                            // Intermediate levels are added with no default type. Only the last
                            // segment gets the folder kind that matches m_FolderType. Unknown and
                            // Search fall back to the Inbox kind, and CardFile uses the Contacts
                            // kind.
                            switch (p_Folder.m_FolderType)
                            {
                                case FolderType.Calender:
                                    if (i == (arrStrFolder.Length - 1))
                                        objFolder = objSubFolders1.Add(strFolderName, rdoDefaultFolders.olFolderCalendar);
                                    else
                                        objFolder = objSubFolders1.Add(strFolderName, null);
                                    break;
                                case FolderType.CardFile:
                                    if (i == (arrStrFolder.Length - 1))
                                        objFolder = objSubFolders1.Add(strFolderName, rdoDefaultFolders.olFolderContacts);
                                    else
                                        objFolder = objSubFolders1.Add(strFolderName, null);
                                    break;
                                case FolderType.Contact:
                                    if (i == (arrStrFolder.Length - 1))
                                        objFolder = objSubFolders1.Add(strFolderName, rdoDefaultFolders.olFolderContacts);
                                    else
                                        objFolder = objSubFolders1.Add(strFolderName, null);
                                    break;
                                case FolderType.Journal:
                                    if (i == (arrStrFolder.Length - 1))
                                        objFolder = objSubFolders1.Add(strFolderName, rdoDefaultFolders.olFolderJournal);
                                    else
                                        objFolder = objSubFolders1.Add(strFolderName, null);
                                    break;
                                case FolderType.Inbox:
                                    if (i == (arrStrFolder.Length - 1))
                                        objFolder = objSubFolders1.Add(strFolderName, rdoDefaultFolders.olFolderInbox);
                                    else
                                        objFolder = objSubFolders1.Add(strFolderName, null);
                                    break;
                                case FolderType.Notes:
                                    if (i == (arrStrFolder.Length - 1))
                                        objFolder = objSubFolders1.Add(strFolderName, rdoDefaultFolders.olFolderNotes);
                                    else
                                        objFolder = objSubFolders1.Add(strFolderName, null);
                                    break;
                                case FolderType.Tasks:
                                    if (i == (arrStrFolder.Length - 1))
                                        objFolder = objSubFolders1.Add(strFolderName, rdoDefaultFolders.olFolderTasks);
                                    else
                                        objFolder = objSubFolders1.Add(strFolderName, null);
                                    break;
                                case FolderType.Unknown:
                                    if (i == (arrStrFolder.Length - 1))
                                        objFolder = objSubFolders1.Add(strFolderName, rdoDefaultFolders.olFolderInbox);
                                    else
                                        objFolder = objSubFolders1.Add(strFolderName, null);
                                    break;
                                case FolderType.Search:
                                    if (i == (arrStrFolder.Length - 1))
                                        objFolder = objSubFolders1.Add(strFolderName, rdoDefaultFolders.olFolderInbox);
                                    else
                                        objFolder = objSubFolders1.Add(strFolderName, null);
                                    break;
                            }
                        }
                        catch (Exception ex1)
                        {
                            // A failed Add, for example because the name already exists, is
                            // handled by searching the parent's subfolders for a case-insensitive
                            // match on the decoded name. A match is used as both the resolved
                            // folder and the next parent.
                            strCompareFolderName = arrStrFolder[i].Replace("%2F", "/").Replace("%5C", "\\").Replace("%25", "%");
                            foreach (Redemption.RDOFolder objSubFolder1 in objFolder1.Folders)
                            {
                                try
                                {
                                    if (objSubFolder1.Name.ToLower() == strCompareFolderName.ToLower())
                                    {
                                        objFolder1 = objSubFolder1;
                                        objFolder = objFolder1;
                                        break;
                                    }
                                }
                                catch (Exception)
                                {
                                    m_objLogFile.LogError("RedemptionWriter", Method, " Iterating folder array :" + ex1);
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Each level's Folders collection is released right after use, whether Add
                        // succeeded or the fallback search ran.
                        if (objSubFolders1 != null)
                        {
                            Marshal.ReleaseComObject(objSubFolders1);
                            objSubFolders1 = null;
                        }
                    }
                    // A null compare name means Add succeeded, so the new folder becomes the
                    // parent. When the fallback ran, the parent was already moved inside the
                    // search loop.
                    if (strCompareFolderName == null)
                        objFolder1 = objFolder;
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", Method, " Exception :" + ex);
            }
            finally
            {
                strFolderName = null;
                strCompareFolderName = null;
                arrStrFolder = null;
                // The last parent is released only when it is a different object from the one
                // returned. This keeps the returned folder usable by the caller.
                if (objFolder1 != null && !ReferenceEquals(objFolder1, objFolder))
                {
                    Marshal.ReleaseComObject(objFolder1);
                    objFolder1 = null;
                }
            }
            return objFolder;
        }
        /// <summary>
        /// Compares an RDO folder's name with FolderToCheck, ignoring case. If the raw names
        /// differ, the RDO name is %-decoded and compared again. For example, "A%2FB" matches "a/b"
        /// on the second check. Any exception, such as a null name, is logged and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckIfFolderMatches(RDOFolder OutlookFolderName, string FolderToCheck)
        {
            string OutlookFolderToCheck = null;
            bool Check = false;
            try
            {
                OutlookFolderToCheck = OutlookFolderName.Name;
                if (OutlookFolderToCheck.ToLower() == FolderToCheck.ToLower())
                {
                    Check = true;
                }
                else
                {
                    OutlookFolderToCheck = OutlookFolderToCheck.Replace("%2F", "/").Replace("%5C", "\\").Replace("%25", "%");
                    if (OutlookFolderToCheck.ToLower() == FolderToCheck.ToLower())
                    {
                        Check = true;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", "CheckIfFolderMatches", ex);
            }
            return Check;
        }
        #endregion
    }
}

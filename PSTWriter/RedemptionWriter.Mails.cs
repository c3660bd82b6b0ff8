/*
 * Saves a Mail item into a PST folder through Redemption RDO objects, either by importing a
 * temporary EML file or by copying the item's fields, with an optional duplicate check based on an
 * MD5 fingerprint kept in the "SysUserProp" user property. saveSysEmailToPST drives the flow: it
 * gets the destination folder, builds the message, fills gaps from the Mail object, stamps the
 * fingerprint and then retries Save while DiskFullContinue holds. GetNoteMD5Hash, createMD5Hash
 * and createDateTime produce the fingerprint and the ReceivedTime filter text, and both must
 * format values the same way for duplicates to match. createMailItem is a plainer field-by-field
 * copy. splitNewPST replaces m_RDOSessionForDest with a session on a new PST store, and later
 * saves use that session's address book.
 */
using Logger;
using Microsoft.Win32;
using Redemption;
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using TORTEZA.Writer;
using TORTEZA.SysMessagingItems;
using TORTEZA.SysWriterCommon;
using static TORTEZA.SysMessagingItems.ConversionTypes;

namespace PSTWriter
{
    public partial class RedemptionWriter : PSTWriter
    {
        /// <summary>
        /// Returns true only when objSendMail.Save succeeds. It returns false for a duplicate, for
        /// a save error that ends the retry loop, or after an exception that is caught and logged;
        /// none is rethrown. The finally block releases the RDO objects held in locals on every
        /// exit path.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool saveSysEmailToPST(Mail p_sysEmail, string p_tmpEmlPath, string p_folderName, string p_pstFileName, 
                                       out string p_NewPstFileName, bool p_avoidDuplicates = false)
        {
            string s_MethodName = "saveSysEmailToPST";
            bool duplicateEmail = false;
            bool saveMail = false;
            bool result = false;
            bool importEmlFileDone = false;
            RDOMail obj_Mail = null;
            RDOItems obj_Items = null;
            RDOMail objSendMail = null;
            RDOMail objSendMail1 = null;
            RDOItems objSendItems = null;
            RDOAddressBook objRDOAddressBook = null;
            RDOAddressEntry objRDOAddressEntry = null;
            RDOUserProperties userProps = null;

            // The out parameter is set before any work so it holds a value on every return path;
            // this method does not change it afterwards.
            p_NewPstFileName = p_pstFileName;

            try
            {
                try
                {
                    #region Save Email to PST 
                    string l_msgFilePath = p_tmpEmlPath;

                    RDOFolder l_objDestFolder;
                    // The new message is added to the folder's items before the duplicate check,
                    // so it exists even when the method then returns false as a duplicate.
                    l_objDestFolder = CreateFolderIfNotPresent(p_folderName);
                    objSendItems = l_objDestFolder.Items;
                    objSendMail = objSendItems.Add(rdoItemType.olMailItem);

                    try
                    {
                        //Avoid Duplicates
                        if (p_avoidDuplicates)
                        {
                            // The duplicate check uses a second item filled by importing the EML,
                            // so the fingerprint is computed from the imported content rather than
                            // from the Mail object's fields.
                            obj_Mail = l_objDestFolder.Items.Add(rdoItemType.olMailItem);
                            if (obj_Mail != null)
                            {
                                obj_Mail.Import(l_msgFilePath, PSTFormatsType.olRFC822_Redemption);
                            }

                            string hashkey = GetNoteMD5Hash(obj_Mail);
                            // Arguments are passed as day, month, second, minute, hour, year,
                            // matching the parameter order of createDateTime.
                            string strDate = createDateTime(obj_Mail.ReceivedTime.Day, obj_Mail.ReceivedTime.Month, obj_Mail.ReceivedTime.Second, obj_Mail.ReceivedTime.Minute, obj_Mail.ReceivedTime.Hour,
                                        obj_Mail.ReceivedTime.Year);
                            string restricion = "ReceivedTime";
                            // The filter keeps only items whose ReceivedTime equals that text, so
                            // only items received in the same second are compared by fingerprint.
                            obj_Items = l_objDestFolder.Items.Restrict(restricion + " = '" + strDate + "'");

                            // RDO collections are 1-based, so the index runs from 1 to Count.
                            // Items without SysUserProp are skipped, and the first matching
                            // fingerprint ends the loop.
                            for (int dupit = 1; dupit <= obj_Items.Count; dupit++)
                            {
                                objSendMail1 = obj_Items[dupit];
                                RDOUserProperty nUserProperty = objSendMail1.UserProperties.Find("SysUserProp");
                                if (nUserProperty == null)
                                    continue;

                                if (nUserProperty.Value.ToString() == (hashkey))
                                {
                                    Marshal.ReleaseComObject(nUserProperty);
                                    duplicateEmail = true;
                                    break;
                                }
                                else
                                {
                                    if (nUserProperty != null)
                                    {
                                        Marshal.ReleaseComObject(nUserProperty);
                                        userProps = null;
                                    }
                                    continue;
                                }
                            }
                            Marshal.ReleaseComObject(obj_Items);
                        }

                        // A duplicate returns false before anything is filled or saved; the
                        // finally block still releases obj_Mail, obj_Items and objSendMail.
                        if (duplicateEmail)
                        {
                            duplicateEmail = false;
                            return false;
                        }


                        string userPropName = "";
                        
                        if (objSendMail != null)
                        {
                            // The field-copy route runs when the Mail has an OLE object, when the
                            // EML path is empty or missing on disk, or when Size is 52428800 or
                            // more. Example: no OLE object, an existing file and Size 1000 make
                            // the inner test true and its negation false, and 1000 is below the
                            // limit, so the import branch runs.
                            if (!(IsOLEObjectPresent(p_sysEmail) == false &&
                                (!string.IsNullOrEmpty(l_msgFilePath) && File.Exists(l_msgFilePath))) || p_sysEmail.Size >= 52428800)
                            {

                                // saveMail is true only for a destination folder named Drafts in
                                // any letter case; it is passed on to EmailItemToRDOMail.
                                if (!string.IsNullOrEmpty(l_objDestFolder.Name) && l_objDestFolder.Name.Equals("Drafts", StringComparison.OrdinalIgnoreCase))
                                    saveMail = true;
                                else
                                    saveMail = false;

                                EmailItemToRDOMail(p_sysEmail, ref objSendMail, saveMail);
                            }
                            else if (!string.IsNullOrEmpty(l_msgFilePath) && File.Exists(l_msgFilePath))
                            {
                                try
                                {
                                    try
                                    {
                                        // importEmlFileDone becomes true only when this first
                                        // import succeeds; the embedded-attachment pass further
                                        // down runs only while it stays false.
                                        objSendMail.Import(l_msgFilePath, PSTFormatsType.olRFC822_Redemption);
                                        importEmlFileDone = true;
                                    }
                                    catch (Exception Exc1)
                                    {
                                        m_objLogFile.LogError("RedemptionWriter", s_MethodName, Exc1);
                                        // If the olRFC822 import also throws, control goes to the
                                        // catch below, which rebuilds the message from the Mail
                                        // fields.
                                        objSendMail.Import(l_msgFilePath, PSTFormatsType.olRFC822);
                                    }
                                    // An import that leaves size zero and no sender name, sender
                                    // address or body is treated as empty, and the file is
                                    // imported again with olRFC822_Outlook.
                                    if (objSendMail.Size == 0 && string.IsNullOrEmpty(objSendMail.SenderEmailAddress) && string.IsNullOrEmpty(objSendMail.SenderName) && string.IsNullOrEmpty(objSendMail.Body))
                                    {
                                        objSendMail.Import(l_msgFilePath, PSTFormatsType.olRFC822_Outlook);
                                    }
                                    // DateTime.MinValue and DateTime.MaxValue mean "no date" here
                                    // and are never copied.
                                    if (p_sysEmail.ReceivedDateTime != DateTime.MinValue && p_sysEmail.ReceivedDateTime != DateTime.MaxValue)
                                        objSendMail.ReceivedTime = p_sysEmail.ReceivedDateTime;

                                    // To, CC, Subject and BCC from the Mail only fill fields the
                                    // import left empty, so values read from the EML take
                                    // precedence.
                                    if (string.IsNullOrEmpty(objSendMail.To) && !string.IsNullOrEmpty(p_sysEmail.To))
                                    {
                                        objSendMail.To = p_sysEmail.To;
                                    }
                                    if (string.IsNullOrEmpty(objSendMail.CC) && !string.IsNullOrEmpty(p_sysEmail.CC))
                                    {
                                        objSendMail.CC = p_sysEmail.CC;
                                    }
                                    if (string.IsNullOrEmpty(objSendMail.Subject) && !string.IsNullOrEmpty(p_sysEmail.Subject))
                                    {
                                        objSendMail.Subject = p_sysEmail.Subject;
                                    }
                                    if (string.IsNullOrEmpty(objSendMail.BCC) && !string.IsNullOrEmpty(p_sysEmail.BCC))
                                    {
                                        objSendMail.BCC = p_sysEmail.BCC;
                                    }

                                    // The due date is copied together with the flag request, and
                                    // only when the request text is non-empty.
                                    if (!string.IsNullOrEmpty(p_sysEmail.FlagRequest))
                                    {
                                        objSendMail.FlagRequest = p_sysEmail.FlagRequest;
                                        objSendMail.FlagDueBy = p_sysEmail.FlagDueBy;
                                    }

                                    // Both branches switch the reminder on with the Mail's
                                    // ReminderTime; the second runs when the imported message
                                    // already had a reminder and the Mail does not.
                                    if (p_sysEmail.ReminderSet)
                                    {
                                        objSendMail.ReminderSet = true;
                                        objSendMail.ReminderTime = p_sysEmail.ReminderTime;
                                    }
                                    else if (objSendMail.ReminderSet && !p_sysEmail.ReminderSet)
                                    {
                                        objSendMail.ReminderSet = true;
                                        objSendMail.ReminderTime = p_sysEmail.ReminderTime;
                                    }
                                    // Only importance values 0 to 2 are copied; any other value
                                    // keeps the importance from the import.
                                    if (p_sysEmail.Importance >= 0 && p_sysEmail.Importance <= 2)
                                        objSendMail.Importance = (int)p_sysEmail.Importance;

                                    // Categories, RTF body and HTML body each sit in their own try
                                    // with an empty catch, so a failure on one property does not
                                    // stop the others. A non-empty body from the Mail overwrites
                                    // the imported body.
                                    try
                                    {
                                        if (!string.IsNullOrEmpty(p_sysEmail.Categories))
                                            objSendMail.Categories = p_sysEmail.Categories;
                                    }
                                    catch
                                    {

                                    }

                                    try
                                    {
                                        if (!string.IsNullOrEmpty(p_sysEmail.RTFBody))
                                            objSendMail.RTFBody = p_sysEmail.RTFBody;
                                    }
                                    catch
                                    {
                                    }

                                    try
                                    {
                                        if (!string.IsNullOrEmpty(p_sysEmail.HTMLBody))
                                            objSendMail.HTMLBody = p_sysEmail.HTMLBody;
                                    }
                                    catch
                                    {
                                    }

                                    // SentOn and ReceivedTime are written again after the body
                                    // assignments, so ReceivedTime is set twice in this branch.
                                    if (p_sysEmail.SentOn != DateTime.MinValue && p_sysEmail.SentOn != DateTime.MaxValue)
                                        objSendMail.SentOn = p_sysEmail.SentOn;

                                    if (p_sysEmail.ReceivedDateTime != DateTime.MinValue && p_sysEmail.ReceivedDateTime != DateTime.MaxValue)
                                        objSendMail.ReceivedTime = p_sysEmail.ReceivedDateTime;

                                    // Outside Drafts the message is marked as sent; in Drafts it
                                    // is not, and SentOn takes the Mail's creation time.
                                    if (!l_objDestFolder.Name.Equals("drafts", StringComparison.OrdinalIgnoreCase))
                                        objSendMail.Sent = true;
                                    else
                                        objSendMail.SentOn = p_sysEmail.CreationTime;

                                    // Embedded items are re-attached only when the first import
                                    // failed, since a successful Redemption import already brought
                                    // them in from the EML.
                                    if (IsEmbeddedItemsPresent(p_sysEmail) && importEmlFileDone == false)
                                    {
                                        for (short count = 0; count < p_sysEmail.Attachments.Count; count++)
                                        {
                                            try
                                            {
                                                Attachment eAttachment = (Attachment)p_sysEmail.Attachments[count];
                                                if (eAttachment != null)
                                                {
                                                    if (eAttachment.IsEmbeded && eAttachment.EmbeddedMessage != null)
                                                    {
                                                        GenericMessageItem msgItem = (GenericMessageItem)eAttachment.EmbeddedMessage;
                                                        RDOAttachment attachment = null;
                                                        // The mail is passed boxed as an object by ref, so
                                                        // MapToRDOEmbeddedAttachmentObject receives the
                                                        // message to attach to.
                                                        object objRDOAttachment = objSendMail;

                                                        // The runtime type name is compared in lower case;
                                                        // every listed case passes the same mail type
                                                        // string, and any type not listed is skipped without
                                                        // an attachment.
                                                        switch (msgItem.GetType().ToString().ToLower())
                                                        {
                                                            case "torteza.sysmessagingitems.contactitem":
                                                                MapToRDOEmbeddedAttachmentObject("torteza.sysmessagingitems.mail", ref objRDOAttachment, ref attachment, eAttachment);
                                                                break;
                                                            case "torteza.sysmessagingitems.appointmentitem":
                                                                MapToRDOEmbeddedAttachmentObject("torteza.sysmessagingitems.mail", ref objRDOAttachment, ref attachment, eAttachment);
                                                                break;
                                                            case "torteza.sysmessagingitems.noteitem":
                                                                MapToRDOEmbeddedAttachmentObject("torteza.sysmessagingitems.mail", ref objRDOAttachment, ref attachment, eAttachment);
                                                                break;
                                                            case "torteza.sysmessagingitems.journalitem":
                                                                MapToRDOEmbeddedAttachmentObject("torteza.sysmessagingitems.mail", ref objRDOAttachment, ref attachment, eAttachment);
                                                                break;
                                                            case "torteza.sysmessagingitems.taskitem":
                                                                MapToRDOEmbeddedAttachmentObject("torteza.sysmessagingitems.mail", ref objRDOAttachment, ref attachment, eAttachment);
                                                                break;
                                                            case "torteza.sysmessagingitems.mail":
                                                                MapToRDOEmbeddedAttachmentObject("torteza.sysmessagingitems.mail", ref objRDOAttachment, ref attachment, eAttachment);
                                                                break;
                                                        }
                                                    }
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                // A failure on one attachment is logged and the loop
                                                // moves on to the next one.
                                                m_objLogFile.LogInformation("In loop");
                                                m_objLogFile.LogError("RedemptionWriter", s_MethodName, e);
                                            }
                                        }
                                    }
                                    // When the Mail has an attachment list and it is empty,
                                    // attachments brought in by the import are removed; a null
                                    // list leaves them as they are.
                                    if (p_sysEmail.Attachments != null)//email without attachment
                                    {
                                        if (p_sysEmail.Attachments.Count <= 0)
                                            objSendMail.Attachments.Clear();
                                    }
                                    //Use the attachment file name as its display name
                                    if (objSendMail.Attachments.Count > 0)
                                    {
                                        // Each attachment's DisplayName is replaced by its
                                        // FileName, walking the 1-based collection; a failure on
                                        // one is logged and the rest continue.
                                        for (int m_iIndex = 1; m_iIndex <= objSendMail.Attachments.Count; m_iIndex++)
                                        {
                                            try
                                            {
                                                string l_DisplayName = objSendMail.Attachments.Item(m_iIndex).FileName.ToString();
                                                objSendMail.Attachments.Item(m_iIndex).DisplayName = l_DisplayName;
                                            }
                                            catch (Exception ex)
                                            {
                                                m_objLogFile.LogError("RedemptionWriter", s_MethodName, ex);
                                            }
                                        }
                                    }

                                    // The read state always comes from the Mail, whatever the
                                    // import set.
                                    objSendMail.UnRead = p_sysEmail.UnRead;

                                }
                                catch (System.Exception ExcMail)
                                {
                                    m_objLogFile.LogDebug(" Exception for mail : " + p_sysEmail.Subject);
                                    m_objLogFile.LogDebug(" Exception for mail : " + l_msgFilePath);
                                    m_objLogFile.LogError("RedemptionWriter", s_MethodName + "::: Creating Mail Inner ->", " Exception :" + ExcMail);
                                    // Any exception in the import branch falls back to building
                                    // the message from the Mail fields; the Drafts test here
                                    // compares the upper-cased name.
                                    saveMail = (l_objDestFolder.Name.ToUpper() == "DRAFTS") ? true : false;
                                    EmailItemToRDOMail(p_sysEmail, ref objSendMail, saveMail);
                                }

                            }
                            else
                            { 
                                m_objLogFile.LogDebug("Export not handled for this case..!!");
                            }

                        }
                        string rec = "";
                        // The sender is set only when both name and address are non-empty. If the
                        // name contains "@", the two are passed swapped: name "a@x" with address
                        // "A" gives CreateOneOffEntryID("A", "SMTP", "a@x", ...). Errors are
                        // swallowed, keeping whatever sender the earlier steps left.
                        if (!string.IsNullOrEmpty(p_sysEmail.SenderName) && !string.IsNullOrEmpty(p_sysEmail.SenderEmailAddress))
                        {
                            try
                            {
                                {
                                    objRDOAddressBook = m_RDOSessionForDest.AddressBook;
                                    if (!p_sysEmail.SenderName.Contains("@"))
                                        rec = objRDOAddressBook.CreateOneOffEntryID(p_sysEmail.SenderName, "SMTP", 
                                                      p_sysEmail.SenderEmailAddress, false, true);
                                    else
                                        rec = objRDOAddressBook.CreateOneOffEntryID(p_sysEmail.SenderEmailAddress, "SMTP",
                                                      p_sysEmail.SenderName, false, true);
                                    objRDOAddressEntry = objRDOAddressBook.GetAddressEntryFromID(rec);
                                    // Sender Address Entry
                                    objSendMail.Sender = objRDOAddressEntry;
                                    // The same address entry is used both as Sender and as
                                    // SentOnBehalfOf.
                                    objSendMail.SentOnBehalfOf = objRDOAddressEntry;
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }
                        // Sensitivity
                        if (p_sysEmail.Sensitivity > 0)
                            objSendMail.Sensitivity = p_sysEmail.Sensitivity;

                        // The fingerprint is taken from the finished message, after every field
                        // edit and before Save; later duplicate checks compare against this stored
                        // value, so moving an edit after this line changes what they match.
                        userPropName = GetNoteMD5Hash(objSendMail);

                        userProps = objSendMail.UserProperties;
                        // Adds a text user property named SysUserProp holding the fingerprint; the
                        // duplicate check looks items up by this name.
                        userProps.Add("SysUserProp", rdoUserPropertyType.olText, null, null).Value = userPropName;

                        // Each pass tries Save; success sets true and leaves. If DiskFullContinue
                        // is false from the start, no save is attempted and the result stays
                        // false.
                        while (DiskFullContinue)
                        {
                            try
                            {
                                objSendMail.Save();
                                result = true;
                                break;
                            }
                            catch (Exception excSave)
                            {
                                // A message containing that code recomputes m_PSTMaxFileSize
                                // through splitSizeBasedOnOutlook and sets m_MaxSizeExided,
                                // ignoring errors there; the message is then tested further below.
                                if (excSave.Message.Contains("0x8004060C"))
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

                                // Disk full raises the drive-full event and loops to try again.
                                // Out of memory with an existing EML re-imports with the Outlook
                                // parser and saves, then the loop saves again. Any other message,
                                // including the size code alone, is logged and stops the loop with
                                // false.
                                if (excSave.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                                {
                                    RaiseOnExportDriveFull();
                                }
                                else if (excSave.Message.Contains("MAPI_E_NOT_ENOUGH_MEMORY") && !string.IsNullOrEmpty(l_msgFilePath) && File.Exists(l_msgFilePath))
                                {
                                    objSendMail.Import(l_msgFilePath, PSTFormatsType.olRFC822_Outlook);
                                    objSendMail.Save();
                                }
                                else
                                {
                                    m_objLogFile.LogError("RedemptionWriter", s_MethodName, excSave);
                                    result = false;
                                    break;
                                }

                                result = false;
                                continue;
                            }
                        }

                    }
                    catch (Exception ExcSaveMail)
                    {
                        // This check looks for the text with a leading space, unlike the check in
                        // the save loop.
                        if (ExcSaveMail.Message.Contains(" MAPI_E_NOT_ENOUGH_DISK"))
                        {
                            RaiseOnExportDriveFull();
                        }
                        result = false;
                        m_objLogFile.LogError("RedemptionWriter", s_MethodName + "::: Creating Mail Inner ->", " Exception :" + ExcSaveMail);
                    }
                    #endregion

                }
                catch (System.Exception Exc)
                {
                    // The folder name is logged with the exception so a failing folder can be
                    // identified.
                    m_objLogFile.LogError("RedemptionWriter", s_MethodName + "::: Creating Mail Outer->", " p_folderName:" + p_folderName + ": Exception :=>" + Exc);
                    m_objLogFile.LogError("RedemptionWriter", s_MethodName + "::: Creating Mail Outer->", " Exception :" + Exc);
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError("RedemptionWriter", s_MethodName + "::: Outer loop ->", " Exception :" + exc);
            }
            finally
            {
                // Releases each RDO object held in a local on every exit path, including the
                // duplicate return and caught exceptions.
                if (obj_Mail != null)
                {
                    Marshal.ReleaseComObject(obj_Mail);
                    obj_Mail = null;
                }

                if (obj_Items != null)
                { 
                    Marshal.ReleaseComObject(obj_Items);
                    obj_Items = null;
                }

                if (objSendMail != null)
                {
                    Marshal.ReleaseComObject(objSendMail);
                    objSendMail = null;
                }

                if (objSendMail1 != null)
                {
                    Marshal.ReleaseComObject(objSendMail1);
                    objSendMail1 = null;
                }

                if (objSendItems != null)
                {
                    Marshal.ReleaseComObject(objSendItems);
                    objSendItems = null;
                }

                if (objRDOAddressBook != null)
                {
                    Marshal.ReleaseComObject(objRDOAddressBook);
                    objRDOAddressBook = null;
                }

                if (objRDOAddressEntry != null)
                {
                    Marshal.ReleaseComObject(objRDOAddressEntry);
                    objRDOAddressEntry = null;
                }

                if (userProps != null)
                {
                    Marshal.ReleaseComObject(userProps);
                    userProps = null;
                }

            }
            return result;
        }


        /// <summary>
        /// Adds an item of the folder's default type, copies fields, adds attachments through
        /// temporary files and saves. Exceptions are logged and not rethrown, so a failure part way
        /// leaves the item unsaved.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void createMailItem(RDOFolder p_objDestFolder, Mail p_objSysEmail) {
            string s_MethodName = "createMailItem";
            try {
                RDOMail objDestMail = p_objDestFolder.Items.Add(p_objDestFolder.DefaultItemType);

                //Map Mail fields to RDOMail fields
                objDestMail.SentOn = p_objSysEmail.SentOn;
                // ReceivedTime is taken from SentOn, not from the Mail's own received time.
                objDestMail.ReceivedTime = objDestMail.SentOn;
                objDestMail.ReceivedByName = p_objSysEmail.ReceivedByName;
                objDestMail.SenderEmailAddress = p_objSysEmail.SenderEmailAddress;
                objDestMail.To = p_objSysEmail.To;
                objDestMail.CC = p_objSysEmail.CC;
                objDestMail.BCC = p_objSysEmail.BCC;
                objDestMail.Subject = p_objSysEmail.Subject;
                objDestMail.DeleteAfterSubmit = Convert.ToBoolean(p_objSysEmail.IsDeleted);

                objDestMail.FlagStatus = p_objSysEmail.FlagStatus;
                objDestMail.Importance = Convert.ToInt16(p_objSysEmail.Importance);
                objDestMail.ReadReceiptRequested = p_objSysEmail.ReadReceiptRequested;
                string[] nameArray = null;
                string senderNameSMTP = null;

                string nameSMTP = p_objSysEmail.SenderName;

                // A name containing a backslash or "<" is split on "<", otherwise on "@", and the
                // last piece is kept: "Ann <a@x>" gives "a@x>", and "a@x" gives "x".
                if (nameSMTP.Contains("\\"))
                {
                    nameArray = nameSMTP.Split(new char[] { '<' });
                }
                else if (nameSMTP.Contains("<"))
                {
                    nameArray = nameSMTP.Split(new char[] { '<' });
                }
                else
                {
                    nameArray = nameSMTP.Split(new char[] { '@' });
                }

                senderNameSMTP = nameArray[nameArray.Length - 1];
                objDestMail.SenderName = p_objSysEmail.SenderName;
                objDestMail.Sent = true;
                // The whole To string is added as one recipient entry.
                objDestMail.Recipients.Add(objDestMail.To);

                objDestMail.SentOnBehalfOfName = p_objSysEmail.SentOnBehalfOfName;

                objDestMail.OriginatorDeliveryReportRequested = p_objSysEmail.OriginatorDeliveryReportRequested;
                objDestMail.Sensitivity = p_objSysEmail.Sensitivity;

               // RICHTEXT gets the plain format with Body, HTML gets the HTML format but is filled
               // from Body, and PLAINTEXT sets Body only; any other format leaves the body empty.
               switch(p_objSysEmail.BodyFormat.ToString())
                {
                    case ("RICHTEXT"):
                        objDestMail.DownloadPictures = true;
                        objDestMail.BodyFormat = (int)rdoBodyFormat.olFormatPlain;
                        objDestMail.Body = p_objSysEmail.Body;
                        break;
                    case ("HTML"):
                        objDestMail.DownloadPictures = true;
                        objDestMail.BodyFormat = (int)rdoBodyFormat.olFormatHTML;
                        objDestMail.Body = p_objSysEmail.Body;
                        break;
                    case ("PLAINTEXT"):
                        objDestMail.Body = p_objSysEmail.Body;
                        break;
                }
               

                if (p_objSysEmail.Attachments.Count > 0)
                {
                    ArrayList attachments = p_objSysEmail.Attachments;

                    foreach (TORTEZA.SysMessagingItems.Attachment attachment in attachments)
                    {
                        try
                        {
                            // The temporary file is named after the cleaned attachment name in
                            // m_strTempFolderPath, and a null AsArray writes a zero-length file.
                            // It is added by value at position 1 and then deleted, before the next
                            // attachment writes its own file.
                            string t = m_strTempFolderPath + Path.DirectorySeparatorChar + removeInvalidChar(attachment.FileName);
                            File.WriteAllBytes(t, attachment.AsArray ?? new byte[0]);
                            int attachPosition = 0;
                            objDestMail.Attachments.Add(t, (int)rdoAttachmentType.olByValue, attachPosition + 1, "");

                            //Delete attachment
                            File.Delete(t);
                        }
                        catch (Exception exAttachment)
                        {
                            m_objLogFile.LogError("RedemptionWriter", s_MethodName + ": Adding Attachments -> ", " Exception :" + exAttachment);
                        }
                    }
                }

                // The item is marked as sent again just before Save.
                objDestMail.Sent = true;
                objDestMail.Save();
            }
            catch (Exception exc1) {
                m_objLogFile.LogError("RedemptionWriter", s_MethodName + " -> ", " Exception :" + exc1);
            }
        }

        /// <summary>
        /// Splits on ";": "a.txt;b.txt" gives two entries, and "a.txt;" gives a trailing empty
        /// entry. A null input throws NullReferenceException, which is logged, and null is
        /// returned.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private string[] getAttachmentPaths(string p_strAttachPaths) {
            string s_MethodName = "getAttachmentPaths";
            string[] attachmentPaths = null;

            try {
                attachmentPaths = p_strAttachPaths.Split(';');
            }
            catch (Exception Exc) {
                m_objLogFile.LogError("RedemptionWriter", s_MethodName, " Exception :" + Exc);
            }
            return attachmentPaths;
        }

        /// <summary>
        /// Closes the current session and logs on to the PST at f_fileName with a new RDOSession,
        /// then keeps its root folder in m_RDOFolderDest. Errors are logged, not rethrown, leaving
        /// the fields as far as they got.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void splitNewPST(string f_fileName)
        {
            string s_MethodName = "splitNewPST";
            string strDispName = string.Empty;


            try
            {
                CloseExistingSession();

                m_RDOSessionForDest = new RDOSession();

                if (m_RDOSessionForDest == null)
                    return;

                // The store's display name is the file name without extension: "Mail_2.pst" gives
                // "Mail_2".
                strDispName = Path.GetFileNameWithoutExtension(f_fileName);

                m_RDOPstStoreDest = m_RDOSessionForDest.LogonPstStore(f_fileName, (int)MapiStoresFlag.lgonAfterCreate, strDispName);
                m_RDOFolderDest = (RDOFolder)m_RDOPstStoreDest.IPMRootFolder;


                // The event arguments carry m_originalPSTFileName and m_pstFileName as they stand;
                // this method does not assign them from f_fileName.
                ExportFileInfo l_objArgs = new ExportFileInfo();
                l_objArgs.OriginalFileName = m_originalPSTFileName;
                l_objArgs.ChangedFileName = m_pstFileName;
                RaiseOnFileNameChanged(l_objArgs);
            }
            catch (Exception Exc)
            {
                m_objLogFile.LogError("RedemptionWriter", s_MethodName, " Exception :" + Exc);
            }
        }

        /// <summary>
        /// Builds a comma-joined string from sender, subject, received time, an empty slot, To
        /// twice, and hashes of the plain and HTML bodies, then returns its MD5 in hex. Returns an
        /// empty string if anything throws.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private string GetNoteMD5Hash(RDOMail p_EmailObj)
        {
            string s_MethodName = "GetNoteMD5Hash";
            string md5VeryNote = string.Empty;
            try
            {
                // Each occurrence of this character in subject and sender is doubled before
                // hashing.
                char sq = Convert.ToChar(39);

                string subj = "";
                string sender = "";
                string time = null;

                if (string.IsNullOrEmpty(p_EmailObj.Subject))
                {
                    subj = "";
                }
                else
                {
                    subj = p_EmailObj.Subject;
                    subj = subj.Trim();
                    subj = subj.Replace(sq.ToString(), (sq.ToString() + sq.ToString()));
                }

                if (string.IsNullOrEmpty(p_EmailObj.SenderEmailAddress))
                {
                    sender = "";
                }
                else
                {
                    sender = p_EmailObj.SenderEmailAddress;
                    sender = sender.Replace(sq.ToString(), (sq.ToString() + sq.ToString()));
                }

                // DateTime.ToString never returns an empty string, so the time always comes from
                // createDateTime.
                if (p_EmailObj.ReceivedTime.ToString() != "")
                {
                    time = createDateTime(p_EmailObj.ReceivedTime.Day, p_EmailObj.ReceivedTime.Month, p_EmailObj.ReceivedTime.Second, p_EmailObj.ReceivedTime.Minute, p_EmailObj.ReceivedTime.Hour,
                        p_EmailObj.ReceivedTime.Year);
                }
                else
                {
                    time = "";
                }

                string attachSize = "";

                string tohash = "";
                // With sender "a@x", subject " Hi ", time T and To "Bob", the string grows to
                // "a@x,Hi,T," and, after the two To steps below, to "a@x,Hi,T,,Bob,,Bob,".
                tohash = sender.Trim() + "," + subj.Trim() + "," + time.Trim() + "," + attachSize.Trim();

                string RecipientNames = "";
                RecipientNames += p_EmailObj.To;
                RecipientNames += ",";

                if (RecipientNames != null)
                    tohash += "," + RecipientNames.Trim();

                string ReplyRecipientNames = "";
                ReplyRecipientNames += p_EmailObj.To;
                ReplyRecipientNames += ",";
                if (ReplyRecipientNames != null)
                    tohash += "," + ReplyRecipientNames.Trim();

                string body;
                // Each body that is present adds ",<32 hex digits>", hashed after removing space
                // characters only, so tabs and line breaks still count.
                if (p_EmailObj.Body != null)
                {
                    body = p_EmailObj.Body.Trim();
                    tohash += "," + createMD5Hash(body.Replace(" ", string.Empty));
                }

                if (p_EmailObj.HTMLBody != null)
                {
                    string HTMLBody = p_EmailObj.HTMLBody;
                    if (HTMLBody != null)
                    {
                        body = HTMLBody.Trim();
                        tohash += "," + createMD5Hash(body.Replace(" ", string.Empty));
                    }

                }

                // The final value is 32 upper-case hex digits; it is stored in SysUserProp and
                // compared as text.
                md5VeryNote = createMD5Hash(tohash);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", s_MethodName, ex);
            }
            return md5VeryNote;
        }

        /// <summary>
        /// Encoding.ASCII turns characters outside ASCII into "?", so texts that differ only in
        /// such characters at the same positions give the same hash. Each of the 16 hash bytes
        /// becomes two upper-case hex digits, giving 32 characters.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private string createMD5Hash(string input)
        {
            // Use input string to calculate MD5 hash
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // Convert the byte array to hexadecimal string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Formats a time as year-month-day hour:minute:second, padding every part except the year
        /// to two digits. Example: day 5, month 3, second 7, minute 4, hour 9 give "03-05 09:04:07"
        /// after the year. The result feeds both the fingerprint and the ReceivedTime filter.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private string createDateTime(int p_iDay,int p_iMonth, int p_iSec, int p_iMin, int p_iHr, int p_iYear) {
            string s_MethodName = "createDateTime";
            int iDay = 0;
            int iMonth = 0;
            int iHr = 0;
            int iMin = 0;
            int iSec = 0;
            int iSecBefore = 0;
            int iSecAfter = 0;
            String strSecMinus1 = "";
            String strSecPlus1 = "";
            String strSec = "";
            String strMonth = "";
            String strHr = "";
            String strMin = "";
            String strYr = "";
            String strDate = "";
            try {
                iDay = p_iDay;
                iMonth = p_iMonth;
                iSec = p_iSec;
                iMin = p_iMin;
                iHr = p_iHr;

                strYr = p_iYear.ToString();

                if (iHr < 10) {
                    strHr = "0" + iHr.ToString();
                }
                else {
                    strHr = iHr.ToString();
                }

                if (iMin < 10) {
                    strMin = "0" + iMin.ToString();
                }
                else {
                    strMin = iMin.ToString();
                }

                if (iSec > 0) {
                    iSecBefore = iSec - 1;

                    if (iSecBefore < 10) {
                        strSecMinus1 = "0" + iSecBefore.ToString();
                    }
                    else {
                        strSecMinus1 = iSecBefore.ToString();
                    }
                }
                else {
                    iSecBefore = iSec;
                    strSecMinus1 = "0" + iSecBefore.ToString();
                }

                if (iSec < 59) {
                    iSecAfter = iSec + 1;

                    if (iSecAfter < 10) {
                        strSecPlus1 = "0" + iSecAfter.ToString();
                    }
                    else {
                        strSecPlus1 = iSecAfter.ToString();
                    }
                }
                else {
                    iSecBefore = iSec;
                    strSecPlus1 = "0" + iSecAfter.ToString();
                }

                //Check for day value
                if (iDay < 10) {
                    strDate = "0" + iDay.ToString();
                }
                else {
                    strDate = iDay.ToString();

                }
                if (iMonth < 10) {
                    strMonth = "0" + iMonth.ToString();
                }
                else {
                    strMonth = iMonth.ToString();
                }

                // DoEvents processes pending Windows Forms messages here, so UI event handlers can
                // run in the middle of hashing or a duplicate check.
                Application.DoEvents();
                StringBuilder sb = new StringBuilder(100);
                // The {5:00} format pads the seconds, for example 7 becomes "07".
                sb.AppendFormat("{0}-{1}-{2} {3}:{4}:{5:00}", strYr, strMonth, strDate, strHr, strMin, iSec);
                strDate =  sb.ToString();
            }
            catch (Exception ex) {
                m_objLogFile.LogError("RedemptionWriter", s_MethodName, ex);
            }
            return strDate;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override Guid GetWriterID()
        {
            // Returns the identifier held in m_guid.
            return m_guid;
        }

    }
}

/*
 * Turns the message embedded in an attachment into a .msg file and attaches that file to a
 * Redemption parent item, and turns the installed Outlook version into a PST size ceiling.
 * MapToRDOEmbeddedAttachmentObject finds the parent's folder from the caller type string. It
 * creates a scratch item of the embedded message's kind in that folder and fills it with the
 * matching converter, such as EmailItemToRDOMail. It then saves the item to a file under
 * m_strTempFolderPath, adds that file to the parent's Attachments, saves the attachment, and
 * finally deletes the file and releases the COM objects it created. GetOutlookVersion feeds
 * GetMaxPstSize (gigabytes), which feeds splitSizeBasedOnOutlook (bytes). Errors are written to
 * m_objLogFile rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using TORTEZA.SysMessagingItems;
using Message = TORTEZA.SysMessagingItems.Message;
using PostOffice = TORTEZA.SysMessagingItems.PostOffice;
using Recipient = TORTEZA.SysMessagingItems.Recipient;
using Attachment = TORTEZA.SysMessagingItems.Attachment;
using Redemption;
using Logger;
using Microsoft.Win32;
using IWriterCommon;
using System.Runtime.CompilerServices;

namespace PSTWriter
{
    public partial class RedemptionWriter : PSTWriter
    {
        #region Protected functions

        /// <summary>
        /// Builds one embedded-item attachment on p_ParentObject and returns it through
        /// p_rdoAttach. iCallerType must be the lowercased full type name of the parent, such as
        /// "torteza.sysmessagingitems.mail". For any other value no parent variable is set and the
        /// folder stays null, so the Items access throws inside the try and the error is only
        /// logged. On any failure p_rdoAttach keeps whatever value the caller passed in, and the
        /// caller gets no other signal that the attach did not happen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void MapToRDOEmbeddedAttachmentObject(string iCallerType, 
            ref object p_ParentObject, ref RDOAttachment p_rdoAttach, Attachment attach)
        {
            // Set before the try so the finally block can delete the temp file. Stays null only if
            // the method returns early, and that return happens before the try is entered.
            string strTempPathEmbdAttach = null;
            string strFileName = null;
           
            // With no parent there is nothing to attach to. The method leaves before any name
            // work, so no temp file or COM object is created and p_rdoAttach is unchanged.
            if (p_ParentObject == null)
                return;
            // An empty or null attachment name falls back to a fixed base name, so a temp file
            // name can always be built.
            if (!string.IsNullOrEmpty(attach.FileName))
                strFileName = attach.FileName;
            else
                strFileName = "Untitled";
            // The name steps up to the try block run unguarded, so an exception from
            // removeInvalidChar or from the later extension test goes straight to the caller, not
            // to the log.
            strFileName = removeInvalidChar(strFileName);
            // The 150-character limit is measured on the name after removeInvalidChar. Longer
            // names go through convertAttachmentNameTosmaller and get ".msg" appended, so they
            // then carry an extension and take the else branch below.
            if (!string.IsNullOrEmpty(strFileName) && strFileName.Length > 150)
            {
                strFileName = convertAttachmentNameTosmaller(strFileName);
                strFileName = strFileName.Trim() + ".msg";
            }

            // Three ways to get the temp path: no extension gives "Report" -> <temp>/Report.msg.
            // An extension that attach.Extension also matches is replaced, so "Report.pdf" with
            // Extension ".pdf" gives <temp>/Report.msg. Any other extension is kept, so
            // "notes.txt" with an empty Extension gives <temp>/notes.txt.msg.
            if (string.IsNullOrEmpty(Path.GetExtension(strFileName)))
                strTempPathEmbdAttach = m_strTempFolderPath + Path.DirectorySeparatorChar + strFileName + ".msg";

            else
            {
                // The Contains test reads the raw attach.FileName, not the cleaned strFileName. So
                // the result depends on the original name containing the extension text anywhere,
                // not only at its end.
                if (!string.IsNullOrEmpty(attach.Extension) && attach.FileName.Contains(attach.Extension))
                    strTempPathEmbdAttach = m_strTempFolderPath + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(strFileName) + ".msg";

                else
                    strTempPathEmbdAttach = m_strTempFolderPath + Path.DirectorySeparatorChar + strFileName + ".msg";
            }

            // These hold the caller's parent cast to its concrete type. At most one of them is set
            // by the first switch, and that one decides whose Attachments collection receives the
            // file. They point at the caller's object, which is why the finally block does not
            // release them.
            RDOMail objRedMail = null;
            RDOContactItem objRedContact = null;
            RDOAppointmentItem objRedAppoint = null;
            RDONoteItem objRedNote = null;
            RDOTaskItem objRedTask = null;
            RDOJournalItem objRedJrnl = null;
            RDODistListItem objRedDistList = null;
            // Folder that holds the parent. The embedded item is created through this folder's
            // Items collection.
            RDOFolder objRedParentFolder = null;

            // Scratch items created for the embedded message, one per possible kind. Only the one
            // that gets created is non-null, and the finally block releases each that is set.
            RDOMail objRedMail1 = null;
            RDOContactItem objRedContact1 = null;
            RDOAppointmentItem objRedAppoint1 = null;
            RDONoteItem objRedNote1 = null;
            RDOTaskItem objRedTask1 = null;
            RDOJournalItem objRedJrnl1 = null;
            RDODistListItem objRedDistList1 = null;

            // Typed views of attach.EmbeddedMessage, used only to call the matching converter.
            Mail objMail = null;
            ContactItem objCont = null;
            AppointmentItem objAppt = null;
            TaskItem objTask = null;
            JournalItem objJrnl = null;
            NoteItem objNote = null;
            DistListItem objDistLst = null;
            // The COM collections fetched here are released in the finally block once the attach
            // is done.
            RDOItems objRedItems = null;
            RDOAttachments objAttachments = null;
            try
            {
                // The first switch fixes the parent's kind and its folder. The second switch, on
                // the embedded message's kind, builds the item to attach. The two kinds vary
                // separately, so any embedded kind can be placed on any parent kind.
                switch (iCallerType)
                {
                    case "torteza.sysmessagingitems.mail":
                        objRedMail = (RDOMail)p_ParentObject;
                        // The parent's Parent is cast straight to RDOFolder. If it is not a
                        // folder, the cast fails inside the try and the exception is logged.
                        objRedParentFolder = (RDOFolder)objRedMail.Parent;
                        break;
                    case "torteza.sysmessagingitems.contactitem":
                        objRedContact = (RDOContactItem)p_ParentObject;
                        objRedParentFolder = (RDOFolder)objRedContact.Parent;
                        break;
                    case "torteza.sysmessagingitems.appointmentitem":
                        objRedAppoint = (RDOAppointmentItem)p_ParentObject;
                        objRedParentFolder = (RDOFolder)objRedAppoint.Parent;
                        break;
                    case "torteza.sysmessagingitems.noteitem":
                        objRedNote = (RDONoteItem)p_ParentObject;
                        objRedParentFolder = (RDOFolder)objRedNote.Parent;
                        break;
                    case "torteza.sysmessagingitems.taskitem":
                        objRedTask = (RDOTaskItem)p_ParentObject;
                        objRedParentFolder = (RDOFolder)objRedTask.Parent;
                        break;
                    case "torteza.sysmessagingitems.journalitem":
                        objRedJrnl = (RDOJournalItem)p_ParentObject;
                        objRedParentFolder = (RDOFolder)objRedJrnl.Parent;
                        break;
                    case "torteza.sysmessagingitems.distlistitem":
                        objRedDistList = (RDODistListItem)p_ParentObject;
                        objRedParentFolder = (RDOFolder)objRedDistList.Parent;
                        break;


                }
                // The runtime type name is lowercased so it matches the case labels.
                // TORTEZA.SysMessagingItems.Mail becomes "torteza.sysmessagingitems.mail". A null
                // EmbeddedMessage throws here and is logged. A type with any other name matches no
                // case and leads to Save on an unset attachment.
                string strEmdMsigType = attach.EmbeddedMessage.GetType().ToString().ToLower();
                // The scratch item is created in the parent's own folder. It is then written out
                // with SaveAs, and this method never calls Save on it.
                objRedItems = objRedParentFolder.Items;
                switch (strEmdMsigType)
                {
                    case "torteza.sysmessagingitems.mail":
                        // Creates a mail item for an embedded mail.
                        objRedMail1 = objRedItems.Add(rdoItemType.olMailItem);

                        objMail = (Mail)attach.EmbeddedMessage;
                        // Marks the caller's embedded message read before conversion. This changes
                        // the source object as well as the copy.
                        objMail.UnRead = false;
                        EmailItemToRDOMail(objMail, ref objRedMail1, false);
                        // Writes the filled item to the temp path built above. The Add calls below
                        // then attach that file.
                        objRedMail1.SaveAs(strTempPathEmbdAttach, 3);
                        // Only one parent variable can be non-null, so this chain just finds the
                        // parent's kind. Every branch passes the same path, no type argument, and
                        // the attachment's Position.
                        if (objRedMail != null)
                        {
                            objAttachments = objRedMail.Attachments;
                            // The file name given here becomes the attachment's name on the
                            // parent.
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);

                        }
                        else if (objRedContact != null)
                        {
                            objAttachments = objRedContact.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedAppoint != null)
                        {
                            objAttachments = objRedAppoint.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedNote != null)
                        {
                            objAttachments = objRedNote.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedTask != null)
                        {
                            objAttachments = objRedTask.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedJrnl != null)
                        {
                            objAttachments = objRedJrnl.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedDistList != null)
                        {
                            objAttachments = objRedDistList.Attachments;
                            // A distribution-list parent is the one case that gets
                            // attach.DisplayName instead of attach.FileName as the attachment
                            // name.
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.DisplayName);
                        }
                        break;
                    case "torteza.sysmessagingitems.contactitem":
                        // The result of Add is cast to the concrete item type because
                        // ContactItemToRDOCont takes that type by ref.
                        objRedContact1 = (RDOContactItem)objRedItems.Add(rdoItemType.olContactItem);
                        objCont = (ContactItem)attach.EmbeddedMessage;
                        objCont.UnRead = false;
                        // Fills the new contact from the source contact before it is saved to the
                        // temp file.
                        ContactItemToRDOCont(objCont, ref objRedContact1);
                        objRedContact1.SaveAs(strTempPathEmbdAttach,3);
                        if (objRedMail != null)
                        {
                            objAttachments = objRedMail.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedContact != null)
                        {
                            objAttachments = objRedContact.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedAppoint != null)
                        {
                            objAttachments = objRedAppoint.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedNote != null)
                        {
                            objAttachments = objRedNote.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedTask != null)
                        {
                            objAttachments = objRedTask.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedJrnl != null)
                        {
                            objAttachments = objRedJrnl.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedDistList != null)
                        {
                            objAttachments = objRedDistList.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.DisplayName);
                        }
                        break;
                    case "torteza.sysmessagingitems.appointmentitem":
                        // Same pattern for appointments: create, mark the source read, convert,
                        // save to file, attach to the parent's collection.
                        objRedAppoint1 = (RDOAppointmentItem)objRedItems.Add(rdoItemType.olAppointmentItem);
                        objAppt = (AppointmentItem)attach.EmbeddedMessage;
                        objAppt.UnRead = false;
                        AppointmentItemToRDOAppt(objAppt, ref objRedAppoint1);
                        objRedAppoint1.SaveAs(strTempPathEmbdAttach, 3);
                        if (objRedMail != null)
                        {
                            objAttachments = objRedMail.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedContact != null)
                        {
                            objAttachments = objRedContact.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedAppoint != null)
                        {
                            objAttachments = objRedAppoint.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedNote != null)
                        {
                            objAttachments = objRedNote.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedTask != null)
                        {
                            objAttachments = objRedTask.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedJrnl != null)
                        {
                            objAttachments = objRedJrnl.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedDistList != null)
                        {
                            objAttachments = objRedDistList.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.DisplayName);
                        }
                        break;
                    case "torteza.sysmessagingitems.noteitem":
                        // Note items follow the same create, convert, save, attach order. The file
                        // must be written before Add reads its path.
                        objRedNote1 = (RDONoteItem)objRedItems.Add(rdoItemType.olNoteItem);
                        objNote = (NoteItem)attach.EmbeddedMessage;
                        objNote.UnRead = false;
                        NoteItemToRDONote(objNote, ref objRedNote1);
                        objRedNote1.SaveAs(strTempPathEmbdAttach, 3);
                        if (objRedMail != null)
                        {
                            objAttachments = objRedMail.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedContact != null)
                        {
                            objAttachments = objRedContact.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedAppoint != null)
                        {
                            objAttachments = objRedAppoint.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedNote != null)
                        {
                            objAttachments = objRedNote.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedTask != null)
                        {
                            objAttachments = objRedTask.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedJrnl != null)
                        {
                            objAttachments = objRedJrnl.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedDistList != null)
                        {
                            objAttachments = objRedDistList.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.DisplayName);
                        }
                        break;
                    case "torteza.sysmessagingitems.taskitem":
                        // Task items take the same path through TaskItemToRDOTask.
                        objRedTask1 = (RDOTaskItem)objRedItems.Add(rdoItemType.olTaskItem);
                        objTask = (TaskItem)attach.EmbeddedMessage;
                        objTask.UnRead = false;
                        TaskItemToRDOTask(objTask, ref objRedTask1);
                        objRedTask1.SaveAs(strTempPathEmbdAttach, 3);
                        if (objRedMail != null)
                        {
                            objAttachments = objRedMail.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedContact != null)
                        {
                            objAttachments = objRedContact.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedAppoint != null)
                        {
                            objAttachments = objRedAppoint.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedNote != null)
                        {
                            objAttachments = objRedNote.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedTask != null)
                        {
                            objAttachments = objRedTask.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedJrnl != null)
                        {
                            objAttachments = objRedJrnl.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedDistList != null)
                        {
                            objAttachments = objRedDistList.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.DisplayName);
                        }
                        break;
                    case "torteza.sysmessagingitems.journalitem":
                        // Journal items take the same path through JournalItemToRDOJrnl.
                        objRedJrnl1 = (RDOJournalItem)objRedItems.Add(rdoItemType.olJournalItem);
                        objJrnl = (JournalItem)attach.EmbeddedMessage;
                        objJrnl.UnRead = false;
                        JournalItemToRDOJrnl(objJrnl, ref objRedJrnl1);
                        objRedJrnl1.SaveAs(strTempPathEmbdAttach, 3);
                        if (objRedMail != null)
                        {
                            objAttachments = objRedMail.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedContact != null)
                        {
                            objAttachments = objRedContact.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedAppoint != null)
                        {
                            objAttachments = objRedAppoint.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedNote != null)
                        {
                            objAttachments = objRedNote.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedTask != null)
                        {
                            objAttachments = objRedTask.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedJrnl != null)
                        {
                            objAttachments = objRedJrnl.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedDistList != null)
                        {
                            objAttachments = objRedDistList.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.DisplayName);
                        }
                        break;
                    case "torteza.sysmessagingitems.distlistitem":
                        // Distribution lists are created with olDistributionListItem and filled by
                        // DistListItemToRDODistLst.
                        objRedDistList1 = (RDODistListItem)objRedItems.Add(rdoItemType.olDistributionListItem);
                        objDistLst = (DistListItem)attach.EmbeddedMessage;
                        objDistLst.UnRead = false;
                        DistListItemToRDODistLst(objDistLst, ref objRedDistList1);
                        objRedDistList1.SaveAs(strTempPathEmbdAttach, 3);
                        if (objRedMail != null)
                        {
                            objAttachments = objRedMail.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedContact != null)
                        {
                            objAttachments = objRedContact.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedAppoint != null)
                        {
                            objAttachments = objRedAppoint.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedNote != null)
                        {
                            objAttachments = objRedNote.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedTask != null)
                        {
                            objAttachments = objRedTask.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedJrnl != null)
                        {
                            objAttachments = objRedJrnl.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.FileName);
                        }
                        else if (objRedDistList != null)
                        {
                            objAttachments = objRedDistList.Attachments;
                            p_rdoAttach = objAttachments.Add(strTempPathEmbdAttach, null, attach.Position, attach.DisplayName);
                        }
                        break;
                }
               
                // Commits the new attachment. If no embedded-kind case matched, p_rdoAttach is
                // whatever the caller passed. If that is null, this throws and the error is
                // logged.
                p_rdoAttach.Save();
            }
            catch (Exception exc)
            {
                // Exceptions are logged and swallowed, so callers must check p_rdoAttach
                // themselves to learn whether anything was attached.
                m_objLogFile.LogInformation(exc.Message);
                m_objLogFile.LogInformation(exc.StackTrace);
            }
            finally
            {
                // Runs on success and on failure, so no .msg file is left in the temp folder. The
                // delete comes after Save, so the file is kept through the attach.
                if (File.Exists(strTempPathEmbdAttach))
                    File.Delete(strTempPathEmbdAttach);
                // Releases only the scratch item this method created. The caller's parent object
                // is left for the caller to manage.
                if (objRedMail1 != null)
                    Marshal.ReleaseComObject(objRedMail1);
                objRedMail1 = null;
                if (objRedContact1 != null)
                    Marshal.ReleaseComObject(objRedContact1);
                objRedContact1 = null;
                if (objRedAppoint1 != null)
                    Marshal.ReleaseComObject(objRedAppoint1);
                objRedAppoint1 = null;
                if (objRedNote1 != null)
                    Marshal.ReleaseComObject(objRedNote1);
                objRedNote1 = null;
                if (objRedTask1 != null)
                    Marshal.ReleaseComObject(objRedTask1);
                objRedTask1 = null;
                if (objRedJrnl1 != null)
                    Marshal.ReleaseComObject(objRedJrnl1);
                objRedJrnl1 = null;
                if (objRedDistList1 != null)
                    Marshal.ReleaseComObject(objRedDistList1);
                objRedDistList1 = null;
                // Items and the single Attachments collection fetched are released. The folder
                // reference below is only cleared, not released.
                if (objRedItems != null)
                    Marshal.ReleaseComObject(objRedItems);
                objRedItems = null;
                if (objAttachments != null)
                    Marshal.ReleaseComObject(objAttachments);
                objAttachments = null;
                objRedParentFolder = null;
            }
        }
        #endregion Protected functions

        #region Private functions
        /// <summary>
        /// Reports whether any attachment of the mail has IsOLEObject set. It stops at the first
        /// match. A null mail, null attachments or an empty list gives false. An exception on one
        /// attachment is logged and the loop moves on to the next index. An exception outside the
        /// loop is logged and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsOLEObjectPresent(Mail p_objMail)
        {
            bool res = false;
            string strFn = "IsOLEObjectPresent";
            try
            {
                if (p_objMail != null && p_objMail.Attachments != null && p_objMail.Attachments.Count > 0)
                {
                    // The count is read once, so the loop bounds stay fixed even if the collection
                    // is re-read for each index.
                    int count = p_objMail.Attachments.Count;
                    for (short i = 0; i < count; ++i)
                    {
                        try
                        {
                            // Items are read by zero-based index and cast to Attachment. A failed
                            // cast lands in the inner catch and skips only that index.
                            Attachment att = (Attachment)p_objMail.Attachments[i];

                            if (att != null && att.IsOLEObject)
                            {
                                res = true;
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.LogInformation("In loop");
                            m_objLogFile.LogError("RedemptionWriter", strFn, ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", strFn, ex);
            }
            return res;
        }

        /// <summary>
        /// Reads the current Outlook version from the registry and maps it to a year. Any failure,
        /// a missing key or an unknown number gives 1000, which GetMaxPstSize treats as its default
        /// case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int GetOutlookVersion()
        {
            RegistryKey rKey = null;
            try
            {
                // HKEY_CLASSES_ROOT\Outlook.Application\CurVer is opened read-only. If it is
                // absent, rKey is null and the method returns 1000.
                rKey = Registry.ClassesRoot.OpenSubKey("Outlook.Application\\CurVer", false);
                if (rKey != null)
                {
                    // Reads the key's default value. If that value is missing,
                    // "Outlook.Application.9" is used, which maps to 2000.
                    string strVersion = rKey.GetValue("", "Outlook.Application.9").ToString();
                    rKey.Close();
                    // Only the text after the last dot counts. "Outlook.Application.16" leaves
                    // "16", which returns 2016. A value with no dot skips the mapping and returns
                    // 1000.
                    int i = strVersion.LastIndexOf(".");
                    if (i >= 0)
                    {
                        strVersion = strVersion.Remove(0, i + 1);
                        // An exact string match is used, so a suffix such as "13" or "17" matches
                        // nothing and falls through to 1000.
                        if (strVersion.Equals("9"))
                            return 2000;
                        else if (strVersion.Equals("10"))
                            return 2002;
                        else if (strVersion.Equals("11"))
                            return 2003;
                        else if (strVersion.Equals("12"))
                            return 2007;
                        else if (strVersion.Equals("14"))
                            return 2010;
                        else if (strVersion.Equals("15"))
                            return 2013;
                        else if (strVersion.Equals("16"))
                            return 2016;
                        else if (strVersion.Equals("19"))
                            return 2019;
                    }
                }
            }
            catch (Exception)
            {
                // The key is already closed on the normal path, so closing it here covers
                // exceptions thrown before that point.
                if (rKey != null)
                    rKey.Close();
            }
            return 1000;
        }

        /// <summary>
        /// Maps the year from GetOutlookVersion to a PST size limit in whole gigabytes. Every value
        /// GetOutlookVersion can return has a case, and 1000 gives the same 18 as the starting
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetMaxPstSize()
        {
            int outlookMaxPSTSize; //these are in GB
            // This starting value is also what is returned if GetOutlookVersion throws, because
            // the empty catch keeps it.
            outlookMaxPSTSize = 18;

            try
            {
                int outlookVersion = GetOutlookVersion();
                switch (outlookVersion)
                {
                    case 2000:
                    case 2002: // 2GB for Outlook 2000 and 2002
                        outlookMaxPSTSize = 2;
                        break;
                    case 2003:
                    case 2007: // 20GB for Outlook 2003 and 2007
                        outlookMaxPSTSize = 19;
                        break;
                    case 2010:
                    case 2013:
                    case 2016:   // 50GB for Outlook 2010,2013,2016 - Changed to 45 based on test results
                        outlookMaxPSTSize = 45;
                        break;
                    case 2019:
                        outlookMaxPSTSize = 50;
                        break;
                    case 1000:
                        outlookMaxPSTSize = 18;
                        break;
                }
            }
            catch (Exception)
            {

            }
            finally
            {

            }
            return outlookMaxPSTSize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private long splitSizeBasedOnOutlook()
        {
            long iMaxPSTSplitSize = 0;
            try
            {
                long lMaxPstSize = GetMaxPstSize();
                // Converts gigabytes to bytes in long arithmetic. An int would overflow even at 2
                // GB, since 2 * 1024^3 = 2,147,483,648, one more than int.MaxValue. 45 GB gives
                // 48,318,382,080 bytes and 18 GB gives 19,327,352,832.
                iMaxPSTSplitSize = lMaxPstSize * 1024 * 1024 * 1024;
            }
            catch (Exception)
            {

            }

            // The 0 start value is returned only if GetMaxPstSize or the multiplication throws.
            // Otherwise the result is the byte limit for the detected version.
            return iMaxPSTSplitSize;
        }

        #endregion Private functions
    }
}

/*
 * Copies each kind of messaging item (mail, contact, appointment, sticky note, task, journal
 * entry, distribution list) onto a new Redemption item of the matching type, then adds its
 * attachments through the shared AddAttachmentsToRDOItem. The mail, appointment, note, task,
 * journal and list converters wrap their work in a try and only log failures to m_objLogFile, so a
 * converter that fails partway leaves the target partly filled and the caller gets no signal.
 * setProperties is the one method here that both creates an item in a folder and saves it,
 * retrying the save while DiskFullContinue allows. Dates equal to DateTime.MinValue or
 * DateTime.MaxValue count as unset through IsSetDate and are skipped. Attachment data passes
 * through files in m_strTempFolderPath, and Release closes the session at the end of the export.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using Redemption;
using TORTEZA.SysMessagingItems;
using Attachment = TORTEZA.SysMessagingItems.Attachment;

namespace PSTWriter
{
    /// <summary>
    /// RedemptionWriter: the items of each kind onto new Redemption items (for items that are not imported
    /// from their own file, and for embedded items), and the end of the export.
    /// </summary>
    public partial class RedemptionWriter : PSTWriter
    {
        /// <summary>Ends the export: logs off the PST session, so that the PST is closed.</summary>
        public override void Release()
        {
            CloseExistingSession();
        }

        /// <summary>
        /// Both DateTime.MinValue and DateTime.MaxValue mean "no date", so a default value never
        /// overwrites the target's own date; default(DateTime) gives false, and any real timestamp
        /// gives true.
        /// </summary>
        private static bool IsSetDate(DateTime p_dtValue)
        {
            return p_dtValue != DateTime.MinValue && p_dtValue != DateTime.MaxValue;
        }

        /// <summary>Sets the mail's properties, bodies and attachments on the new RDO mail; a draft is left unsent.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EmailItemToRDOMail(Mail p_objMail, ref RDOMail p_objRDOMail, bool p_blnSaveAsDraft)
        {
            // An exception from any setter below stops the remaining assignments, attachments
            // included, and is only logged.
            try
            {
                // A null subject becomes the empty string, so Subject is always written.
                p_objRDOMail.Subject = p_objMail.Subject ?? string.Empty;
                p_objRDOMail.To = p_objMail.To;
                p_objRDOMail.CC = p_objMail.CC;
                p_objRDOMail.BCC = p_objMail.BCC;
                p_objRDOMail.SenderName = p_objMail.SenderName;
                p_objRDOMail.SenderEmailAddress = p_objMail.SenderEmailAddress;
                p_objRDOMail.SenderEmailType = p_objMail.SenderEmailType;
                p_objRDOMail.SentOnBehalfOfName = p_objMail.SentOnBehalfOfName;
                p_objRDOMail.ReceivedByName = p_objMail.ReceivedByName;
                // Null or empty bodies are skipped so the target keeps its default. The plain body
                // is set first; then HTML is used if present and RTF only when there is no HTML,
                // so at most one rich body is written.
                if (!string.IsNullOrEmpty(p_objMail.Body))
                    p_objRDOMail.Body = p_objMail.Body;
                if (!string.IsNullOrEmpty(p_objMail.HTMLBody))
                    p_objRDOMail.HTMLBody = p_objMail.HTMLBody;
                else if (!string.IsNullOrEmpty(p_objMail.RTFBody))
                    p_objRDOMail.RTFBody = p_objMail.RTFBody;
                if (!string.IsNullOrEmpty(p_objMail.MessageClass))
                    p_objRDOMail.MessageClass = p_objMail.MessageClass;
                // Importance is copied only when it is 0, 1 or 2; a value such as 5 or -1 leaves
                // the target's default in place.
                if (p_objMail.Importance >= 0 && p_objMail.Importance <= 2)
                    p_objRDOMail.Importance = p_objMail.Importance;
                p_objRDOMail.Sensitivity = p_objMail.Sensitivity;
                p_objRDOMail.InternetCodepage = p_objMail.InternetCodepage;
                p_objRDOMail.Categories = p_objMail.Categories;
                p_objRDOMail.ReadReceiptRequested = p_objMail.ReadReceiptRequested;
                p_objRDOMail.OriginatorDeliveryReportRequested = p_objMail.OriginatorDeliveryReportRequested;
                p_objRDOMail.DeleteAfterSubmit = p_objMail.IsDeleted;
                p_objRDOMail.FlagStatus = p_objMail.FlagStatus;
                // The due date is written only together with a flag request, and then only when it
                // is a real date.
                if (!string.IsNullOrEmpty(p_objMail.FlagRequest))
                {
                    p_objRDOMail.FlagRequest = p_objMail.FlagRequest;
                    if (IsSetDate(p_objMail.FlagDueBy))
                        p_objRDOMail.FlagDueBy = p_objMail.FlagDueBy;
                }
                // The reminder is switched on only when the source flag is set; its time is
                // written only when it is a real date, so ReminderSet can be true with no time.
                if (p_objMail.ReminderSet)
                {
                    p_objRDOMail.ReminderSet = true;
                    if (IsSetDate(p_objMail.ReminderTime))
                        p_objRDOMail.ReminderTime = p_objMail.ReminderTime;
                }
                // The transport header is written by its property-tag URL and skipped when empty.
                if (!string.IsNullOrEmpty(p_objMail.TransportMessageHeader))
                    p_objRDOMail["http://schemas.microsoft.com/mapi/proptag/0x007D001F"] = p_objMail.TransportMessageHeader;
                if (IsSetDate(p_objMail.ReceivedDateTime))
                    p_objRDOMail.ReceivedTime = p_objMail.ReceivedDateTime;
                // A draft takes its CreationTime as SentOn and leaves Sent untouched; otherwise
                // the real SentOn is copied and Sent is forced true even when SentOn is unset.
                if (p_blnSaveAsDraft)
                {
                    if (IsSetDate(p_objMail.CreationTime))
                        p_objRDOMail.SentOn = p_objMail.CreationTime;
                }
                else
                {
                    if (IsSetDate(p_objMail.SentOn))
                        p_objRDOMail.SentOn = p_objMail.SentOn;
                    p_objRDOMail.Sent = true;
                }
                p_objRDOMail.UnRead = p_objMail.UnRead;
                // Attachments come last, after every property; the type string tells the
                // embedded-item path which item kind called.
                AddAttachmentsToRDOItem("torteza.sysmessagingitems.mail", p_objRDOMail, p_objRDOMail.Attachments, (IList)p_objMail.Attachments);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", "EmailItemToRDOMail", ex);
            }
        }

        /// <summary>Sets the contact's properties on the new RDO contact, as a contact saved to a folder gets them.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ContactItemToRDOCont(ContactItem p_objContact, ref RDOContactItem p_objRDOContact)
        {
            // Contact conversion is handed wholly to SetContactProperties; there is no try here,
            // so anything it throws reaches the caller.
            SetContactProperties(p_objContact, ref p_objRDOContact);
        }

        /// <summary>Sets the appointment's properties, bodies and attachments on the new RDO appointment.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppointmentItemToRDOAppt(AppointmentItem p_objAppointment, ref RDOAppointmentItem p_objRDOAppointment)
        {
            try
            {
                p_objRDOAppointment.Subject = p_objAppointment.Subject ?? string.Empty;
                p_objRDOAppointment.Location = p_objAppointment.Location;
                if (IsSetDate(p_objAppointment.Start))
                    p_objRDOAppointment.Start = p_objAppointment.Start;
                if (IsSetDate(p_objAppointment.End))
                    p_objRDOAppointment.End = p_objAppointment.End;
                // A negative duration is skipped; zero is copied.
                if (p_objAppointment.Duration >= 0)
                    p_objRDOAppointment.Duration = p_objAppointment.Duration;
                p_objRDOAppointment.AllDayEvent = p_objAppointment.AllDayEvent;
                // BusyStatus is cast by number, so the source values must follow rdoBusyStatus's
                // numbering.
                p_objRDOAppointment.BusyStatus = (rdoBusyStatus)p_objAppointment.BusyStatus;
                if (!string.IsNullOrEmpty(p_objAppointment.Body))
                    p_objRDOAppointment.Body = p_objAppointment.Body;
                if (!string.IsNullOrEmpty(p_objAppointment.HTMLBody))
                    p_objRDOAppointment.HTMLBody = p_objAppointment.HTMLBody;
                else if (!string.IsNullOrEmpty(p_objAppointment.RTFBody))
                    p_objRDOAppointment.RTFBody = p_objAppointment.RTFBody;
                p_objRDOAppointment.Categories = p_objAppointment.Categories;
                p_objRDOAppointment.Importance = p_objAppointment.Importance;
                p_objRDOAppointment.InternetCodepage = p_objAppointment.InternetCodepage;
                // Unlike mail and task, the reminder is switched on by a real ReminderTime, not by
                // a flag; without a real time the reminder stays off.
                if (IsSetDate(p_objAppointment.ReminderTime))
                {
                    p_objRDOAppointment.ReminderSet = true;
                    p_objRDOAppointment.ReminderTime = p_objAppointment.ReminderTime;
                }
                p_objRDOAppointment.SenderName = p_objAppointment.SenderName;
                p_objRDOAppointment.To = p_objAppointment.To;
                p_objRDOAppointment.CC = p_objAppointment.CC;
                p_objRDOAppointment.BCC = p_objAppointment.BCC;
                p_objRDOAppointment.Sent = p_objAppointment.Sent;
                if (IsSetDate(p_objAppointment.SentOn))
                    p_objRDOAppointment.SentOn = p_objAppointment.SentOn;
                // An empty message class falls back to "IPM.Appointment".
                p_objRDOAppointment.MessageClass = string.IsNullOrEmpty(p_objAppointment.MessageClass) ? "IPM.Appointment" : p_objAppointment.MessageClass;
                p_objRDOAppointment.UnRead = p_objAppointment.UnRead;
                AddAttachmentsToRDOItem("torteza.sysmessagingitems.appointmentitem", p_objRDOAppointment, p_objRDOAppointment.Attachments, (IList)p_objAppointment.Attachments);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", "AppointmentItemToRDOAppt", ex);
            }
        }

        /// <summary>Creates the appointment in the folder from its properties and saves it; true when saved.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool setProperties(AppointmentItem p_objAppointment, RDOFolder p_objFolder)
        {
            string strFN = "setProperties";
            RDOItems l_objItems = null;
            RDOAppointmentItem l_objRDOAppointment = null;
            bool l_blnSaved = false;
            try
            {
                // The new appointment is created in the folder's Items and filled before any save
                // is tried; both COM objects are released in the finally block.
                l_objItems = p_objFolder.Items;
                l_objRDOAppointment = (RDOAppointmentItem)l_objItems.Add(rdoItemType.olAppointmentItem);
                AppointmentItemToRDOAppt(p_objAppointment, ref l_objRDOAppointment);
                // Save is tried only while DiskFullContinue is true; if it is false on entry
                // nothing is saved and the method returns false.
                while (DiskFullContinue)
                {
                    try
                    {
                        l_objRDOAppointment.Save();
                        l_blnSaved = true;
                        break;
                    }
                    catch (Exception ex)
                    {
                        // When the error message contains this code, the split size is recomputed
                        // through splitSizeBasedOnOutlook and m_MaxSizeExided is set. This check
                        // is independent of the one below, so unless the message also names the
                        // disk-full error, it is logged and the loop ends unsaved.
                        if (ex.Message.Contains("0x8004060C"))
                        {
                            m_PSTMaxFileSize = splitSizeBasedOnOutlook();
                            m_MaxSizeExided = true;
                        }
                        // On a disk-full error, RaiseOnExportDriveFull is called and the loop
                        // tries Save again, for as long as DiskFullContinue stays true.
                        if (ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                        {
                            RaiseOnExportDriveFull();
                        }
                        else
                        {
                            // Any other error ends the retries at once, leaving the result false.
                            m_objLogFile.LogError("RedemptionWriter", strFN, ex);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached by failures in getting Items or adding the item;
                // AppointmentItemToRDOAppt catches its own errors and does not land here.
                m_objLogFile.LogError("RedemptionWriter", strFN, ex);
            }
            finally
            {
                // The COM wrappers are released whether or not the save worked, the item before
                // its collection.
                if (l_objRDOAppointment != null)
                    Marshal.ReleaseComObject(l_objRDOAppointment);
                if (l_objItems != null)
                    Marshal.ReleaseComObject(l_objItems);
            }
            // True only when a Save call returned without throwing.
            return l_blnSaved;
        }

        /// <summary>Sets the sticky note's properties and attachments on the new RDO note.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NoteItemToRDONote(NoteItem p_objNote, ref RDONoteItem p_objRDONote)
        {
            try
            {
                p_objRDONote.Subject = p_objNote.Subject ?? string.Empty;
                // A note takes only the plain body; BodyFormat is copied on its own.
                if (!string.IsNullOrEmpty(p_objNote.Body))
                    p_objRDONote.Body = p_objNote.Body;
                p_objRDONote.BodyFormat = p_objNote.BodyFormat;
                p_objRDONote.Categories = p_objNote.Categories;
                p_objRDONote.Color = (rdoNoteColor)p_objNote.Color;
                p_objRDONote.Left = p_objNote.Left;
                p_objRDONote.Top = p_objNote.Top;
                p_objRDONote.Height = p_objNote.Height;
                p_objRDONote.Importance = p_objNote.Importance;
                p_objRDONote.Sensitivity = p_objNote.Sensitivity;
                p_objRDONote.FlagRequest = p_objNote.FlagRequest;
                // The creation time goes through the DAV:creationdate named property, and only
                // when it is a real date.
                if (IsSetDate(p_objNote.CreationTime))
                    p_objRDONote["DAV:creationdate"] = p_objNote.CreationTime;
                // The message class is always IPM.StickyNote, whatever the source holds.
                p_objRDONote.MessageClass = "IPM.StickyNote";
                p_objRDONote.UnRead = p_objNote.UnRead;
                AddAttachmentsToRDOItem("torteza.sysmessagingitems.noteitem", p_objRDONote, p_objRDONote.Attachments, (IList)p_objNote.Attachments);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", "NoteItemToRDONote", ex);
            }
        }

        /// <summary>Sets the task's properties, bodies and attachments on the new RDO task.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TaskItemToRDOTask(TaskItem p_objTask, ref RDOTaskItem p_objRDOTask)
        {
            try
            {
                p_objRDOTask.Subject = p_objTask.Subject ?? string.Empty;
                // Exactly one body is written, in the order plain, then HTML, then RTF, which
                // differs from the mail order.
                if (!string.IsNullOrEmpty(p_objTask.Body))
                    p_objRDOTask.Body = p_objTask.Body;
                else if (!string.IsNullOrEmpty(p_objTask.HTMLBody))
                    p_objRDOTask.HTMLBody = p_objTask.HTMLBody;
                else if (!string.IsNullOrEmpty(p_objTask.RTFBody))
                    p_objRDOTask.RTFBody = p_objTask.RTFBody;
                p_objRDOTask.Categories = p_objTask.Categories;
                p_objRDOTask.Owner = p_objTask.Owner;
                p_objRDOTask.Status = p_objTask.Status;
                p_objRDOTask.PercentComplete = p_objTask.PercentComplete;
                p_objRDOTask.Complete = p_objTask.Complete;
                if (IsSetDate(p_objTask.StartDate))
                    p_objRDOTask.StartDate = p_objTask.StartDate;
                if (IsSetDate(p_objTask.DueDate))
                    p_objRDOTask.DueDate = p_objTask.DueDate;
                if (IsSetDate(p_objTask.DateCompleted))
                    p_objRDOTask.DateCompleted = p_objTask.DateCompleted;
                p_objRDOTask.TotalWork = p_objTask.TotalWork;
                p_objRDOTask.ActualWork = p_objTask.ActualWork;
                p_objRDOTask.Importance = p_objTask.Importance;
                p_objRDOTask.Sensitivity = p_objTask.Sensitivity;
                // As for mail, the reminder follows the source flag, and its time is written only
                // when real.
                if (p_objTask.ReminderSet)
                {
                    p_objRDOTask.ReminderSet = true;
                    if (IsSetDate(p_objTask.ReminderTime))
                        p_objRDOTask.ReminderTime = p_objTask.ReminderTime;
                }
                // Priority is written by raw property-tag URL, with no check on its value.
                p_objRDOTask["http://schemas.microsoft.com/mapi/proptag/0x00260003"] = p_objTask.Priority;
                p_objRDOTask.MessageClass = "IPM.Task";
                p_objRDOTask.UnRead = p_objTask.UnRead;
                AddAttachmentsToRDOItem("torteza.sysmessagingitems.taskitem", p_objRDOTask, p_objRDOTask.Attachments, (IList)p_objTask.Attachments);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", "TaskItemToRDOTask", ex);
            }
        }

        /// <summary>Sets the journal entry's properties, bodies and attachments on the new RDO journal item.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void JournalItemToRDOJrnl(JournalItem p_objJournal, ref RDOJournalItem p_objRDOJournal)
        {
            try
            {
                p_objRDOJournal.Subject = p_objJournal.Subject ?? string.Empty;
                // Journal body order is HTML, then plain, then RTF; only the first non-empty one
                // is written.
                if (!string.IsNullOrEmpty(p_objJournal.HTMLBody))
                    p_objRDOJournal.HTMLBody = p_objJournal.HTMLBody;
                else if (!string.IsNullOrEmpty(p_objJournal.Body))
                    p_objRDOJournal.Body = p_objJournal.Body;
                else if (!string.IsNullOrEmpty(p_objJournal.RTFBody))
                    p_objRDOJournal.RTFBody = p_objJournal.RTFBody;
                p_objRDOJournal.Type = p_objJournal.Type;
                if (IsSetDate(p_objJournal.Start))
                    p_objRDOJournal.Start = p_objJournal.Start;
                if (IsSetDate(p_objJournal.End))
                    p_objRDOJournal.End = p_objJournal.End;
                // A negative duration is skipped; zero is copied.
                if (p_objJournal.Duration >= 0)
                    p_objRDOJournal.Duration = p_objJournal.Duration;
                // Contacts go into a named property, only when non-empty.
                if (!string.IsNullOrEmpty(p_objJournal.Contacts))
                    p_objRDOJournal["urn:schemas:calendar:contact"] = p_objJournal.Contacts;
                p_objRDOJournal.Categories = p_objJournal.Categories;
                p_objRDOJournal.Companies = p_objJournal.Companies;
                p_objRDOJournal.DocPosted = p_objJournal.DocPosted;
                p_objRDOJournal.DocPrinted = p_objJournal.DocPrinted;
                p_objRDOJournal.DocRouted = p_objJournal.DocRouted;
                p_objRDOJournal.DocSaved = p_objJournal.DocSaved;
                p_objRDOJournal.Importance = p_objJournal.Importance;
                p_objRDOJournal.Sensitivity = p_objJournal.Sensitivity;
                p_objRDOJournal.MessageClass = "IPM.Activity";
                p_objRDOJournal.UnRead = p_objJournal.UnRead;
                AddAttachmentsToRDOItem("torteza.sysmessagingitems.journalitem", p_objRDOJournal, p_objRDOJournal.Attachments, (IList)p_objJournal.Attachments);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", "JournalItemToRDOJrnl", ex);
            }
        }

        /// <summary>Sets the distribution list's name, members and attachments on the new RDO distribution list.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DistListItemToRDODistLst(DistListItem p_objDistList, ref RDODistListItem p_objRDODistList)
        {
            try
            {
                // FileAs supplies both the list name and the subject; only the subject turns a
                // null into an empty string.
                p_objRDODistList.DLName = p_objDistList.FileAs;
                p_objRDODistList.Subject = p_objDistList.FileAs ?? string.Empty;
                // A null member list adds no members. Each member's address type defaults to SMTP
                // when empty: Type "" gives "SMTP", while "EX" is passed on as is.
                if (p_objDistList.Members != null)
                {
                    foreach (DistListEntry l_objMember in p_objDistList.Members)
                        p_objRDODistList.AddMemberEx(l_objMember.Name, l_objMember.EmailID, string.IsNullOrEmpty(l_objMember.Type) ? "SMTP" : l_objMember.Type);
                }
                p_objRDODistList.MessageClass = "IPM.DistList";
                p_objRDODistList.UnRead = p_objDistList.UnRead;
                AddAttachmentsToRDOItem("torteza.sysmessagingitems.distlistitem", p_objRDODistList, p_objRDODistList.Attachments, (IList)p_objDistList.Attachments);
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("RedemptionWriter", "DistListItemToRDODistLst", ex);
            }
        }

        /// <summary>
        /// Adds an item's attachments to its RDO item: files by value (OLE objects as OLE), written to the temp
        /// folder and taken from there; embedded items through MapToRDOEmbeddedAttachmentObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddAttachmentsToRDOItem(string p_strCallerType, object p_objRDOItem, RDOAttachments p_objRDOAttachments, IList p_lstAttachments)
        {
            // A null list returns with nothing added.
            if (p_lstAttachments == null)
                return;
            // Each attachment has its own try, so one failure is logged and the loop goes on with
            // the next.
            for (int l_iIndex = 0; l_iIndex < p_lstAttachments.Count; l_iIndex++)
            {
                RDOAttachment l_objRDOAttachment = null;
                try
                {
                    Attachment l_objAttachment = (Attachment)p_lstAttachments[l_iIndex];
                    // Null entries are skipped; the finally block still runs but has nothing to
                    // release.
                    if (l_objAttachment == null)
                        continue;
                    // Embedded items that are not OLE objects are mapped as items. The parent goes
                    // through a local copy, so whatever the helper assigns to it does not reach
                    // p_objRDOItem; an attachment it returns by ref is released in the finally
                    // block.
                    if (l_objAttachment.IsEmbeded && !l_objAttachment.IsOLEObject)
                    {
                        object l_objParent = p_objRDOItem;
                        MapToRDOEmbeddedAttachmentObject(p_strCallerType, ref l_objParent, ref l_objRDOAttachment, l_objAttachment);
                        continue;
                    }
                    // Name order is FileName, then DisplayName, then "Sys_Recovered" plus the
                    // extension; with both names empty and Extension ".pdf", the name is
                    // "Sys_Recovered.pdf".
                    string l_strName = !string.IsNullOrEmpty(l_objAttachment.FileName) ? l_objAttachment.FileName
                        : !string.IsNullOrEmpty(l_objAttachment.DisplayName) ? l_objAttachment.DisplayName : "Sys_Recovered" + l_objAttachment.Extension;
                    // removeInvalidChar is applied only to the temp path; the name passed to Add
                    // keeps its original characters.
                    string l_strPath = m_strTempFolderPath + Path.DirectorySeparatorChar + removeInvalidChar(l_strName);
                    // Null data is written as an empty file, so the attachment is still added,
                    // with zero bytes.
                    File.WriteAllBytes(l_strPath, l_objAttachment.AsArray ?? new byte[0]);
                    // OLE objects are attached as OLE, everything else by value, at the source's
                    // Position.
                    l_objRDOAttachment = p_objRDOAttachments.Add(l_strPath, l_objAttachment.IsOLEObject ? rdoAttachmentType.olOLE : rdoAttachmentType.olByValue, l_objAttachment.Position, l_strName);
                    // The temp file is removed once Add has taken its contents.
                    File.Delete(l_strPath);
                }
                catch (Exception ex)
                {
                    m_objLogFile.LogError("RedemptionWriter", "AddAttachmentsToRDOItem", "While adding attachment :: ", ex);
                }
                finally
                {
                    // Each attachment's COM wrapper is released before the next one is handled.
                    if (l_objRDOAttachment != null)
                        Marshal.ReleaseComObject(l_objRDOAttachment);
                }
            }
        }
    }
}

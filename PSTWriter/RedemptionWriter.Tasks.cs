/*
 * Copies one task from the program's own item model into a new Redemption task item inside a PST
 * folder, then saves it. SaveTaskItemToPST finds or creates the target folder, adds an olTaskItem,
 * copies scalar properties, picks one body format, adds attachments through temporary files, and
 * rebuilds any recurrence pattern. The two helpers turn the source's week and weekday enums into
 * the numbers the recurrence pattern takes. Most errors are logged and swallowed so that a partly
 * copied item can still be saved. The save loop works with the class's shared DiskFullContinue
 * flag and PST size fields, and the folder, item and attachment COM objects are released in
 * finally blocks.
 */
using TORTEZA;
using TORTEZA.SysMessagingItems;
using Logger;
using Redemption;
using System;
using System.Runtime.CompilerServices;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace PSTWriter
{
    public partial class RedemptionWriter : PSTWriter
    {
        #region Provate Functions
        #region TaskItem

        /// <summary>
        /// Writes one task to the folder at FolderPath and returns true only when rdoItem.Save
        /// succeeds. Property copying runs inside an inner try whose catch only logs, so an
        /// exception part way through skips every later property, but the item is still saved with
        /// what was set so far. Failures before copying starts (folder creation, a source that is
        /// not a TaskItem, adding the item) reach the outer catch and return false, as does a
        /// failing reminder property write after copying.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveTaskItemToPST(GenericMessageItem f_messageItem, string FolderPath)
        {
            // Label passed to the logger for every entry this method writes; it differs from the
            // method's own name, so search logs by this string.
            const string methodName = "createTaskItem";
            // Declared outside the try so the finally block can release whichever COM objects were
            // created before a failure.
            RDOFolder rdoFolder = null;
            TaskItem messageItem = null;
            RDOTaskItem rdoItem = null;
            RDORecurrencePattern rdoRecurrencePattern = null;
            // Set once a plain-text body is written; it stops the later HTML and RTF bodies from
            // replacing it.
            bool bBodyAlreadySet = false;
            // Stays false unless the save loop reaches a successful Save.
            bool bIsSaveSuccessful = false;

            try
            {
                // The returned folder is released in this method's finally block, so this call
                // must hand over a reference the method may release.
                rdoFolder = CreateFolderIfNotPresent(FolderPath);
                // Explicit cast: a source of any other type throws InvalidCastException, which the
                // outer catch logs, and the method returns false before anything is added.
                messageItem = (TaskItem)f_messageItem;
                // The new item belongs to the folder from here on but is persisted only by the
                // Save in the retry loop near the end.
                rdoItem = (RDOTaskItem)(rdoFolder.Items).Add(rdoItemType.olTaskItem);

                // Inner try: any exception while copying properties, attachments or recurrence
                // jumps to its catch, the remaining copies are skipped, and saving still goes
                // ahead.
                try
                {
                    // Scalar fields are copied one by one with no checks; a setter that throws
                    // ends the copying for this item through the inner catch.
                    rdoItem.ActualWork = messageItem.ActualWork;
                    rdoItem.AlternateRecipientAllowed = messageItem.AlternateRecipientAllowed;
                    rdoItem.AutoForwarded = messageItem.AutoForwarded;
                    rdoItem.BCC = messageItem.BCC;
                    rdoItem.BillingInformation = messageItem.BillingInformation;


                    // Body precedence: a non-empty plain body is written first and marks the body
                    // as set, and HTML and RTF further down are written only when no plain body
                    // was taken.
                    if (!string.IsNullOrEmpty(messageItem.Body))
                    {
                        rdoItem.Body = messageItem.Body;

                        rdoItem.BodyFormat = (int)rdoBodyFormat.olFormatPlain;

                        bBodyAlreadySet = true;
                    }

                    rdoItem.CardData = messageItem.CardData;

                    // Categories gets its own try so a rejected value is only logged and copying
                    // continues.
                    try
                    {
                        rdoItem.Categories = messageItem.Categories;

                    }
                    catch (Exception catEx)
                    {
                        // Logged at information level, with the message and the stack trace as two
                        // separate entries.
                        m_objLogFile.LogInformation(catEx.Message);
                        m_objLogFile.LogInformation(catEx.StackTrace);
                    }

                    rdoItem.CC = messageItem.CC;
                    rdoItem.Companies = messageItem.Companies;
                    rdoItem.Complete = messageItem.Complete;
                    rdoItem.ConversationTopic = messageItem.ConversationTopic;

                    // For every date field in this method, DateTime.MinValue and DateTime.MaxValue
                    // are skipped rather than written, so the item keeps its default for that
                    // field.
                    if (messageItem.DateCompleted != DateTime.MinValue && messageItem.DateCompleted != DateTime.MaxValue)
                        rdoItem.DateCompleted = messageItem.DateCompleted;

                    if (messageItem.DeferredDeliveryTime != DateTime.MinValue && messageItem.DeferredDeliveryTime != DateTime.MaxValue)
                        rdoItem.DeferredDeliveryTime = messageItem.DeferredDeliveryTime;

                    // The source's delegation state is reinterpreted as rdoTaskDelegationState by
                    // its numeric value.
                    rdoItem.DelegationState = (rdoTaskDelegationState)messageItem.DelegationState;
                    rdoItem.DeleteAfterSubmit = messageItem.DeleteAfterSubmit;

                    rdoItem.DownloadPictures = messageItem.DownloadPictures;

                    if (messageItem.ExpiryTime != DateTime.MinValue && messageItem.ExpiryTime != DateTime.MaxValue)
                        rdoItem.ExpiryTime = messageItem.ExpiryTime;

                    // Flag due date, icon, request and status are copied only when a flag request
                    // string exists; an unflagged source leaves all four at their defaults.
                    if (messageItem.FlagRequest != null)
                    {
                        if (messageItem.FlagDueBy != DateTime.MinValue && messageItem.FlagDueBy != DateTime.MaxValue)
                            rdoItem.FlagDueBy = messageItem.FlagDueBy;
                        rdoItem.FlagIcon = messageItem.FlagIcon;
                        rdoItem.FlagRequest = messageItem.FlagRequest;
                        rdoItem.FlagStatus = messageItem.FlagStatus;
                    }

                    rdoItem.HidePaperClip = messageItem.HidePaperClip;

                    // Reached only when Body was empty. If both HTML and RTF bodies exist, both
                    // are written and the later RTF step leaves BodyFormat as rich text.
                    if (!string.IsNullOrEmpty(messageItem.HTMLBody) && !bBodyAlreadySet)
                    {
                        rdoItem.HTMLBody = messageItem.HTMLBody;
                        rdoItem.BodyFormat = (int)rdoBodyFormat.olFormatHTML;
                    }

                    rdoItem.Importance = messageItem.Importance;
                    rdoItem.InternetCodepage = messageItem.InternetCodepage;

                    // The message class is fixed whatever class the source held, so the stored
                    // item is always typed as a task.
                    rdoItem.MessageClass = "IPM.Task";

                    if (messageItem.Mileage != null)
                        rdoItem.Mileage = messageItem.Mileage;

                    rdoItem.NoAging = messageItem.NoAging;
                    rdoItem.Ordinal = messageItem.Ordinal;
                    rdoItem.OriginatorDeliveryReportRequested = messageItem.OriginatorDeliveryReportRequested;
                    rdoItem.Owner = messageItem.Owner;

                    rdoItem.PercentComplete = messageItem.PercentComplete;

                    rdoItem.ReadReceiptRequested = messageItem.ReadReceiptRequested;
                    rdoItem.ReceivedByEntryID = messageItem.ReceivedByEntryID;
                    rdoItem.ReceivedByName = messageItem.ReceivedByName;
                    rdoItem.ReceivedOnBehalfOfEntryID = messageItem.ReceivedOnBehalfOfEntryID;
                    rdoItem.ReceivedOnBehalfOfName = messageItem.ReceivedOnBehalfOfName;

                    if (messageItem.ReceivedTime != DateTime.MinValue && messageItem.ReceivedTime != DateTime.MaxValue)
                        rdoItem.ReceivedTime = messageItem.ReceivedTime;


                    rdoItem.RecipientReassignmentProhibited = messageItem.RecipientReassignmentProhibited;
                    rdoItem.ReminderOverrideDefault = messageItem.ReminderOverrideDefault;

                    // Sound, flag, sound file and time are copied only when the source has a
                    // reminder; ReminderSet is also written again as a named property after the
                    // inner try.
                    if (messageItem.ReminderSet)
                    {
                        rdoItem.ReminderPlaySound = messageItem.ReminderPlaySound;
                        rdoItem.ReminderSet = messageItem.ReminderSet;
                        rdoItem.ReminderSoundFile = messageItem.ReminderSoundFile;

                        if (messageItem.ReminderTime != DateTime.MinValue && messageItem.ReminderTime != DateTime.MaxValue)
                            rdoItem.ReminderTime = messageItem.ReminderTime;
                    }

                    rdoItem.Role = messageItem.Role;

                    // Same rule as HTML: an RTF body is used only when no plain body was written,
                    // and it sets the body format to rich text.
                    if (!string.IsNullOrEmpty(messageItem.RTFBody) && !bBodyAlreadySet)
                    {
                        rdoItem.RTFBody = messageItem.RTFBody;
                        rdoItem.BodyFormat = (int)rdoBodyFormat.olFormatRichText;
                    }

                    rdoItem.SchedulePlusPriority = messageItem.SchedulePlusPriority;
                    rdoItem.SenderEmailAddress = messageItem.SenderEmailAddress;
                    rdoItem.SenderEmailType = messageItem.SenderEmailType;
                    rdoItem.SenderEntryID = messageItem.SenderEntryID;
                    rdoItem.SenderName = messageItem.SenderName;
                    rdoItem.Sensitivity = messageItem.Sensitivity;
                    rdoItem.Sent = messageItem.Sent;

                    if (messageItem.SentOn != DateTime.MinValue && messageItem.SentOn != DateTime.MaxValue)
                        rdoItem.SentOn = messageItem.SentOn;

                    rdoItem.SentOnBehalfOfEmailAddress = messageItem.SentOnBehalfOfEmailAddress;
                    rdoItem.SentOnBehalfOfEmailType = messageItem.SentOnBehalfOfEmailType;
                    rdoItem.SentOnBehalfOfEntryID = messageItem.SentOnBehalfOfEntryID;
                    rdoItem.SentOnBehalfOfName = messageItem.SentOnBehalfOfName;

                    if (messageItem.StartDate != DateTime.MinValue && messageItem.StartDate != DateTime.MaxValue)
                        rdoItem.StartDate = messageItem.StartDate;

                    if (messageItem.DueDate != DateTime.MinValue && messageItem.DueDate != DateTime.MaxValue)
                        rdoItem.DueDate = messageItem.DueDate;

                    rdoItem.Status = messageItem.Status;
                    rdoItem.StatusOnCompletionRecipients = messageItem.StatusOnCompletionRecipients;
                    rdoItem.StatusUpdateRecipients = messageItem.StatusUpdateRecipients;
                    rdoItem.TeamTask = messageItem.TeamTask;
                    rdoItem.TotalWork = messageItem.TotalWork;

                    rdoItem.Subject = messageItem.Subject;
                    rdoItem.To = messageItem.To;
                    rdoItem.UnRead = messageItem.UnRead;
                    rdoItem.VotingOptions = messageItem.VotingOptions;
                    rdoItem.VotingResponse = messageItem.VotingResponse;

                    // Priority is written through a MAPI property tag string instead of a typed
                    // RDOTaskItem property.
                    rdoItem["http://schemas.microsoft.com/mapi/proptag/0x00260003"] = messageItem.Priority;

                    // Attachments
                    if (messageItem.Attachments != null && messageItem.Attachments.Count > 0)
                    {
                        // Shared across iterations; the finally block releases and nulls it after
                        // each attachment so one attachment's object never carries over to the
                        // next.
                        RDOAttachment rdoAttach = null;
                        // Each attachment has its own try, so a failing attachment is logged and
                        // the loop moves on to the next one.
                        for (int atIndex = 0; atIndex < messageItem.Attachments.Count; atIndex++)
                        {
                            try
                            {
                                Attachment msgAttachment = (Attachment)messageItem.Attachments[atIndex];

                                if (msgAttachment != null)
                                {
                                    // Regular files and OLE objects go through a temporary file on
                                    // disk; embedded non-OLE items are rebuilt by
                                    // MapToRDOEmbeddedAttachmentObject instead.
                                    if (msgAttachment.IsEmbeded == false || msgAttachment.IsOLEObject)
                                    {
                                        string attachtmpath = m_strTempFolderPath;

                                        // NUL, carriage return and line feed are stripped from the
                                        // source's FileName in place, so the cleaned name is also
                                        // what is later passed as the attachment's display name.
                                        msgAttachment.FileName = msgAttachment.FileName.Replace("\0", "");
                                        msgAttachment.FileName = msgAttachment.FileName.Replace("\r", "");
                                        msgAttachment.FileName = msgAttachment.FileName.Replace("\n", "");

                                        string FileName = string.Empty;

                                        // Name fallback: FileName, then DisplayName, then
                                        // "Sys_Recovered" plus the extension, then bare
                                        // "Sys_Recovered"; e.g. empty FileName and DisplayName
                                        // with Extension ".pdf" gives "Sys_Recovered.pdf".
                                        if (!string.IsNullOrEmpty(msgAttachment.FileName))
                                            FileName = msgAttachment.FileName;
                                        else if (!string.IsNullOrEmpty(msgAttachment.DisplayName))
                                            FileName = msgAttachment.DisplayName;
                                        else if (!string.IsNullOrEmpty(msgAttachment.Extension))
                                            FileName = "Sys_Recovered" + msgAttachment.Extension;
                                        else
                                            FileName = "Sys_Recovered";

                                        // removeInvalidChar runs on the chosen name before it
                                        // becomes part of the temporary path.
                                        FileName = removeInvalidChar(FileName);

                                        // The temporary path is the temp folder, the platform
                                        // separator and the cleaned name. Two attachments with the
                                        // same name reuse one path, which works because each file
                                        // is written, added and deleted within a single iteration.
                                        if (!string.IsNullOrEmpty(msgAttachment.FileName))
                                            attachtmpath = attachtmpath + Path.DirectorySeparatorChar + FileName;
                                        else if (!string.IsNullOrEmpty(msgAttachment.DisplayName))
                                            attachtmpath = attachtmpath + Path.DirectorySeparatorChar + FileName;
                                        else
                                            attachtmpath = attachtmpath + Path.DirectorySeparatorChar + FileName;

                                        // The whole attachment content is held in memory and
                                        // written to disk, and Attachments.Add then reads it back
                                        // from that path.
                                        byte[] arrayContent = msgAttachment.AsArray;
                                        File.WriteAllBytes(attachtmpath, arrayContent);

                                        // Non-OLE attachments are added by value at position
                                        // atIndex; OLE objects are added as olOLE at the source's
                                        // own Position. Both pass the cleaned FileName as display
                                        // name, which can be empty when the path name came from a
                                        // fallback.
                                        if (!msgAttachment.IsOLEObject)
                                            rdoAttach = rdoItem.Attachments.Add(attachtmpath, rdoAttachmentType.olByValue, atIndex, msgAttachment.FileName);

                                        else if (msgAttachment.IsOLEObject)

                                            rdoAttach = rdoItem.Attachments.Add(attachtmpath, rdoAttachmentType.olOLE, msgAttachment.Position, msgAttachment.FileName);

                                        // The temporary copy is removed as soon as Add has
                                        // returned, before the attachment itself is saved.
                                        if (File.Exists(attachtmpath))
                                            File.Delete(attachtmpath);
                                    }
                                    else if (msgAttachment.IsEmbeded == true)
                                    {
                                        // The item is passed as an object by reference, together
                                        // with rdoAttach by reference; the attachment Save below
                                        // acts on whatever rdoAttach holds after the call.
                                        object objItem = rdoItem;
                                        MapToRDOEmbeddedAttachmentObject("torteza.sysmessagingitems.taskitem", ref objItem, ref rdoAttach, msgAttachment);
                                        // Only the local object alias is cleared here; the item
                                        // itself is still released in the outer finally.
                                        objItem = null;
                                    }
                                }
                                msgAttachment = null;
                                // Each attachment is saved on its own here, before the parent
                                // item's Save at the end.
                                rdoAttach.Save();
                            }
                            catch (Exception attachEx)
                            {
                                m_objLogFile.LogError("RedemptionWriter", methodName, "While adding attachment :: ", attachEx);
                            }
                            finally
                            {
                                if (rdoAttach != null)
                                {
                                    // Released per attachment so COM references do not pile up
                                    // across a long attachment list.
                                    Marshal.ReleaseComObject(rdoAttach);
                                    rdoAttach = null;
                                }
                            }
                        }
                    }
                    // A non-recurring source writes no recurrence data at all. For recurring
                    // tasks, the pattern is rebuilt field by field from ObjectRecurrence when no
                    // RecurrenceState string is stored; when one is stored, that raw state is
                    // written to a named property instead.
                    if (messageItem.IsRecurring)
                    {
                        rdoItem["http://schemas.microsoft.com/mapi/id/{00062003-0000-0000-C000-000000000046}/8126000B"] = messageItem.IsRecurring;
                        if (string.IsNullOrEmpty(messageItem.RecurrenceState))
                        {
                            // The pattern is fetched before ObjectRecurrence is checked, so a null
                            // ObjectRecurrence leaves the item's default pattern in place.
                            rdoRecurrencePattern = rdoItem.GetRecurrencePattern();

                            Recurrence rec = messageItem.ObjectRecurrence;

                            if (messageItem.ObjectRecurrence != null)
                            {
                                // Dispatch on the source pattern type; a type with no case, or a
                                // case whose sub-object is null, sets nothing beyond the default
                                // pattern.
                                switch (messageItem.ObjectRecurrence.RecurrencePattern)
                                {
                                    case RecType.Daily:
                                        if (rec.DailyRecurrence != null)
                                        {
                                            rdoRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursDaily;
                                            if (rec.DailyRecurrence.Interval > 0)
                                                rdoRecurrencePattern.Interval = rec.DailyRecurrence.Interval;

                                            // Occurrences is copied only for an end-after-count
                                            // rule with a count from 1 to 999; e.g. Occurrence 10
                                            // with EndAfter true sets 10, while 0 or 1000 leaves
                                            // the count unset.
                                            if (rec.DailyRecurrence.Occurrence < 1000 && rec.DailyRecurrence.Occurrence > 0 && rec.DailyRecurrence.EndAfter == true)
                                                rdoRecurrencePattern.Occurrences = rec.DailyRecurrence.Occurrence;

                                            // Regeneration is only ever switched on here, never
                                            // explicitly switched off.
                                            if (rec.DailyRecurrence.RegenerateNewTask)
                                                rdoRecurrencePattern.REgenerate = true;

                                            // The start date is copied unless it equals either
                                            // parsed value, 1/1/4500 or 1/1/0001; both strings are
                                            // parsed with DateTime.Parse, under the current
                                            // culture, at every comparison.
                                            if (rec.RecurrenceStartDate != DateTime.Parse("1/1/4500 12:00:00 AM") && rec.RecurrenceStartDate != DateTime.Parse("1/1/0001 12:00:00 AM"))
                                                rdoRecurrencePattern.PatternStartDate = rec.RecurrenceStartDate;

                                            // Every-weekday rules set DayOfWeekMask to the sum of
                                            // the five Monday-to-Friday flags.
                                            if (rec.DailyRecurrence.EveryWeekDay == true)
                                                rdoRecurrencePattern.DayOfWeekMask = (int)rdoDayOfWeekMask.olMonday + (int)rdoDayOfWeekMask.olTuesday + (int)rdoDayOfWeekMask.olWednesday + (int)rdoDayOfWeekMask.olThursday + (int)rdoDayOfWeekMask.olFriday;

                                            // NoEndDate is copied as is for every daily rule,
                                            // before any end-by date is applied.
                                            rdoRecurrencePattern.NoEndDate = rec.DailyRecurrence.NoEndDate;

                                            // End-by settings sit in their own try with an empty
                                            // catch, so a rejected end kind or end date is dropped
                                            // silently without affecting the rest of the item.
                                            try
                                            {
                                                if (rec.DailyRecurrence.EndBy == true)
                                                {
                                                    rdoRecurrencePattern.PatternEndKind = rdoRecurrenceEndKind.rekEndByDate;

                                                    if (rec.RecurrenceEndDate != DateTime.Parse("1/1/4500 12:00:00 AM") && rec.RecurrenceEndDate != DateTime.Parse("1/1/0001 12:00:00 AM"))
                                                        rdoRecurrencePattern.PatternEndDate = rec.RecurrenceEndDate;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        break;

                                    case RecType.Weekly:
                                        if (messageItem.ObjectRecurrence.WeeklyRecurrence != null)
                                        {
                                            rdoRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursWeekly;

                                            if (rec.WeeklyRecurrence.Interval > 0)
                                                rdoRecurrencePattern.Interval = rec.WeeklyRecurrence.Interval;

                                            // Same 1-to-999 end-after-count rule as the daily
                                            // case.
                                            if (rec.WeeklyRecurrence.Occurrence < 1000 && rec.WeeklyRecurrence.Occurrence > 0 && rec.WeeklyRecurrence.EndAfter == true)
                                                rdoRecurrencePattern.Occurrences = rec.WeeklyRecurrence.Occurrence;

                                            if (rec.RecurrenceStartDate != DateTime.Parse("1/1/4500 12:00:00 AM") && rec.RecurrenceStartDate != DateTime.Parse("1/1/0001 12:00:00 AM"))
                                                rdoRecurrencePattern.PatternStartDate = rec.RecurrenceStartDate;

                                            if (rec.WeeklyRecurrence.RegenerateNewTask)
                                                rdoRecurrencePattern.REgenerate = true;

                                            rdoRecurrencePattern.NoEndDate = rec.WeeklyRecurrence.NoEndDate;

                                            // A numeric weekday mask from 1 to 127 (one bit for
                                            // each of seven days) is used directly; anything else
                                            // falls back to parsing the WeekDays string.
                                            if (rec.WeeklyRecurrence.WeekDaysInNumber > 0 && rec.WeeklyRecurrence.WeekDaysInNumber < 128)
                                                rdoRecurrencePattern.DayOfWeekMask = rec.WeeklyRecurrence.WeekDaysInNumber;
                                            else
                                            {
                                                if (!string.IsNullOrEmpty(rec.WeeklyRecurrence.WeekDays))
                                                {
                                                    // WeekDays is a ';'-separated list of day numbers, 0
                                                    // for Sunday through 6 for Saturday. Each match is
                                                    // OR-ed into whatever mask the pattern already
                                                    // holds, and unknown tokens are ignored; e.g.
                                                    // "1;3;5" adds Monday, Wednesday and Friday.
                                                    string[] weekday = rec.WeeklyRecurrence.WeekDays.Split(';');
                                                    foreach (var day in weekday)
                                                    {
                                                        switch (day)
                                                        {
                                                            case "1":
                                                                rdoRecurrencePattern.DayOfWeekMask = rdoRecurrencePattern.DayOfWeekMask | (int)rdoDayOfWeekMask.olMonday;
                                                                break;

                                                            case "2":
                                                                rdoRecurrencePattern.DayOfWeekMask = rdoRecurrencePattern.DayOfWeekMask | (int)rdoDayOfWeekMask.olTuesday;
                                                                break;

                                                            case "3":
                                                                rdoRecurrencePattern.DayOfWeekMask = rdoRecurrencePattern.DayOfWeekMask | (int)rdoDayOfWeekMask.olWednesday;
                                                                break;

                                                            case "4":
                                                                rdoRecurrencePattern.DayOfWeekMask = rdoRecurrencePattern.DayOfWeekMask | (int)rdoDayOfWeekMask.olThursday;
                                                                break;

                                                            case "5":
                                                                rdoRecurrencePattern.DayOfWeekMask = rdoRecurrencePattern.DayOfWeekMask | (int)rdoDayOfWeekMask.olFriday;
                                                                break;

                                                            case "6":
                                                                rdoRecurrencePattern.DayOfWeekMask = rdoRecurrencePattern.DayOfWeekMask | (int)rdoDayOfWeekMask.olSaturday;
                                                                break;

                                                            case "0":
                                                                rdoRecurrencePattern.DayOfWeekMask = rdoRecurrencePattern.DayOfWeekMask | (int)rdoDayOfWeekMask.olSunday;
                                                                break;
                                                        }
                                                    }


                                                }
                                            }

                                            // Same silent end-by handling as the daily case.
                                            try
                                            {
                                                if (rec.WeeklyRecurrence.EndBy == true)
                                                {
                                                    rdoRecurrencePattern.PatternEndKind = rdoRecurrenceEndKind.rekEndByDate;

                                                    if (rec.RecurrenceEndDate != DateTime.Parse("1/1/4500 12:00:00 AM") && rec.RecurrenceEndDate != DateTime.Parse("1/1/0001 12:00:00 AM"))
                                                        rdoRecurrencePattern.PatternEndDate = rec.RecurrenceEndDate;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }

                                        break;

                                    case RecType.Monthly:
                                        if (messageItem.ObjectRecurrence.MonthlyRecurrence != null)
                                        {
                                            // Nth maps to the n-th-weekday-of-month type and Day
                                            // to the plain monthly type; any other sub-type leaves
                                            // RecurrenceType as the pattern's default.
                                            if (rec.MonthlyRecurrence.RecSubType == RecSubType.Nth)
                                                rdoRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursMonthNth;
                                            else if (rec.MonthlyRecurrence.RecSubType == RecSubType.Day)
                                                rdoRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursMonthly;

                                            if (rec.MonthlyRecurrence.Interval > 0)
                                                rdoRecurrencePattern.Interval = rec.MonthlyRecurrence.Interval;

                                            // Same 1-to-999 end-after-count rule as the other
                                            // pattern types.
                                            if (rec.MonthlyRecurrence.Occurrence < 1000 && rec.MonthlyRecurrence.Occurrence > 0 && rec.MonthlyRecurrence.EndAfter == true)
                                                rdoRecurrencePattern.Occurrences = rec.MonthlyRecurrence.Occurrence;

                                            if (rec.RecurrenceStartDate != DateTime.Parse("1/1/4500 12:00:00 AM") && rec.RecurrenceStartDate != DateTime.Parse("1/1/0001 12:00:00 AM"))
                                                rdoRecurrencePattern.PatternStartDate = rec.RecurrenceStartDate;

                                            // The weekday mask and Instance are applied only in
                                            // range, mask 1 to 127 and week 1 to 5; out-of-range
                                            // values leave the pattern's own values.
                                            if (rec.MonthlyRecurrence.WeekDaysInNumber > 0 && rec.MonthlyRecurrence.WeekDaysInNumber < 128)
                                                rdoRecurrencePattern.DayOfWeekMask = rec.MonthlyRecurrence.WeekDaysInNumber;

                                            if (rec.MonthlyRecurrence.Week > 0 && rec.MonthlyRecurrence.Week < 6)
                                                rdoRecurrencePattern.Instance = rec.MonthlyRecurrence.Week;

                                            if (rec.MonthlyRecurrence.RegenerateNewTask)
                                                rdoRecurrencePattern.REgenerate = true;

                                            rdoRecurrencePattern.NoEndDate = rec.MonthlyRecurrence.NoEndDate;

                                            try
                                            {
                                                if (rec.MonthlyRecurrence.EndBy == true)
                                                {
                                                    rdoRecurrencePattern.PatternEndKind = rdoRecurrenceEndKind.rekEndByDate;

                                                    if (rec.RecurrenceEndDate != DateTime.Parse("1/1/4500 12:00:00 AM") && rec.RecurrenceEndDate != DateTime.Parse("1/1/0001 12:00:00 AM"))
                                                        rdoRecurrencePattern.PatternEndDate = rec.RecurrenceEndDate;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        break;

                                    case RecType.Yearly:
                                        if (messageItem.ObjectRecurrence.YearlyRecurrence != null)
                                        {
                                            // Both start at 0; if the helpers below do not
                                            // recognise the enum value, they stay 0.
                                            int instanceVal = 0;
                                            int weekDayVal = 0;
                                            // Same Nth versus Day choice as the monthly case,
                                            // mapped to the yearly types.
                                            if (rec.YearlyRecurrence.RecSubType == RecSubType.Nth)
                                                rdoRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursYearNth;
                                            else if (rec.YearlyRecurrence.RecSubType == RecSubType.Day)
                                                rdoRecurrencePattern.RecurrenceType = rdoRecurrenceType.olRecursYearly;

                                            if (rec.YearlyRecurrence.Occurrence < 1000 && rec.YearlyRecurrence.Occurrence > 0 && rec.YearlyRecurrence.EndAfter == true)
                                                rdoRecurrencePattern.Occurrences = rec.YearlyRecurrence.Occurrence;

                                            if (rec.RecurrenceStartDate != DateTime.Parse("1/1/4500 12:00:00 AM") && rec.RecurrenceStartDate != DateTime.Parse("1/1/0001 12:00:00 AM"))
                                                rdoRecurrencePattern.PatternStartDate = rec.RecurrenceStartDate;

                                            rdoRecurrencePattern.NoEndDate = rec.YearlyRecurrence.NoEndDate;

                                            if (rec.YearlyRecurrence.RegenerateNewTask)
                                                rdoRecurrencePattern.REgenerate = true;

                                            if (rec.YearlyRecurrence.Interval > 0)
                                                rdoRecurrencePattern.Interval = rec.YearlyRecurrence.Interval;

                                            // Int32.Parse throws on a non-numeric DayOfMonth,
                                            // which jumps to the inner catch and skips the rest of
                                            // the yearly pattern, though the item is still saved.
                                            if (!string.IsNullOrEmpty(rec.YearlyRecurrence.DayOfMonth))
                                                rdoRecurrencePattern.DayOfMonth = Int32.Parse(rec.YearlyRecurrence.DayOfMonth);

                                            // Instance is set only for 1 to 5, so an unrecognised
                                            // week leaves it unchanged.
                                            setInstanceValue(ref instanceVal, rec.YearlyRecurrence.WeekEnum);
                                            if (instanceVal > 0 && instanceVal < 6)
                                                rdoRecurrencePattern.Instance = instanceVal;

                                            // Unlike Instance, the mask is written even when it is
                                            // 0, i.e. when setWeekDayValue matched no case.
                                            setWeekDayValue(ref weekDayVal, rec.YearlyRecurrence.WeekDaysEnum);
                                            rdoRecurrencePattern.DayOfWeekMask = weekDayVal;

                                            try
                                            {
                                                if (rec.YearlyRecurrence.EndBy == true)
                                                {
                                                    rdoRecurrencePattern.PatternEndKind = rdoRecurrenceEndKind.rekEndByDate;

                                                    if (rec.RecurrenceEndDate != DateTime.Parse("1/1/4500 12:00:00 AM") && rec.RecurrenceEndDate != DateTime.Parse("1/1/0001 12:00:00 AM"))
                                                        rdoRecurrencePattern.PatternEndDate = rec.RecurrenceEndDate;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // Used for items that already carry a RecurrenceState string: it is
                            // written unchanged to a named property, and any failure is ignored.
                            try
                            {
                                if (!string.IsNullOrEmpty(messageItem.RecurrenceState))
                                    rdoItem["http://schemas.microsoft.com/mapi/id/{00062003-0000-0000-C000-000000000046}/81160102"] = messageItem.RecurrenceState;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                catch (Exception m2DataEx)
                {
                    // Logs the failure and falls through to saving, so a partly copied task is
                    // still written.
                    m_objLogFile.LogError("RedemptionWriter", methodName, " Exception :" + m2DataEx);
                }
                // Written outside the inner try, so a failure here reaches the outer catch and the
                // item is never saved.
                rdoItem["http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/8503000B"] = messageItem.ReminderSet;

                // Save to PST
                while (DiskFullContinue)
                {
                    // Retry loop: each pass tries Save, and success breaks out. DiskFullContinue
                    // is shared class state; if it is false before the first pass, Save is never
                    // attempted and the method returns false.
                    try
                    {
                        rdoItem.Save();
                        bIsSaveSuccessful = true;
                        break;
                    }
                    catch (Exception ex)
                    {
                        // A message containing 0x8004060C recomputes m_PSTMaxFileSize and sets
                        // m_MaxSizeExided for other code in the class, with errors in that step
                        // ignored. That message alone still reaches the else branch below, so it
                        // is logged and the loop ends with false.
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

                        // Only a not-enough-disk error keeps the loop going:
                        // RaiseOnExportDriveFull is raised and Save is tried again while
                        // DiskFullContinue stays true. Every other error is logged and ends the
                        // loop.
                        if (ex.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                        {
                            RaiseOnExportDriveFull();
                        }
                        else
                        {
                            m_objLogFile.LogError("RedemptionWriter", methodName, ex);
                            bIsSaveSuccessful = false;
                            break;
                        }
                        bIsSaveSuccessful = false;
                    }
                }
            }
            catch (Exception exUnhandled)
            {
                // Unhandled failures are logged; a not-enough-disk message here also raises the
                // drive-full notification, but nothing is retried.
                if (exUnhandled.Message.Contains("MAPI_E_NOT_ENOUGH_DISK"))
                {
                    RaiseOnExportDriveFull();
                }
                bIsSaveSuccessful = false;
                m_objLogFile.LogError("RedemptionWriter", methodName, " Exception :" + exUnhandled);
            }
            finally
            {
                // Folder and item are released whatever the outcome, and nulled so they cannot be
                // touched again in this call.
                if (rdoFolder != null)
                {
                    Marshal.ReleaseComObject(rdoFolder);
                    rdoFolder = null;
                }
                if (rdoItem != null)
                {
                    Marshal.ReleaseComObject(rdoItem);
                    rdoItem = null;
                }
                messageItem = null;
            }
            return bIsSaveSuccessful;
        }

        /// <summary>
        /// Turns a WeekDays value into a day-of-week bit mask: Sunday 1, Monday 2, doubling up to
        /// Saturday 64. Combined values add bits: WeekDay and WeekOfDays give 62 (2+4+8+16+32,
        /// Monday to Friday) and WeekEndDay gives 65 (1+64, Sunday and Saturday). An unmatched
        /// value leaves p_WeekDayValue unchanged, so callers start from 0. Errors are logged under
        /// this method's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setWeekDayValue(ref int p_WeekDayValue, WeekDays p_WeekDay)
        {
            try
            {
                switch (p_WeekDay)
                {
                    case WeekDays.Sun:
                        p_WeekDayValue = 1;
                        break;

                    case WeekDays.Mon:
                        p_WeekDayValue = 2;
                        break;

                    case WeekDays.Tue:
                        p_WeekDayValue = 4;
                        break;

                    case WeekDays.Wed:
                        p_WeekDayValue = 8;
                        break;

                    case WeekDays.Thu:
                        p_WeekDayValue = 16;
                        break;

                    case WeekDays.Fri:
                        p_WeekDayValue = 32;
                        break;

                    case WeekDays.Sat:
                        p_WeekDayValue = 64;
                        break;

                    case WeekDays.WeekOfDays:
                        p_WeekDayValue = 62;
                        break;

                    case WeekDays.WeekDay:
                        p_WeekDayValue = 62;
                        break;

                    case WeekDays.WeekEndDay:
                        p_WeekDayValue = 65;
                        break;

                    default:
                        break;
                }
            }
            catch (Exception m2DataEx)
            {
                m_objLogFile.LogError("RedemptionWriter", "setWeekDayValue", m2DataEx);
            }
        }

        /// <summary>
        /// Maps a Weeks value to the 1-based instance of a weekday within a month: First to Fourth
        /// give 1 to 4 and Last gives 5. Any other value leaves p_intInstanceValue as it was; the
        /// yearly caller starts from 0 and ignores 0. Errors are logged under this method's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setInstanceValue(ref int p_intInstanceValue, Weeks p_Week)
        {
            try
            {
                switch (p_Week)
                {
                    case Weeks.First:
                        p_intInstanceValue = 1;
                        break;

                    case Weeks.Second:
                        p_intInstanceValue = 2;
                        break;

                    case Weeks.Third:
                        p_intInstanceValue = 3;
                        break;

                    case Weeks.Fourth:
                        p_intInstanceValue = 4;
                        break;

                    case Weeks.Last:
                        p_intInstanceValue = 5;
                        break;

                    default:
                        break;
                }
            }
            catch (Exception m2DataEx)
            {
                m_objLogFile.LogError("RedemptionWriter", "setInstanceValue", m2DataEx);
            }
        }
        #endregion
        #endregion
    }
}

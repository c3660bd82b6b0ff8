/*
 * Gathers the fields that TaskItem, NoteItem and JournalItem share, so each of those classes
 * declares only its own. It inherits attachments, the deletion flag and the item kind from
 * GenericMessageItem. GenericMessageItem.Clone copies only properties declared on a type the
 * target also has: cloning a TaskItem into a NoteItem copies these fields and the
 * GenericMessageItem ones, but no TaskItem field.
 */
using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>The Outlook item properties that contacts, tasks, notes and journal entries all carry.</summary>
    public class OutlookItem : GenericMessageItem
    {
        public bool AlternateRecipientAllowed { get; set; }
        public bool AutoForwarded { get; set; }
        /// <summary>
        /// Recipients are kept as single text strings, as in Mail.
        /// </summary>
        public string BCC { get; set; }
        public string Body { get; set; }
        public string CC { get; set; }
        public string Categories { get; set; }
        public string Companies { get; set; }
        public string ConversationTopic { get; set; }
        /// <summary>
        /// A DateTime field that was never set holds DateTime.MinValue. Nothing here records which
        /// fields were actually read.
        /// </summary>
        public DateTime DeferredDeliveryTime { get; set; }
        public bool DownloadPictures { get; set; }
        public DateTime ExpiryTime { get; set; }
        public DateTime FlagDueBy { get; set; }
        public int FlagIcon { get; set; }
        public string FlagRequest { get; set; }
        public int FlagStatus { get; set; }
        public string HTMLBody { get; set; }
        public bool HidePaperClip { get; set; }
        /// <summary>
        /// Importance, Sensitivity, FlagStatus and FlagIcon are plain ints with no range check, so
        /// any value can be stored.
        /// </summary>
        public int Importance { get; set; }
        public int InternetCodepage { get; set; }
        public string Mileage { get; set; }
        public bool NoAging { get; set; }
        public bool OriginatorDeliveryReportRequested { get; set; }
        public string RTFBody { get; set; }
        public bool ReadReceiptRequested { get; set; }
        public string ReceivedByEntryID { get; set; }
        public string ReceivedByName { get; set; }
        public string ReceivedOnBehalfOfEntryID { get; set; }
        public string ReceivedOnBehalfOfName { get; set; }
        public DateTime ReceivedTime { get; set; }
        public bool RecipientReassignmentProhibited { get; set; }
        public bool ReminderOverrideDefault { get; set; }
        public bool ReminderPlaySound { get; set; }
        public bool ReminderSet { get; set; }
        public string ReminderSoundFile { get; set; }
        public DateTime ReminderTime { get; set; }
        /// <summary>
        /// The sender and sent-on-behalf-of details each come as a name, an address, an address
        /// type and an entry ID, stored as given.
        /// </summary>
        public string SenderEmailAddress { get; set; }
        public string SenderEmailType { get; set; }
        public string SenderEntryID { get; set; }
        public string SenderName { get; set; }
        public int Sensitivity { get; set; }
        public DateTime SentOn { get; set; }
        public string SentOnBehalfOfEmailAddress { get; set; }
        public string SentOnBehalfOfEmailType { get; set; }
        public string SentOnBehalfOfEntryID { get; set; }
        public string SentOnBehalfOfName { get; set; }
        /// <summary>
        /// Size is a long here, while Mail.Size is an int, so code that copies a size from here
        /// into a Mail needs a cast.
        /// </summary>
        public long Size { get; set; }
        public string Subject { get; set; }
        public string To { get; set; }
        public bool UnRead { get; set; }
        public string VotingOptions { get; set; }
        public string VotingResponse { get; set; }
    }
}

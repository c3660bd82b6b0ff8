/*
 * Holds one calendar item's fields as plain settable properties. Attachments, the deletion flag
 * and the item kind are inherited from GenericMessageItem. It does no work of its own; whichever
 * reader fills it supplies every value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    public class AppointmentItem : GenericMessageItem
    {
        public bool AllDayEvent { get; set; }
        /// <summary>
        /// strCalendarID of AppointmentID reads and writes the inherited m_strItemID, so both names
        /// hold one value. Its unique ID joins the reader, mailbox, folder and item IDs.
        /// </summary>
        public AppointmentID Appointment_ID { get; set; }
        public string BCC { get; set; }
        public string Body { get; set; }
        public int BusyStatus { get; set; }
        public string CC { get; set; }
        public string Categories { get; set; }
        public DateTime ClipEnd { get; set; }
        public DateTime ClipStart { get; set; }
        public DateTime CreationTime { get; set; }
        public int Duration { get; set; }
        public DateTime End { get; set; }
        public string HTMLBody { get; set; }
        public string ICSPath { get; set; }
        public int Importance { get; set; }
        public int InternetCodepage { get; set; }
        public bool IsRecurring { get; set; }
        public string Location { get; set; }
        public string MD5 { get; set; }
        public string MessageClass { get; set; }
        public string RTFBody { get; set; }
        public string RecurrenceString { get; set; }
        public DateTime ReminderTime { get; set; }
        public string SHA1 { get; set; }
        public string SenderName { get; set; }
        public bool Sent { get; set; }
        public DateTime SentOn { get; set; }
        public long Size { get; set; }
        public DateTime Start { get; set; }
        public string Subject { get; set; }
        public string To { get; set; }
        public bool UnRead { get; set; }
        /// <summary>
        /// m_TagList starts as an empty list, so callers can add tags without a null check unless
        /// it is set to null.
        /// </summary>
        public List<string> m_TagList { get; set; } = new List<string>();
    }
}

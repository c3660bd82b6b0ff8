/*
 * Holds a journal entry: the common fields from OutlookItem plus its start, end, duration,
 * contacts and document flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    public class JournalItem : OutlookItem
    {
        public string BillingInformation { get; set; }
        public int BodyFormat { get; set; }
        public string ContactNames { get; set; }
        public string Contacts { get; set; }
        public DateTime CreationTime { get; set; }
        public bool DeleteAfterSubmit { get; set; }
        public bool DocPosted { get; set; }
        public bool DocPrinted { get; set; }
        public bool DocRouted { get; set; }
        public bool DocSaved { get; set; }
        public int Duration { get; set; }
        public DateTime End { get; set; }
        public string EntryID { get; set; }
        /// <summary>
        /// JournalID adds nothing to ItemID, so the unique ID here is the reader, mailbox, folder
        /// and item IDs joined by underscores.
        /// </summary>
        public JournalID Journal_ID { get; set; }
        public bool Private { get; set; }
        public DateTime Start { get; set; }
        public string Type { get; set; }
        public string TypeDescription { get; set; }
    }
}

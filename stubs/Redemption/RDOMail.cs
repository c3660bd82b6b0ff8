// Stand-in for Redemption's RDOMail (and the IRDOMail view of it), RDOAttachments / RDOAttachment,
// RDORecipients, RDOUserProperties, RDOAddressBook / RDOAddressEntry (Outlook MAPI over COM, not present
// here). An item keeps its properties by name until Save appends it, with them, to the store file;
// Import reads an RFC 822 message through MimeKit (and vCard / iCalendar text), SaveAs writes a .msg
// through MimeKit and MsgKit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using MimeKit;

namespace Redemption
{
    /// <summary>The message members that IRDODistListItem extends.</summary>
    public interface IRDOMail
    {
        string Subject { get; set; }
        RDOAttachments Attachments { get; }
        void Save();
        void SaveAs(string Path, object Type);
    }

    public partial class RDOMail : IRDOMail
    {
        private static readonly string[] s_arrMessageClasses = { "IPM.Note", "IPM.Appointment", "IPM.Contact", "IPM.Task", "IPM.Activity", "IPM.StickyNote", "IPM.Post", "IPM.DistList" };

        internal readonly Dictionary<string, object> m_dictProperties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        internal RDOFolder m_objFolder;
        internal rdoItemType m_objKind;
        private string m_strID;
        private int m_iSize;
        private RDOAttachments m_objAttachments;
        private RDORecipients m_objRecipients;
        private RDOUserProperties m_objUserProperties;

        internal static RDOMail Create(RDOFolder p_objFolder, rdoItemType p_objKind)
        {
            RDOMail l_objItem;
            switch (p_objKind)
            {
                case rdoItemType.olAppointmentItem: l_objItem = new RDOAppointmentItem(); break;
                case rdoItemType.olContactItem: l_objItem = new RDOContactItem(); break;
                case rdoItemType.olTaskItem: l_objItem = new RDOTaskItem(); break;
                case rdoItemType.olJournalItem: l_objItem = new RDOJournalItem(); break;
                case rdoItemType.olNoteItem: l_objItem = new RDONoteItem(); break;
                case rdoItemType.olDistributionListItem: l_objItem = new RDODistListItem(); break;
                default: l_objItem = new RDOMail(); break;
            }
            l_objItem.m_objFolder = p_objFolder;
            l_objItem.m_objKind = p_objKind;
            l_objItem.m_dictProperties["MessageClass"] = s_arrMessageClasses[(int)p_objKind];
            l_objItem.m_dictProperties["UnRead"] = true;
            return l_objItem;
        }

        /// <summary>An item as its last record in the store file holds it.</summary>
        internal static RDOMail Load(RDOFolder p_objFolder, XElement p_objRecord)
        {
            RDOMail l_objItem = Create(p_objFolder, (rdoItemType)(int)p_objRecord.Attribute("kind"));
            l_objItem.m_strID = (string)p_objRecord.Attribute("id");
            l_objItem.m_iSize = System.Text.Encoding.UTF8.GetByteCount(PstFile.ToLine(p_objRecord));
            foreach (XElement l_objProperty in p_objRecord.Elements("p"))
                l_objItem.m_dictProperties[(string)l_objProperty.Attribute("n")] = PstFile.Value(l_objProperty);
            foreach (XElement l_objAttachment in p_objRecord.Elements("att"))
                l_objItem.Attachments.m_lstAttachments.Add(RDOAttachment.Load(l_objAttachment));
            foreach (XElement l_objRecipient in p_objRecord.Elements("rcp"))
                l_objItem.Recipients.m_lstRecipients.Add(new RDORecipient { Name = (string)l_objRecipient.Attribute("name"), Address = (string)l_objRecipient.Attribute("address"), Type = (int)l_objRecipient.Attribute("type") });
            foreach (XElement l_objUserProperty in p_objRecord.Elements("up"))
                l_objItem.UserProperties.m_lstProperties.Add(new RDOUserProperty { Name = (string)l_objUserProperty.Attribute("n"), Type = (rdoUserPropertyType)(int)l_objUserProperty.Attribute("type"), Value = PstFile.Value(l_objUserProperty) });
            l_objItem.LoadParts(p_objRecord);
            return l_objItem;
        }

        /// <summary>Kind-specific parts of the record (recurrence, members).</summary>
        internal virtual void LoadParts(XElement p_objRecord) { }

        internal virtual void SaveParts(XElement p_objRecord) { }

        protected T Get<T>([CallerMemberName] string p_strName = null)
        {
            object l_objValue;
            if (!m_dictProperties.TryGetValue(p_strName, out l_objValue) || l_objValue == null)
                return default(T);
            if (l_objValue is T)
                return (T)l_objValue;
            Type l_objType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (l_objType.IsEnum)
                return (T)Enum.ToObject(l_objType, Convert.ToInt32(l_objValue));
            return (T)Convert.ChangeType(l_objValue, l_objType, System.Globalization.CultureInfo.InvariantCulture);
        }

        protected void Set(object p_objValue, [CallerMemberName] string p_strName = null)
        {
            m_dictProperties[p_strName] = p_objValue;
        }

        internal object GetProperty(string p_strName)
        {
            object l_objValue;
            m_dictProperties.TryGetValue(p_strName, out l_objValue);
            return l_objValue;
        }

        internal static string FilterText(object p_objValue)
        {
            return p_objValue is DateTime ? ((DateTime)p_objValue).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(p_objValue);
        }

        /// <summary>Any property by name or MAPI tag / named-property URL (the Fields collection).</summary>
        public object this[object PropTag]
        {
            // Here tags and names are plain string keys of one dictionary. A MAPI tag and the
            // matching named property (a subject tag and Subject) are therefore separate entries,
            // and an integer tag becomes its decimal text; in Redemption both routes reach the
            // same MAPI property.
            get { return GetProperty(Convert.ToString(PropTag)); }
            set { m_dictProperties[Convert.ToString(PropTag)] = value; }
        }

        public object Parent { get { return m_objFolder; } }

        /// <summary>Bytes the item takes in the store (0 until saved).</summary>
        public int Size { get { return m_iSize; } }

        /// <summary>The message class; MAPI keeps the item kind's class when an empty one is set.</summary>
        public string MessageClass
        {
            get { return Get<string>(); }
            set { if (!string.IsNullOrEmpty(value)) Set(value); }
        }

        public RDOAttachments Attachments { get { return m_objAttachments ?? (m_objAttachments = new RDOAttachments()); } }

        public RDORecipients Recipients { get { return m_objRecipients ?? (m_objRecipients = new RDORecipients()); } }

        public RDOUserProperties UserProperties { get { return m_objUserProperties ?? (m_objUserProperties = new RDOUserProperties()); } }

        public RDOAddressEntry Sender
        {
            get { return new RDOAddressEntry { Name = SenderName, Address = SenderEmailAddress, Type = SenderEmailType }; }
            set { SenderName = value.Name; SenderEmailAddress = value.Address; SenderEmailType = value.Type; SenderEntryID = value.ID; }
        }

        public RDOAddressEntry SentOnBehalfOf
        {
            get { return new RDOAddressEntry { Name = SentOnBehalfOfName, Address = SentOnBehalfOfEmailAddress, Type = SentOnBehalfOfEmailType }; }
            set { SentOnBehalfOfName = value.Name; SentOnBehalfOfEmailAddress = value.Address; SentOnBehalfOfEmailType = value.Type; SentOnBehalfOfEntryID = value.ID; }
        }

        /// <summary>Writes the item, with its properties, attachments and recipients, to the store file.</summary>
        public void Save()
        {
            PstFile l_objFile = m_objFolder.m_objFile;
            XElement l_objRecord = new XElement("item", new XAttribute("id", m_strID ?? l_objFile.NewID("I")), new XAttribute("folder", m_objFolder.m_strID), new XAttribute("kind", (int)m_objKind));
            foreach (KeyValuePair<string, object> l_objProperty in m_dictProperties.Where(p => p.Value != null))
                l_objRecord.Add(PstFile.Property("p", l_objProperty.Key, l_objProperty.Value));
            foreach (RDOAttachment l_objAttachment in Attachments.m_lstAttachments)
                l_objRecord.Add(l_objAttachment.ToRecord());
            foreach (RDORecipient l_objRecipient in Recipients.m_lstRecipients)
                l_objRecord.Add(new XElement("rcp", new XAttribute("name", l_objRecipient.Name ?? string.Empty), new XAttribute("address", l_objRecipient.Address ?? string.Empty), new XAttribute("type", l_objRecipient.Type)));
            foreach (RDOUserProperty l_objUserProperty in UserProperties.m_lstProperties)
            {
                XElement l_objUserRecord = PstFile.Property("up", l_objUserProperty.Name, l_objUserProperty.Value ?? string.Empty);
                l_objUserRecord.Add(new XAttribute("type", (int)l_objUserProperty.Type));
                l_objRecord.Add(l_objUserRecord);
            }
            SaveParts(l_objRecord);
            // The record goes to this stub's own store file, where Redemption writes the message
            // to a MAPI message store.
            l_objFile.SaveItem(l_objRecord);
            m_strID = (string)l_objRecord.Attribute("id");
            m_iSize = System.Text.Encoding.UTF8.GetByteCount(PstFile.ToLine(l_objRecord));
        }
        public bool AlternateRecipientAllowed { get { return Get<bool>(); } set { Set(value); } }
        public bool AutoForwarded { get { return Get<bool>(); } set { Set(value); } }
        public string BCC { get { return Get<string>(); } set { Set(value); } }
        public string BillingInformation { get { return Get<string>(); } set { Set(value); } }
        public string Body { get { return Get<string>(); } set { Set(value); } }
        public int BodyFormat { get { return Get<int>(); } set { Set(value); } }
        public string CC { get { return Get<string>(); } set { Set(value); } }
        public string Categories { get { return Get<string>(); } set { Set(value); } }
        public string Companies { get { return Get<string>(); } set { Set(value); } }
        public string ConversationTopic { get { return Get<string>(); } set { Set(value); } }
        public DateTime DeferredDeliveryTime { get { return Get<DateTime>(); } set { Set(value); } }
        public bool DeleteAfterSubmit { get { return Get<bool>(); } set { Set(value); } }
        public bool DownloadPictures { get { return Get<bool>(); } set { Set(value); } }
        public DateTime ExpiryTime { get { return Get<DateTime>(); } set { Set(value); } }
        public DateTime FlagDueBy { get { return Get<DateTime>(); } set { Set(value); } }
        public int FlagIcon { get { return Get<int>(); } set { Set(value); } }
        public string FlagRequest { get { return Get<string>(); } set { Set(value); } }
        public int FlagStatus { get { return Get<int>(); } set { Set(value); } }
        public string HTMLBody { get { return Get<string>(); } set { Set(value); } }
        public bool HidePaperClip { get { return Get<bool>(); } set { Set(value); } }
        public int Importance { get { return Get<int>(); } set { Set(value); } }
        public int InternetCodepage { get { return Get<int>(); } set { Set(value); } }
        public string Mileage { get { return Get<string>(); } set { Set(value); } }
        public bool NoAging { get { return Get<bool>(); } set { Set(value); } }
        public bool OriginatorDeliveryReportRequested { get { return Get<bool>(); } set { Set(value); } }
        public string RTFBody { get { return Get<string>(); } set { Set(value); } }
        public bool ReadReceiptRequested { get { return Get<bool>(); } set { Set(value); } }
        public string ReceivedByEntryID { get { return Get<string>(); } set { Set(value); } }
        public string ReceivedByName { get { return Get<string>(); } set { Set(value); } }
        public string ReceivedOnBehalfOfEntryID { get { return Get<string>(); } set { Set(value); } }
        public string ReceivedOnBehalfOfName { get { return Get<string>(); } set { Set(value); } }
        public DateTime ReceivedTime { get { return Get<DateTime>(); } set { Set(value); } }
        public bool RecipientReassignmentProhibited { get { return Get<bool>(); } set { Set(value); } }
        public bool ReminderOverrideDefault { get { return Get<bool>(); } set { Set(value); } }
        public bool ReminderPlaySound { get { return Get<bool>(); } set { Set(value); } }
        public bool ReminderSet { get { return Get<bool>(); } set { Set(value); } }
        public string ReminderSoundFile { get { return Get<string>(); } set { Set(value); } }
        public DateTime ReminderTime { get { return Get<DateTime>(); } set { Set(value); } }
        public string SenderEmailAddress { get { return Get<string>(); } set { Set(value); } }
        public string SenderEmailType { get { return Get<string>(); } set { Set(value); } }
        public string SenderEntryID { get { return Get<string>(); } set { Set(value); } }
        public string SenderName { get { return Get<string>(); } set { Set(value); } }
        public int Sensitivity { get { return Get<int>(); } set { Set(value); } }
        public bool Sent { get { return Get<bool>(); } set { Set(value); } }
        public DateTime SentOn { get { return Get<DateTime>(); } set { Set(value); } }
        public string SentOnBehalfOfEmailAddress { get { return Get<string>(); } set { Set(value); } }
        public string SentOnBehalfOfEmailType { get { return Get<string>(); } set { Set(value); } }
        public string SentOnBehalfOfEntryID { get { return Get<string>(); } set { Set(value); } }
        public string SentOnBehalfOfName { get { return Get<string>(); } set { Set(value); } }
        public string Subject { get { return Get<string>(); } set { Set(value); } }
        public string To { get { return Get<string>(); } set { Set(value); } }
        public bool UnRead { get { return Get<bool>(); } set { Set(value); } }
        public string VotingOptions { get { return Get<string>(); } set { Set(value); } }
        public string VotingResponse { get { return Get<string>(); } set { Set(value); } }
    }
}

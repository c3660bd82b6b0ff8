// Stand-in for Redemption's RDOAttachments / IRDOAttachments / RDOAttachment, RDORecipients / RDORecipient,
// RDOUserProperties / RDOUserProperty, RDOAddressBook / RDOAddressEntry(ies) (Outlook MAPI over COM, not
// present here): the parts of an item, kept with it in the store file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Redemption
{
    /// <summary>
    /// Keeps an item's attachments, recipients and user properties in plain lists; attachments are
    /// written to and read back from XML records with their bytes as base64, and one-off address
    /// entry IDs are built from and parsed back to name, type and address.
    /// </summary>
    public interface IRDOAttachments : IEnumerable
    {
        RDOAttachment Add(object Source, object Type = null, object Position = null, object DisplayName = null);
    }

    public class RDOAttachments : IRDOAttachments
    {
        internal readonly List<RDOAttachment> m_lstAttachments = new List<RDOAttachment>();

        public int Count { get { return m_lstAttachments.Count; } }

        /// <summary>Attaches the file Source (its bytes are kept with the item); Type is an rdoAttachmentType.</summary>
        public RDOAttachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            // Source is only taken as a file path whose bytes are read at once; the real Add also
            // accepts an item or attachment object, which this stub would turn into a string and
            // try to read as a path.
            string l_strPath = Convert.ToString(Source);
            string l_strFileName = l_strPath.Substring(Math.Max(l_strPath.LastIndexOf('/'), l_strPath.LastIndexOf('\\')) + 1);
            RDOAttachment l_objAttachment = new RDOAttachment
            {
                FileName = l_strFileName,
                DisplayName = string.IsNullOrEmpty(DisplayName as string) ? l_strFileName : (string)DisplayName,
                Type = Type == null || Type == System.Type.Missing ? rdoAttachmentType.olByValue : (rdoAttachmentType)Convert.ToInt32(Type),
                Position = Position == null || Position == System.Type.Missing ? 0 : Convert.ToInt32(Position),
                Data = File.ReadAllBytes(l_strPath),
            };
            m_lstAttachments.Add(l_objAttachment);
            return l_objAttachment;
        }

        /// <summary>An attachment by 1-based index.</summary>
        public RDOAttachment Item(object Index) { return m_lstAttachments[Convert.ToInt32(Index) - 1]; }

        [System.Runtime.CompilerServices.IndexerName("_Item")]
        public RDOAttachment this[object Index] { get { return Item(Index); } }

        public void Remove(object Index) { m_lstAttachments.RemoveAt(Convert.ToInt32(Index) - 1); }

        public void Clear() { m_lstAttachments.Clear(); }

        public IEnumerator GetEnumerator() { return m_lstAttachments.GetEnumerator(); }
    }

    public class RDOAttachment
    {
        public string FileName { get; set; }
        public string DisplayName { get; set; }
        public rdoAttachmentType Type { get; set; }
        public int Position { get; set; }
        internal byte[] Data;

        /// <summary>Commits the attachment to its item; it reaches the store when the item is saved.</summary>
        public void Save() { }

        internal XElement ToRecord()
        {
            return new XElement("att", new XAttribute("file", FileName ?? string.Empty), new XAttribute("name", DisplayName ?? string.Empty),
                new XAttribute("type", (int)Type), new XAttribute("pos", Position), Convert.ToBase64String(Data ?? new byte[0]));
        }

        internal static RDOAttachment Load(XElement p_objRecord)
        {
            return new RDOAttachment
            {
                FileName = (string)p_objRecord.Attribute("file"), DisplayName = (string)p_objRecord.Attribute("name"),
                Type = (rdoAttachmentType)(int)p_objRecord.Attribute("type"), Position = (int)p_objRecord.Attribute("pos"), Data = Convert.FromBase64String(p_objRecord.Value),
            };
        }
    }

    public class RDORecipients
    {
        internal readonly List<RDORecipient> m_lstRecipients = new List<RDORecipient>();

        /// <summary>Adds a To recipient: "Name &lt;address&gt;" or an address.</summary>
        public RDORecipient Add(object Name)
        {
            string l_strText = Convert.ToString(Name).Trim();
            int l_iOpen = l_strText.IndexOf('<');
            RDORecipient l_objRecipient = l_iOpen < 0
                ? new RDORecipient { Name = l_strText, Address = l_strText.Contains("@") ? l_strText : null, Type = 1 }
                : new RDORecipient { Name = l_strText.Substring(0, l_iOpen).Trim().Trim('"'), Address = l_strText.Substring(l_iOpen + 1).TrimEnd('>').Trim(), Type = 1 };
            m_lstRecipients.Add(l_objRecipient);
            return l_objRecipient;
        }
    }

    public class RDORecipient
    {
        public string Name { get; set; }
        public string Address { get; set; }
        /// <summary>1 To, 2 CC, 3 BCC.</summary>
        public int Type { get; set; }
    }

    public class RDOUserProperties : IRDOUserProperties
    {
        internal readonly List<RDOUserProperty> m_lstProperties = new List<RDOUserProperty>();

        public RDOUserProperty Add(string Name, rdoUserPropertyType Type, object AddToFolderFields = null, object DisplayFormat = null)
        {
            RDOUserProperty l_objProperty = Find(Name);
            if (l_objProperty == null)
                m_lstProperties.Add(l_objProperty = new RDOUserProperty { Name = Name });
            l_objProperty.Type = Type;
            return l_objProperty;
        }

        public RDOUserProperty Find(string Name, object Custom = null)
        {
            return m_lstProperties.FirstOrDefault(p => string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator GetEnumerator() { return m_lstProperties.GetEnumerator(); }
    }

    public class RDOUserProperty
    {
        public string Name { get; set; }
        public rdoUserPropertyType Type { get; set; }
        public object Value { get; set; }
    }

    /// <summary>One-off address entries: the entry ID carries name, address type and address.</summary>
    public class RDOAddressBook
    {
        private const string ONE_OFF_PREFIX = "00000000812B1FA4BEA310199D6E00DD010F5402";

        public string CreateOneOffEntryID(string Name, string AddressType, string Address, bool SendRichInfo = false, bool Unicode = true)
        {
            // SendRichInfo and Unicode are ignored and the text is always UTF-16, whereas in the
            // real address book they set the entry ID's flags and encoding.
            byte[] l_arrBytes = Encoding.Unicode.GetBytes(Name + "\0" + AddressType + "\0" + Address + "\0");
            return ONE_OFF_PREFIX + BitConverter.ToString(l_arrBytes).Replace("-", string.Empty);
        }

        public RDOAddressEntry GetAddressEntryFromID(string EntryID)
        {
            // Only entry IDs made by CreateOneOffEntryID resolve here; the real address book also
            // resolves entries of other kinds.
            if (EntryID == null || !EntryID.StartsWith(ONE_OFF_PREFIX))
                throw new System.Runtime.InteropServices.COMException("MAPI_E_UNKNOWN_ENTRYID (0x80040201)", unchecked((int)0x80040201));
            string l_strHex = EntryID.Substring(ONE_OFF_PREFIX.Length);
            byte[] l_arrBytes = Enumerable.Range(0, l_strHex.Length / 2).Select(i => Convert.ToByte(l_strHex.Substring(i * 2, 2), 16)).ToArray();
            string[] l_arrParts = Encoding.Unicode.GetString(l_arrBytes).Split('\0');
            return new RDOAddressEntry { Name = l_arrParts[0], Type = l_arrParts[1], Address = l_arrParts[2], ID = EntryID };
        }
    }

    public class RDOAddressEntry
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public string Type { get; set; }
        public string ID { get; set; }
    }

    public class RDOAddressEntries
    {
        internal readonly List<RDOAddressEntry> m_lstEntries = new List<RDOAddressEntry>();

        public RDOAddressEntry Item(object Index) { return m_lstEntries[Convert.ToInt32(Index) - 1]; }
    }
}

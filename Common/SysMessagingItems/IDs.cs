/*
 * Builds nested IDs: a folder ID wraps a mailbox ID (which holds a reader ID), an item ID wraps a
 * folder ID, and an attachment ID wraps an item ID. Each level's unique string adds an underscore
 * and its own part to the string of the level above. An attachment's unique ID therefore names its
 * reader, mailbox, folder, item and attachment.
 */
namespace TORTEZA.SysMessagingItems
{
    public class MailboxID
    {
        public string m_strReaderID { get; set; }
        public string m_strMailboxID { get; set; }
    }

    public class FolderID
    {
        public MailboxID m_objMailboxId { get; set; }
        public string m_strFolderID { get; set; }

        public string GetUniqueFolderID()
        {
            // Example: reader "R1", mailbox "M2" and folder "F3" give "R1_M2_F3". A null
            // m_objMailboxId throws; null strings inside become empty text.
            return m_objMailboxId.m_strReaderID + "_" + m_objMailboxId.m_strMailboxID + "_" + m_strFolderID;
        }
    }

    public class ItemID
    {
        public FolderID m_objFolderID { get; set; }
        public string m_strItemID { get; set; }

        public string GetUniqueID()
        {
            // Adds "_" and the item ID, e.g. "R1_M2_F3_I4". m_objFolderID must be set.
            return m_objFolderID.GetUniqueFolderID() + "_" + m_strItemID;
        }
    }

    public class MailID : ItemID
    {
        /// <summary>
        /// Only another name for m_strItemID; setting either one changes both.
        /// </summary>
        public string m_strMailID { get { return m_strItemID; } set { m_strItemID = value; } }
    }

    public class AppointmentID : ItemID
    {
        public string strCalendarID { get { return m_strItemID; } set { m_strItemID = value; } }
    }

    public class ContactID : ItemID { }

    public class JournalID : ItemID { }

    public class NoteID : ItemID { }

    public class TaskID : ItemID { }

    public class DocumentID : ItemID
    {
        public string GetUniqueDocumentId()
        {
            return GetUniqueID();
        }
    }

    public class AttachmentID
    {
        public ItemID m_objItemID { get; set; }
        public IPMClassType m_objItemType { get; set; }
        public string m_strAttachmentID { get; set; }

        public AttachmentID() { }

        /// <summary>
        /// Builds the whole chain at once, so GetUniqueID works straight away;
        /// ("R1","M2","F3","I4","A5") gives "R1_M2_F3_I4_A5". m_objItemType stays at its default,
        /// MAIL.
        /// </summary>
        public AttachmentID(string p_strReaderID, string p_strMailboxID, string p_strFolderID, string p_strItemID, string p_strAttachmentID)
        {
            m_objItemID = new ItemID
            {
                m_objFolderID = new FolderID { m_objMailboxId = new MailboxID { m_strReaderID = p_strReaderID, m_strMailboxID = p_strMailboxID }, m_strFolderID = p_strFolderID },
                m_strItemID = p_strItemID
            };
            m_strAttachmentID = p_strAttachmentID;
        }

        public string GetUniqueID()
        {
            return m_objItemID.GetUniqueID() + "_" + m_strAttachmentID;
        }
    }
}

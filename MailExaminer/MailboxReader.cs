/*
 * Turns a folder tree on disk into a Mailbox. Read walks the top-level subfolders, and ReadFolder
 * recurses depth-first in case-insensitive name order, adding each folder to the flat Folders list
 * before its children, so a parent always comes before its children. Each file goes through
 * ReadItem, which picks a parser by extension. SetID then stamps the item and its attachments with
 * IDs built from the folder's relative path and the file name. A file whose reading throws is
 * recorded in Rejected with the exception message, and the read goes on. XML items are built by
 * reflection: ReadObject and ReadValue recurse over child elements, mapping each one to a writable
 * property of a model type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using MimeKit;
using TORTEZA.SysMessagingItems;

namespace MailExaminer
{
    /// <summary>A mailbox read from disk: its folders in tree order, and the items of each folder.</summary>
    public class Mailbox
    {
        public string RootPath;
        /// <summary>
        /// Reader part is READER_ID; the mailbox part is the root folder's name, which also starts
        /// every folder's m_folderPath.
        /// </summary>
        public MailboxID ID;
        public List<Folder> Folders = new List<Folder>();
        /// <summary>
        /// One list per folder, in file-name order; a folder with no readable files still gets an
        /// empty list.
        /// </summary>
        public Dictionary<Folder, List<GenericMessageItem>> Items = new Dictionary<Folder, List<GenericMessageItem>>();
        /// <summary>Files that could not be read as items, with the reason.</summary>
        public Dictionary<string, string> Rejected = new Dictionary<string, string>();
    }

    /// <summary>
    /// Reads a mailbox folder: each subfolder is a mail folder; *.eml is a Mail, *.xml the item its root element
    /// names (each child element sets the property of that name), any other file a DocumentItem.
    /// </summary>
    public static class MailboxReader
    {
        public const string READER_ID = "FolderReader";

        public static Mailbox Read(string p_strMailboxPath)
        {
            DirectoryInfo l_objRoot = new DirectoryInfo(p_strMailboxPath);
            if (!l_objRoot.Exists)
                throw new DirectoryNotFoundException("Mailbox folder not found: " + p_strMailboxPath);
            Mailbox l_objMailbox = new Mailbox { RootPath = l_objRoot.FullName, ID = new MailboxID { m_strReaderID = READER_ID, m_strMailboxID = l_objRoot.Name } };
            // Only subfolders become mail folders. Files lying directly in the mailbox folder,
            // such as the comments file MainForm writes there, are never read as items.
            foreach (DirectoryInfo l_objDir in l_objRoot.GetDirectories().OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase))
                ReadFolder(l_objMailbox, l_objDir, null);
            return l_objMailbox;
        }

        private static void ReadFolder(Mailbox p_objMailbox, DirectoryInfo p_objDir, Folder p_objParent)
        {
            // Folder IDs are paths relative to the mailbox, joined with a backslash. For mailbox
            // "Box", parent "Mail" and folder "Inbox", the ID is "Mail\Inbox", m_folderPath is
            // "Box\Mail\Inbox" and the parent ID is "Mail"; a top-level folder has an empty parent
            // ID.
            string l_strRelative = p_objParent == null ? p_objDir.Name : p_objParent.m_objFolderID.m_strFolderID + "\\" + p_objDir.Name;
            Folder l_objFolder = new Folder
            {
                m_strFolderName = p_objDir.Name,
                m_folderPath = p_objMailbox.ID.m_strMailboxID + "\\" + l_strRelative,
                m_strMailboxName = p_objMailbox.ID.m_strMailboxID,
                m_objFolderID = new FolderID { m_objMailboxId = p_objMailbox.ID, m_strFolderID = l_strRelative },
                m_parentFolderID = p_objParent == null ? string.Empty : p_objParent.m_objFolderID.m_strFolderID,
            };
            List<GenericMessageItem> l_lstItems = new List<GenericMessageItem>();
            foreach (FileInfo l_objFile in p_objDir.GetFiles().OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase))
            {
                // Any exception for one file (unparsable MIME, bad XML, unknown element) only
                // rejects that file, keyed by its full path.
                try
                {
                    l_lstItems.Add(ReadItem(l_objFile.FullName, l_objFolder.m_objFolderID));
                }
                catch (Exception l_objEx)
                {
                    p_objMailbox.Rejected[l_objFile.FullName] = l_objEx.Message;
                }
            }
            // ReadMail does not know the folder, so the mails get their folder path here, after
            // all files are read.
            foreach (Mail l_objMail in l_lstItems.OfType<Mail>())
                l_objMail.m_strFolderPath = l_objFolder.m_folderPath;
            // The kind is decided from the items already read, before the folder joins the
            // mailbox.
            l_objFolder.m_FolderType = FolderTypeOf(l_lstItems);
            p_objMailbox.Folders.Add(l_objFolder);
            p_objMailbox.Items[l_objFolder] = l_lstItems;
            // Children are read only after this folder is added, which gives Folders its
            // pre-order.
            foreach (DirectoryInfo l_objSub in p_objDir.GetDirectories().OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase))
                ReadFolder(p_objMailbox, l_objSub, l_objFolder);
        }

        /// <summary>A folder takes the kind that most of its items have; a folder of mails or of nothing is an inbox.</summary>
        private static FolderType FolderTypeOf(List<GenericMessageItem> p_lstItems)
        {
            // Documents do not vote, and distribution lists count as contacts. OrderByDescending
            // is stable, so a tie goes to the kind whose first item came earliest in file-name
            // order. Example: 3 tasks, 2 notes and 5 documents give TaskItem, so Tasks. With no
            // items, or documents only, the kind is null and the folder is an Inbox.
            var l_objKind = p_lstItems.Where(i => !(i is DocumentItem)).GroupBy(i => i is DistListItem ? typeof(ContactItem) : i.GetType())
                .OrderByDescending(g => g.Count()).Select(g => g.Key).FirstOrDefault();
            if (l_objKind == typeof(ContactItem)) return FolderType.Contact;
            if (l_objKind == typeof(AppointmentItem)) return FolderType.Calender;
            if (l_objKind == typeof(TaskItem)) return FolderType.Tasks;
            if (l_objKind == typeof(NoteItem)) return FolderType.Notes;
            if (l_objKind == typeof(JournalItem)) return FolderType.Journal;
            return FolderType.Inbox;
        }

        public static GenericMessageItem ReadItem(string p_strPath, FolderID p_objFolderID)
        {
            // Lower-cased, so "Msg.EML" is read as mail; the ID is the whole file name, extension
            // included.
            string l_strExtension = Path.GetExtension(p_strPath).ToLowerInvariant();
            string l_strID = Path.GetFileName(p_strPath);
            GenericMessageItem l_objItem;
            if (l_strExtension == ".eml")
                l_objItem = ReadMail(p_strPath);
            else if (l_strExtension == ".xml")
                l_objItem = ReadXmlItem(p_strPath);
            else
                l_objItem = new DocumentItem { FileName = l_strID, FilePath = p_strPath, MetaData = new FileMetaData { m_ExtraProperty = new Dictionary<string, string>() } };
            SetID(l_objItem, p_objFolderID, l_strID);
            return l_objItem;
        }

        private static void SetID(GenericMessageItem p_objItem, FolderID p_objFolderID, string p_strID)
        {
            ItemID l_objID;
            // Each assignment both stores a new typed ID on the item and keeps it in l_objID, so
            // the lines below fill in the item's own ID. A type outside this chain gets an ItemID
            // that the item does not hold.
            if (p_objItem is Mail) l_objID = ((Mail)p_objItem).m_objMail_ID = new MailID();
            else if (p_objItem is ContactItem) l_objID = ((ContactItem)p_objItem).Contact_ID = new ContactID();
            else if (p_objItem is AppointmentItem) l_objID = ((AppointmentItem)p_objItem).Appointment_ID = new AppointmentID();
            else if (p_objItem is TaskItem) l_objID = ((TaskItem)p_objItem).Task_ID = new TaskID();
            else if (p_objItem is NoteItem) l_objID = ((NoteItem)p_objItem).Note_ID = new NoteID();
            else if (p_objItem is JournalItem) l_objID = ((JournalItem)p_objItem).Journal_ID = new JournalID();
            else if (p_objItem is DocumentItem) l_objID = ((DocumentItem)p_objItem).Doc_ID = new DocumentID();
            else l_objID = new ItemID();
            l_objID.m_objFolderID = p_objFolderID;
            l_objID.m_strItemID = p_strID;
            int l_iIndex = 0;
            // Attachment IDs are the zero-based index as text. Position, when it is still 0,
            // becomes the one-based index, because l_iIndex has already been incremented: the
            // first attachment gets ID "0" and Position 1.
            foreach (Attachment l_objAttachment in p_objItem.Attachments)
            {
                l_objAttachment.Attachment_ID = new AttachmentID { m_objItemID = l_objID, m_objItemType = p_objItem.m_objIPMClassType, m_strAttachmentID = (l_iIndex++).ToString() };
                if (l_objAttachment.Position == 0) l_objAttachment.Position = l_iIndex;
            }
        }

        private static Mail ReadMail(string p_strPath)
        {
            MimeMessage l_objMessage = MimeMessage.Load(p_strPath);
            // Only the first From mailbox is used. SenderName falls back to the address when the
            // display name is null.
            MailboxAddress l_objFrom = l_objMessage.From.Mailboxes.FirstOrDefault();
            Mail l_objMail = new Mail
            {
                m_objIPMClassType = IPMClassType.MAIL,
                MessageClass = "IPM.Note",
                m_strEMLFilePath = p_strPath,
                Subject = l_objMessage.Subject ?? string.Empty,
                SenderName = l_objFrom == null ? string.Empty : (l_objFrom.Name ?? l_objFrom.Address),
                SenderEmailAddress = l_objFrom == null ? string.Empty : l_objFrom.Address,
                SenderEmailType = "SMTP",
                To = AddressText(l_objMessage.To),
                CC = AddressText(l_objMessage.Cc),
                BCC = AddressText(l_objMessage.Bcc),
                SentOn = l_objMessage.Date.LocalDateTime,
                ReceivedDateTime = l_objMessage.Date.LocalDateTime,
                CreationTime = l_objMessage.Date.LocalDateTime,
                Body = l_objMessage.TextBody ?? string.Empty,
                HTMLBody = l_objMessage.HtmlBody ?? string.Empty,
                InternetMessageID = l_objMessage.MessageId,
                Importance = l_objMessage.Importance == MessageImportance.High ? 2 : l_objMessage.Importance == MessageImportance.Low ? 0 : 1,
                TransportMessageHeader = string.Concat(l_objMessage.Headers.Select(h => h.ToString() + "\r\n")),
                Size = (int)new FileInfo(p_strPath).Length,
                BodyFormat = l_objMessage.HtmlBody != null ? 2 : 1,
                m_TagList = new List<string>(),
                m_dictInternetHeaderProps = new Dictionary<string, ArrayList>(StringComparer.OrdinalIgnoreCase),
            };
            // The dictionary ignores case, so a header repeated under any casing, such as several
            // Received lines, collects all its values in message order.
            foreach (Header l_objHeader in l_objMessage.Headers)
            {
                if (!l_objMail.m_dictInternetHeaderProps.ContainsKey(l_objHeader.Field))
                    l_objMail.m_dictInternetHeaderProps[l_objHeader.Field] = new ArrayList();
                l_objMail.m_dictInternetHeaderProps[l_objHeader.Field].Add(l_objHeader.Value);
            }
            // A MimePart is decoded to its raw bytes. Any other attachment is treated as an
            // attached message and saved whole as .eml, named after its subject ("message" when it
            // has none).
            foreach (MimeEntity l_objEntity in l_objMessage.Attachments)
            {
                MimePart l_objPart = l_objEntity as MimePart;
                byte[] l_arrContent;
                string l_strName;
                using (MemoryStream l_objStream = new MemoryStream())
                {
                    if (l_objPart != null)
                    {
                        l_objPart.Content.DecodeTo(l_objStream);
                        l_strName = l_objPart.FileName;
                    }
                    else
                    {
                        ((MessagePart)l_objEntity).Message.WriteTo(l_objStream);
                        l_strName = (((MessagePart)l_objEntity).Message.Subject ?? "message") + ".eml";
                    }
                    l_arrContent = l_objStream.ToArray();
                }
                // An attachment with no file name is called "attachment".
                l_strName = string.IsNullOrEmpty(l_strName) ? "attachment" : l_strName;
                l_objMail.Attachments.Add(new Attachment
                {
                    FileName = l_strName,
                    DisplayName = l_strName,
                    Extension = Path.GetExtension(l_strName),
                    FileSize = l_arrContent.Length,
                    AsArray = l_arrContent,
                    ContentID = l_objEntity.ContentId,
                    CreationTime = l_objMail.SentOn,
                    LastModificationTime = l_objMail.SentOn,
                });
            }
            return l_objMail;
        }

        private static string AddressText(InternetAddressList p_lstAddresses)
        {
            // Each mailbox is shown as "Name <address>", or as the bare address when it has no
            // name, joined with "; ". An empty list gives "".
            return string.Join("; ", p_lstAddresses.Mailboxes.Select(m => string.IsNullOrEmpty(m.Name) ? m.Address : m.Name + " <" + m.Address + ">"));
        }

        /// <summary>
        /// The root element names accepted for XML items; each name is also the model type's name
        /// looked up by ModelType.
        /// </summary>
        private static readonly Dictionary<string, IPMClassType> s_dictKinds = new Dictionary<string, IPMClassType>
        {
            { "ContactItem", IPMClassType.CONTACT }, { "AppointmentItem", IPMClassType.CALENDER }, { "TaskItem", IPMClassType.TASK },
            { "NoteItem", IPMClassType.NOTE }, { "JournalItem", IPMClassType.JOURNAL }, { "DistListItem", IPMClassType.DISTLIST },
        };

        private static GenericMessageItem ReadXmlItem(string p_strPath)
        {
            XElement l_objRoot = XDocument.Load(p_strPath).Root;
            IPMClassType l_objKind;
            // Any other root element is rejected, and ReadFolder records the message in Rejected.
            if (!s_dictKinds.TryGetValue(l_objRoot.Name.LocalName, out l_objKind))
                throw new InvalidDataException(Path.GetFileName(p_strPath) + ": <" + l_objRoot.Name.LocalName + "> is not an item kind");
            GenericMessageItem l_objItem = (GenericMessageItem)ReadObject(ModelType(l_objRoot.Name.LocalName), l_objRoot);
            // Set after ReadObject, so the kind from the root element overrides any class type set
            // by a child element.
            l_objItem.m_objIPMClassType = l_objKind;
            return l_objItem;
        }

        private static Type ModelType(string p_strName)
        {
            // Looks the name up in the model assembly's namespace; throwOnError is true, so an
            // unknown name throws instead of returning null.
            return typeof(GenericMessageItem).Assembly.GetType("TORTEZA.SysMessagingItems." + p_strName, true);
        }

        /// <summary>Creates an object of the type and sets, for each child element, the public property of that name.</summary>
        private static object ReadObject(Type p_objType, XElement p_objElement)
        {
            // The model type needs a public parameterless constructor.
            object l_objValue = Activator.CreateInstance(p_objType);
            foreach (XElement l_objChild in p_objElement.Elements())
            {
                // The element name must match the property name exactly, including case; an
                // unknown or read-only property rejects the whole file.
                PropertyInfo l_objProperty = p_objType.GetProperty(l_objChild.Name.LocalName);
                if (l_objProperty == null || !l_objProperty.CanWrite)
                    throw new InvalidDataException("<" + p_objElement.Name.LocalName + "> has no property " + l_objChild.Name.LocalName);
                // Attachments are always read as a non-generic ArrayList. Each entry is then built
                // from the model type its own element names, for example <Attachment>, or kept as
                // text when the entry has no child elements.
                l_objProperty.SetValue(l_objValue, ReadValue(l_objProperty.Name == "Attachments" ? typeof(ArrayList) : l_objProperty.PropertyType, l_objChild), null);
            }
            return l_objValue;
        }

        private static object ReadValue(Type p_objType, XElement p_objElement)
        {
            // Checked before the IList branch, because a byte[] is also an IList; the text is
            // base64, with surrounding whitespace removed.
            if (p_objType == typeof(byte[]))
                return Convert.FromBase64String(p_objElement.Value.Trim());
            if (typeof(IList).IsAssignableFrom(p_objType))
            {
                IList l_lstValues = (IList)Activator.CreateInstance(p_objType);
                // For a generic list the first type argument gives the entry type; for a
                // non-generic list each entry's element name picks its type.
                Type l_objElementType = p_objType.IsGenericType ? p_objType.GetGenericArguments()[0] : null;
                foreach (XElement l_objEntry in p_objElement.Elements())
                {
                    if (l_objElementType == typeof(string) || (l_objElementType == null && !l_objEntry.HasElements))
                        l_lstValues.Add(l_objEntry.Value);
                    else
                        l_lstValues.Add(l_objElementType != null ? ReadValue(l_objElementType, l_objEntry) : ReadObject(ModelType(l_objEntry.Name.LocalName), l_objEntry));
                }
                return l_lstValues;
            }
            // Any other class except string is read as a nested object from the element's
            // children.
            if (p_objType != typeof(string) && p_objType.IsClass)
                return ReadObject(p_objType, p_objElement);
            // Value types, enums and strings are converted from the element text with the
            // invariant culture: "42" becomes an int, "true" a bool, and an enum member's name its
            // value.
            return TypeDescriptor.GetConverter(p_objType).ConvertFromInvariantString(p_objElement.Value);
        }
    }
}

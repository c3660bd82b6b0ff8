// Stand-in for MailBee.Mime.MailMessage, Attachment and AttachmentCollection (MailBee.NET, outside code):
// a mail held as a MimeKit message; its attachments are the attachment parts at the top of the message.
using System.Collections.Generic;
using System.IO;
using MimeKit;

namespace MailBee.Mime
{
    public enum NewAttachmentOptions { None }

    public enum MailTransferEncoding { Base64 }

    /// <summary>A MIME mail: loaded from or saved to an EML file, with its attachments and HTML body.</summary>
    public class MailMessage
    {
        private MimeMessage m_objMessage = new MimeMessage();

        public MailMessage()
        {
            Attachments = new AttachmentCollection();
        }

        public AttachmentCollection Attachments { get; private set; }

        /// <summary>The HTML body of a new mail.</summary>
        public string BodyHtmlText { get; set; }

        /// <summary>
        /// Loading does not fill BodyHtmlText, unlike MailBee, whose BodyHtmlText returns the
        /// loaded mail's HTML body. While it stays null, saving keeps the loaded body parts.
        /// </summary>
        public bool LoadMessage(string p_strPath)
        {
            m_objMessage = MimeMessage.Load(p_strPath);
            Attachments = new AttachmentCollection();
            Multipart l_objMixed = m_objMessage.Body as Multipart;
            if (l_objMixed != null && l_objMixed.ContentType.IsMimeType("multipart", "mixed"))
            {
                foreach (MimeEntity l_objPart in l_objMixed)
                {
                    if (l_objPart.IsAttachment || l_objPart is MessagePart)
                        Attachments.m_lstParts.Add(new Attachment(l_objPart));
                }
            }
            return true;
        }

        public bool SaveMessage(string p_strPath)
        {
            ToMimeMessage().WriteTo(p_strPath);
            return true;
        }

        /// <summary>The message as it stands: its body without the old attachment parts, then the collection's attachments.</summary>
        internal MimeMessage ToMimeMessage()
        {
            List<MimeEntity> l_lstBody = new List<MimeEntity>();
            if (BodyHtmlText != null)
                l_lstBody.Add(new TextPart("html") { Text = BodyHtmlText });
            else if (m_objMessage.Body is Multipart && m_objMessage.Body.ContentType.IsMimeType("multipart", "mixed"))
            {
                foreach (MimeEntity l_objPart in (Multipart)m_objMessage.Body)
                {
                    if (!l_objPart.IsAttachment && !(l_objPart is MessagePart))
                        l_lstBody.Add(l_objPart);
                }
            }
            else if (m_objMessage.Body != null)
                l_lstBody.Add(m_objMessage.Body);

            if (Attachments.Count == 0 && l_lstBody.Count == 1)
                m_objMessage.Body = l_lstBody[0];
            else
            {
                Multipart l_objMixed = new Multipart("mixed");
                l_lstBody.ForEach(l_objMixed.Add);
                foreach (Attachment l_objAttachment in Attachments.m_lstParts)
                    l_objMixed.Add(l_objAttachment.m_objPart);
                m_objMessage.Body = l_objMixed;
            }
            return m_objMessage;
        }
    }

    /// <summary>One attachment of a mail.</summary>
    public class Attachment
    {
        internal readonly MimeEntity m_objPart;

        internal Attachment(MimeEntity p_objPart)
        {
            m_objPart = p_objPart;
        }

        public string Filename
        {
            get { return m_objPart.ContentDisposition?.FileName ?? m_objPart.ContentType.Name; }
        }

        public byte[] GetData()
        {
            using (MemoryStream l_objStream = new MemoryStream())
            {
                if (m_objPart is MessagePart)
                    ((MessagePart)m_objPart).Message.WriteTo(l_objStream);
                else
                    ((MimePart)m_objPart).Content.DecodeTo(l_objStream);
                return l_objStream.ToArray();
            }
        }
    }

    /// <summary>The attachments of a mail.</summary>
    public class AttachmentCollection
    {
        internal readonly List<Attachment> m_lstParts = new List<Attachment>();

        public int Count { get { return m_lstParts.Count; } }

        public Attachment this[int p_iIndex] { get { return m_lstParts[p_iIndex]; } }

        public void RemoveAt(int p_iIndex)
        {
            m_lstParts.RemoveAt(p_iIndex);
        }

        /// <summary>Attaches a file (read at once: the caller may delete it right after).</summary>
        public bool Add(string p_strFilePath)
        {
            string l_strName = p_strFilePath.Substring(p_strFilePath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            return Add(File.ReadAllBytes(p_strFilePath), l_strName, null, null, null, NewAttachmentOptions.None, MailTransferEncoding.Base64);
        }

        /// <summary>
        /// This stub ignores p_enumOptions and p_enumEncoding and always adds a Base64 attachment
        /// part, unlike MailBee, which applies the given options and transfer encoding.
        /// </summary>
        public bool Add(byte[] p_arrData, string p_strTargetFilename, string p_strContentID, string p_strContentType, HeaderList p_objCustomHeaders, NewAttachmentOptions p_enumOptions, MailTransferEncoding p_enumEncoding)
        {
            MimePart l_objPart = new MimePart(string.IsNullOrEmpty(p_strContentType) ? MimeTypes.GetMimeType(p_strTargetFilename ?? string.Empty) : p_strContentType)
            {
                Content = new MimeContent(new MemoryStream(p_arrData ?? new byte[0])),
                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                ContentTransferEncoding = ContentEncoding.Base64,
                FileName = p_strTargetFilename
            };
            if (!string.IsNullOrEmpty(p_strContentID))
                l_objPart.ContentId = p_strContentID;
            if (p_objCustomHeaders != null)
            {
                foreach (Header l_objHeader in p_objCustomHeaders)
                    l_objPart.Headers.Add(l_objHeader);
            }
            m_lstParts.Add(new Attachment(l_objPart));
            return true;
        }
    }
}

// Stand-in for Chilkat.Email (outside code): the members the preview pane calls (load an .eml, read its
// header, MIME text, fields and attachments, or build a mail from an item's fields), handing on to MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;

namespace Chilkat
{
    public partial class Email
    {
        /// <summary>Loads the mail from an .eml file; false when it cannot be read.</summary>
        public bool LoadEml(string p_strPath)
        {
            try
            {
                m_objMessage = MimeMessage.Load(p_strPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The mail's complete MIME header.</summary>
        public string Header
        {
            get
            {
                using (MemoryStream l_msHeader = new MemoryStream())
                {
                    m_objMessage.Headers.WriteTo(FormatOptions.Default, l_msHeader);
                    return Encoding.UTF8.GetString(l_msHeader.ToArray());
                }
            }
        }

        /// <summary>The whole mail as MIME text.</summary>
        public string GetMime()
        {
            using (MemoryStream l_msMime = new MemoryStream())
            {
                m_objMessage.WriteTo(FormatOptions.Default, l_msMime);
                return Encoding.UTF8.GetString(l_msMime.ToArray());
            }
        }

        public string Subject
        {
            get { return m_objMessage.Subject; }
            set { m_objMessage.Subject = value ?? string.Empty; }
        }

        /// <summary>The body: the HTML body when there is one, else the plain-text body. Setting it sets the plain-text body.</summary>
        public string Body
        {
            get { return m_objMessage.HtmlBody ?? m_objMessage.TextBody; }
            set { SetBodyText("plain", value); }
        }

        /// <summary>The sender as "name &lt;address&gt;".</summary>
        public string From
        {
            get { return m_objMessage.From.ToString(); }
            set
            {
                MailboxAddress l_objSender;
                if (!MailboxAddress.TryParse(value ?? string.Empty, out l_objSender))
                    return;
                MailboxAddress l_objCurrent = m_objMessage.From.Mailboxes.FirstOrDefault();
                if (string.IsNullOrEmpty(l_objSender.Name) && l_objCurrent != null && string.Equals(l_objCurrent.Address, l_objSender.Address, StringComparison.OrdinalIgnoreCase))
                    l_objSender.Name = l_objCurrent.Name;
                m_objMessage.From.Clear();
                m_objMessage.From.Add(l_objSender);
            }
        }

        public string FromName
        {
            get { MailboxAddress l_objSender = m_objMessage.From.Mailboxes.FirstOrDefault(); return l_objSender == null ? string.Empty : l_objSender.Name; }
            set { Sender().Name = value; }
        }

        public string FromAddress
        {
            get { MailboxAddress l_objSender = m_objMessage.From.Mailboxes.FirstOrDefault(); return l_objSender == null ? string.Empty : l_objSender.Address; }
            set { Sender().Address = value ?? string.Empty; }
        }

        /// <summary>The Date header in UTC.</summary>
        public DateTime EmailDate
        {
            get { return m_objMessage.Date.UtcDateTime; }
            set { m_objMessage.Date = value.Kind == DateTimeKind.Local ? new DateTimeOffset(value) : new DateTimeOffset(DateTime.SpecifyKind(value, DateTimeKind.Utc)); }
        }

        /// <summary>The Date header in local time.</summary>
        public DateTime LocalDate
        {
            get { return m_objMessage.Date.LocalDateTime; }
            set { m_objMessage.Date = new DateTimeOffset(value.Kind == DateTimeKind.Utc ? value.ToLocalTime() : DateTime.SpecifyKind(value, DateTimeKind.Local)); }
        }

        /// <summary>Adds the recipients of a comma/semicolon separated list to To; false when the list is empty or unreadable.</summary>
        public bool AddMultipleTo(string p_strAddresses) { return AddAddresses(m_objMessage.To, p_strAddresses); }

        public bool AddMultipleCC(string p_strAddresses) { return AddAddresses(m_objMessage.Cc, p_strAddresses); }

        public bool AddMultipleBcc(string p_strAddresses) { return AddAddresses(m_objMessage.Bcc, p_strAddresses); }

        public int NumAttachments { get { return Attachments().Count; } }

        public string GetAttachmentFilename(int p_intIndex)
        {
            // An index outside the attachments throws ArgumentOutOfRangeException from the list in
            // this stub, unlike Chilkat, which returns null on failure.
            MimeEntity l_objAttachment = Attachments()[p_intIndex];
            MessagePart l_objMessagePart = l_objAttachment as MessagePart;
            if (l_objMessagePart != null)
                return l_objAttachment.ContentDisposition?.FileName ?? (l_objMessagePart.Message.Subject ?? "message") + ".eml";
            return ((MimePart)l_objAttachment).FileName;
        }

        /// <summary>The decoded content of an attachment.</summary>
        public byte[] GetAttachmentData(int p_intIndex)
        {
            // Here too an index outside the attachments throws from the list instead of reporting
            // the failure through the return value as Chilkat does.
            MimeEntity l_objAttachment = Attachments()[p_intIndex];
            using (MemoryStream l_msData = new MemoryStream())
            {
                MessagePart l_objMessagePart = l_objAttachment as MessagePart;
                if (l_objMessagePart != null)
                    l_objMessagePart.Message.WriteTo(l_msData);
                else
                    ((MimePart)l_objAttachment).Content.DecodeTo(l_msData);
                return l_msData.ToArray();
            }
        }

        public int GetAttachmentSize(int p_intIndex) { return GetAttachmentData(p_intIndex).Length; }

        private List<MimeEntity> Attachments() { return m_objMessage.Attachments.ToList(); }

        private MailboxAddress Sender()
        {
            MailboxAddress l_objSender = m_objMessage.From.Mailboxes.FirstOrDefault();
            if (l_objSender == null)
            {
                l_objSender = new MailboxAddress(string.Empty, string.Empty);
                m_objMessage.From.Add(l_objSender);
            }
            return l_objSender;
        }

        private static bool AddAddresses(InternetAddressList p_lstTarget, string p_strAddresses)
        {
            InternetAddressList l_lstAddresses;
            if (string.IsNullOrWhiteSpace(p_strAddresses) || !InternetAddressList.TryParse(p_strAddresses.Replace(';', ','), out l_lstAddresses))
                return false;
            p_lstTarget.AddRange(l_lstAddresses);
            return true;
        }

        /// <summary>
        /// Sets the text body of the given subtype (plain or html): a body of the other kind becomes a
        /// multipart/alternative with both; attachments (multipart/mixed) stay after the body.
        /// </summary>
        internal void SetBodyText(string p_strSubtype, string p_strText)
        {
            Multipart l_objMixed = m_objMessage.Body as Multipart;
            if (l_objMixed != null && !l_objMixed.ContentType.IsMimeType("multipart", "mixed"))
                l_objMixed = null;
            MimeEntity l_objContent = l_objMixed == null ? m_objMessage.Body : (l_objMixed.Count > 0 && !l_objMixed[0].IsAttachment ? l_objMixed[0] : null);
            MimeEntity l_objNewContent = MergeText(l_objContent, p_strSubtype, p_strText ?? string.Empty);
            if (l_objMixed == null)
                m_objMessage.Body = l_objNewContent;
            else if (l_objContent != null)
                l_objMixed[0] = l_objNewContent;
            else
                l_objMixed.Insert(0, l_objNewContent);
        }

        private static MimeEntity MergeText(MimeEntity p_objContent, string p_strSubtype, string p_strText)
        {
            TextPart l_objNewPart = new TextPart(p_strSubtype);
            l_objNewPart.SetText(Encoding.UTF8, p_strText);
            Multipart l_objAlternative = p_objContent as Multipart;
            if (l_objAlternative == null || !l_objAlternative.ContentType.IsMimeType("multipart", "alternative"))
            {
                TextPart l_objPart = p_objContent as TextPart;
                if (l_objPart == null || l_objPart.ContentType.IsMimeType("text", p_strSubtype))
                    return l_objNewPart;
                l_objAlternative = new MultipartAlternative { l_objPart };
            }
            for (int l_intIndex = 0; l_intIndex < l_objAlternative.Count; l_intIndex++)
            {
                if (l_objAlternative[l_intIndex].ContentType.IsMimeType("text", p_strSubtype))
                {
                    l_objAlternative[l_intIndex] = l_objNewPart;
                    return l_objAlternative;
                }
            }
            if (p_strSubtype == "plain")
                l_objAlternative.Insert(0, l_objNewPart);
            else
                l_objAlternative.Add(l_objNewPart);
            return l_objAlternative;
        }

        /// <summary>
        /// The multipart/mixed that holds the body and the attachments (made when the mail has none).
        /// </summary>
        internal Multipart MixedBody()
        {
            Multipart l_objMixed = m_objMessage.Body as Multipart;
            if (l_objMixed != null && l_objMixed.ContentType.IsMimeType("multipart", "mixed"))
                return l_objMixed;
            l_objMixed = new Multipart("mixed");
            if (m_objMessage.Body != null)
                l_objMixed.Add(m_objMessage.Body);
            m_objMessage.Body = l_objMixed;
            return l_objMixed;
        }
    }
}

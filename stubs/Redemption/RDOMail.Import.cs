// Stand-in for Redemption's RDOMail.Import / SaveAs (Outlook MAPI over COM, not present here): an RFC 822
// message is read through MimeKit, vCard and iCalendar text through their content lines; an item is
// saved as .msg by building its MIME message (MimeKit) and converting it with MsgKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using MimeKit;

namespace Redemption
{
    public partial class RDOMail
    {
        /// <summary>Fills the item from a file: RFC 822 (olRFC822 and its variants), vCard (olVCard) or iCalendar (olICal).</summary>
        public void Import(string Path, object Type)
        {
            int l_iType = Convert.ToInt32(Type);
            if (!File.Exists(Path))
                throw new COMException("MAPI_E_NOT_FOUND (0x8004010F): " + Path, unchecked((int)0x8004010F));
            if (l_iType >= (int)rdoSaveAsType.olRFC822)
                ImportMime(MimeMessage.Load(Path));
            else if (l_iType == (int)rdoSaveAsType.olVCard || l_iType == (int)rdoSaveAsType.olICal)
                ImportContentLines(File.ReadAllLines(Path));
            else
                throw new COMException("MAPI_E_NO_SUPPORT (0x80040102): import type " + l_iType, unchecked((int)0x80040102));
        }

        private void ImportMime(MimeMessage p_objMessage)
        {
            MailboxAddress l_objFrom = p_objMessage.From.Mailboxes.FirstOrDefault();
            Subject = p_objMessage.Subject;
            SenderName = l_objFrom == null ? null : (string.IsNullOrEmpty(l_objFrom.Name) ? l_objFrom.Address : l_objFrom.Name);
            SenderEmailAddress = l_objFrom == null ? null : l_objFrom.Address;
            SenderEmailType = "SMTP";
            To = DisplayNames(p_objMessage.To);
            CC = DisplayNames(p_objMessage.Cc);
            BCC = DisplayNames(p_objMessage.Bcc);
            SentOn = p_objMessage.Date.LocalDateTime;
            ReceivedTime = p_objMessage.Date.LocalDateTime;
            Body = p_objMessage.TextBody;
            HTMLBody = p_objMessage.HtmlBody;
            BodyFormat = p_objMessage.HtmlBody != null ? (int)rdoBodyFormat.olFormatHTML : (int)rdoBodyFormat.olFormatPlain;
            Importance = p_objMessage.Importance == MessageImportance.High ? 2 : p_objMessage.Importance == MessageImportance.Low ? 0 : 1;
            Sent = true;
            this["http://schemas.microsoft.com/mapi/proptag/0x007D001F"] = string.Concat(p_objMessage.Headers.Select(h => h.ToString() + "\r\n"));
            Recipients.m_lstRecipients.Clear();
            AddRecipients(p_objMessage.To, 1);
            AddRecipients(p_objMessage.Cc, 2);
            AddRecipients(p_objMessage.Bcc, 3);
            Attachments.m_lstAttachments.Clear();
            foreach (MimeEntity l_objEntity in p_objMessage.Attachments)
            {
                using (MemoryStream l_objStream = new MemoryStream())
                {
                    string l_strName;
                    if (l_objEntity is MimePart)
                    {
                        ((MimePart)l_objEntity).Content.DecodeTo(l_objStream);
                        l_strName = ((MimePart)l_objEntity).FileName ?? "attachment";
                    }
                    else
                    {
                        ((MessagePart)l_objEntity).Message.WriteTo(l_objStream);
                        l_strName = (((MessagePart)l_objEntity).Message.Subject ?? "message") + ".eml";
                    }
                    Attachments.m_lstAttachments.Add(new RDOAttachment { FileName = l_strName, DisplayName = l_strName, Type = rdoAttachmentType.olByValue, Position = Attachments.Count + 1, Data = l_objStream.ToArray() });
                }
            }
        }

        private static string DisplayNames(InternetAddressList p_lstAddresses)
        {
            return string.Join("; ", p_lstAddresses.Mailboxes.Select(m => string.IsNullOrEmpty(m.Name) ? m.Address : m.Name));
        }

        private void AddRecipients(InternetAddressList p_lstAddresses, int p_iType)
        {
            foreach (MailboxAddress l_objMailbox in p_lstAddresses.Mailboxes)
                Recipients.m_lstRecipients.Add(new RDORecipient { Name = string.IsNullOrEmpty(l_objMailbox.Name) ? l_objMailbox.Address : l_objMailbox.Name, Address = l_objMailbox.Address, Type = p_iType });
        }

        /// <summary>vCard / iCalendar content lines ("NAME;params:value", folded lines continued by a space) onto the item's properties.</summary>
        private void ImportContentLines(string[] p_arrLines)
        {
            List<string> l_lstLines = new List<string>();
            foreach (string l_strLine in p_arrLines)
            {
                if ((l_strLine.StartsWith(" ") || l_strLine.StartsWith("\t")) && l_lstLines.Count > 0)
                    l_lstLines[l_lstLines.Count - 1] += l_strLine.Substring(1);
                else
                    l_lstLines.Add(l_strLine);
            }
            foreach (string l_strLine in l_lstLines)
            {
                int l_iColon = l_strLine.IndexOf(':');
                if (l_iColon <= 0)
                    continue;
                string[] l_arrName = l_strLine.Substring(0, l_iColon).ToUpperInvariant().Split(';');
                string l_strValue = l_strLine.Substring(l_iColon + 1).Replace("\\n", "\n").Replace("\\N", "\n").Replace("\\,", ",").Replace("\\;", ";");
                ContentLine(l_arrName[0], l_arrName.Skip(1).ToArray(), l_strValue);
            }
        }

        /// <summary>One content line of an imported vCard / iCalendar; each item kind maps the names it knows.</summary>
        internal virtual void ContentLine(string p_strName, string[] p_arrParameters, string p_strValue)
        {
            if (p_strName == "SUMMARY") Subject = p_strValue;
            else if (p_strName == "DESCRIPTION" || p_strName == "NOTE") Body = p_strValue;
            else if (p_strName == "CATEGORIES") Categories = p_strValue;
        }

        /// <summary>Writes the item to a file: olMSG / olMSGUnicode (through MsgKit), olTXT (the body).</summary>
        public void SaveAs(string Path, object Type = null)
        {
            int l_iType = Type == null ? (int)rdoSaveAsType.olMSG : Convert.ToInt32(Type);
            if (l_iType == (int)rdoSaveAsType.olTXT)
            {
                File.WriteAllText(Path, Body ?? string.Empty);
                return;
            }
            // Only olTXT, olMSG and olMSGUnicode are written in this stub, and any other type
            // throws MAPI_E_NO_SUPPORT, whereas Redemption also saves formats such as olRFC822,
            // olHTML and olMHTML.
            if (l_iType != (int)rdoSaveAsType.olMSG && l_iType != (int)rdoSaveAsType.olMSGUnicode)
                throw new COMException("MAPI_E_NO_SUPPORT (0x80040102): save type " + l_iType, unchecked((int)0x80040102));
            MimeMessage l_objMessage = new MimeMessage();
            l_objMessage.From.Add(new MailboxAddress(SenderName ?? string.Empty, SenderEmailAddress ?? "unknown@localhost"));
            foreach (RDORecipient l_objRecipient in Recipients.m_lstRecipients)
                (l_objRecipient.Type == 2 ? l_objMessage.Cc : l_objRecipient.Type == 3 ? l_objMessage.Bcc : l_objMessage.To).Add(new MailboxAddress(l_objRecipient.Name ?? string.Empty, l_objRecipient.Address ?? string.Empty));
            l_objMessage.Subject = Subject ?? string.Empty;
            if (SentOn != DateTime.MinValue)
                l_objMessage.Date = SentOn;
            l_objMessage.Headers.Add("X-Message-Class", MessageClass);
            BodyBuilder l_objBody = new BodyBuilder { TextBody = Body, HtmlBody = HTMLBody };
            foreach (RDOAttachment l_objAttachment in Attachments.m_lstAttachments)
                l_objBody.Attachments.Add(l_objAttachment.FileName ?? "attachment", l_objAttachment.Data ?? new byte[0]);
            l_objMessage.Body = l_objBody.ToMessageBody();
            string l_strEml = System.IO.Path.GetTempFileName();
            try
            {
                l_objMessage.WriteTo(l_strEml);
                MsgKit.Converter.ConvertEmlToMsg(l_strEml, Path);
            }
            finally
            {
                File.Delete(l_strEml);
            }
        }
    }
}

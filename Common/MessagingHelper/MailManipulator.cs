/*
 * Turns a Mail into files. EML is either copied from the mail's own EML file or built with MimeKit
 * from the mail's fields and attachments. MSG is made by writing a temporary EML and converting it
 * with MsgKit. RTF bodies are turned into HTML with RtfPipe.
 */
using System;
using System.IO;
using System.Linq;
using MimeKit;
using TORTEZA.SysMessagingItems;

namespace TORTEZA.MessagingHelper
{
    /// <summary>Converts a mail to an EML or MSG file, and RTF bodies to HTML.</summary>
    public class MailManipulator
    {
        /// <summary>Writes the mail as an EML file: its own EML file when it has one, else one built from its properties.</summary>
        public bool convertEmailItemToEml(ref Mail p_objMail, string p_strEmlPath, string p_strTempFolderPath)
        {
            return convertEmailItemToEml(ref p_objMail, p_strEmlPath, p_strTempFolderPath, true);
        }

        /// <param name="p_blUseEmlFile">false: build the EML from the mail's properties even when it has an EML file.</param>
        public bool convertEmailItemToEml(ref Mail p_objMail, string p_strEmlPath, string p_strTempFolderPath, bool p_blUseEmlFile)
        {
            // The target folder is created first. A bare file name has no directory part, so
            // nothing is created and the file is written relative to the working directory.
            string l_strFolder = Path.GetDirectoryName(p_strEmlPath);
            if (!string.IsNullOrEmpty(l_strFolder))
                Directory.CreateDirectory(l_strFolder);
            // The existing EML file is reused only when the flag is set, the path is non-empty and
            // the file is on disk; otherwise the message is rebuilt from the properties.
            if (p_blUseEmlFile && !string.IsNullOrEmpty(p_objMail.m_strEMLFilePath) && File.Exists(p_objMail.m_strEMLFilePath))
            {
                // Comparing full paths case-insensitively avoids copying a file onto itself, e.g.
                // C:\a\x.eml and c:\A\X.EML.
                if (!string.Equals(Path.GetFullPath(p_objMail.m_strEMLFilePath), Path.GetFullPath(p_strEmlPath), StringComparison.OrdinalIgnoreCase))
                    File.Copy(p_objMail.m_strEMLFilePath, p_strEmlPath, true);
            }
            else
            {
                ToMimeMessage(p_objMail).WriteTo(p_strEmlPath);
            }
            // The result only says whether a file exists at the path afterwards; a copy or write
            // error throws instead of returning false.
            return File.Exists(p_strEmlPath);
        }

        /// <summary>Writes the mail as an Outlook .msg file (through its EML).</summary>
        public void convertEmailItemToMsg(ref Mail p_objMail, string p_strMsgPath, string p_strTempFolderPath)
        {
            // Falls back to the system temp path when no folder is given or the given path is an
            // existing file.
            string l_strTemp = string.IsNullOrEmpty(p_strTempFolderPath) || File.Exists(p_strTempFolderPath) ? Path.GetTempPath() : p_strTempFolderPath;
            // A fresh GUID in "N" format (32 hex digits, no dashes) keeps concurrent conversions
            // from sharing one temporary EML.
            string l_strEml = Path.Combine(l_strTemp, Guid.NewGuid().ToString("N") + ".eml");
            // The EML is written before the try block, so if writing it throws, no delete is
            // attempted.
            convertEmailItemToEml(ref p_objMail, l_strEml, l_strTemp);
            try
            {
                MsgKit.Converter.ConvertEmlToMsg(l_strEml, p_strMsgPath);
            }
            finally
            {
                // Runs whether or not the conversion succeeds, so the temporary EML does not stay
                // behind after a failed conversion.
                File.Delete(l_strEml);
            }
        }

        public string convertRTF_To_HTML(string p_strRtf)
        {
            // Null or empty RTF gives an empty string without calling RtfPipe.
            return string.IsNullOrEmpty(p_strRtf) ? string.Empty : RtfPipe.Rtf.ToHtml(p_strRtf);
        }

        public string Convert_RTF_to_HTML_UsingAspose(string p_strRtf)
        {
            return convertRTF_To_HTML(p_strRtf);
        }

        private static MimeMessage ToMimeMessage(Mail p_objMail)
        {
            MimeMessage l_objMessage = new MimeMessage();
            l_objMessage.From.Add(new MailboxAddress(p_objMail.SenderName ?? string.Empty, p_objMail.SenderEmailAddress ?? string.Empty));
            AddAddresses(l_objMessage.To, p_objMail.To);
            AddAddresses(l_objMessage.Cc, p_objMail.CC);
            AddAddresses(l_objMessage.Bcc, p_objMail.BCC);
            l_objMessage.Subject = p_objMail.Subject ?? string.Empty;
            // DateTime.MinValue, the value of a never-set DateTime, counts as no sent date, so no
            // Date header is set from it.
            if (p_objMail.SentOn != DateTime.MinValue)
                l_objMessage.Date = p_objMail.SentOn;
            // An empty HTML body becomes null so BodyBuilder makes no HTML part. The text body is
            // passed as it is.
            BodyBuilder l_objBody = new BodyBuilder { TextBody = p_objMail.Body, HtmlBody = string.IsNullOrEmpty(p_objMail.HTMLBody) ? null : p_objMail.HTMLBody };
            foreach (Attachment l_objAttachment in p_objMail.Attachments)
            {
                // Content comes from AsArray when it is set, else from the file at
                // Attachment_Path, else zero bytes. A missing file therefore gives an empty
                // attachment, not an error.
                byte[] l_arrContent = l_objAttachment.AsArray ?? (File.Exists(l_objAttachment.Attachment_Path) ? File.ReadAllBytes(l_objAttachment.Attachment_Path) : new byte[0]);
                // A null FileName is written as "attachment".
                l_objBody.Attachments.Add(l_objAttachment.FileName ?? "attachment", l_arrContent);
            }
            l_objMessage.Body = l_objBody.ToMessageBody();
            return l_objMessage;
        }

        private static void AddAddresses(InternetAddressList p_lstAddresses, string p_strText)
        {
            if (string.IsNullOrWhiteSpace(p_strText))
                return;
            foreach (string l_strAddress in p_strText.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()))
            {
                MailboxAddress l_objAddress;
                // Text that MailboxAddress cannot parse is kept as a display name with an empty
                // address, so no entry is dropped.
                p_lstAddresses.Add(MailboxAddress.TryParse(l_strAddress, out l_objAddress) ? l_objAddress : new MailboxAddress(l_strAddress, string.Empty));
            }
        }
    }
}

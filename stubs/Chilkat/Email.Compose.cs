// Stand-in for Chilkat.Email (outside code): building a mail's HTML body and attachments, handing on to
// MimeKit. (MSGWriter (002) calls these two as well; if its Email.MSGWriter.cs brings them too, keep one.)
using System.IO;
using MimeKit;

namespace Chilkat
{
    public partial class Email
    {
        /// <summary>Adds (or replaces) the HTML alternative of the body.</summary>
        public bool AddHtmlAlternativeBody(string p_strHtml)
        {
            SetBodyText("html", p_strHtml);
            return true;
        }

        /// <summary>Attaches a file; returns its content type, or null when the file cannot be read.</summary>
        public string AddFileAttachment(string p_strPath)
        {
            if (string.IsNullOrEmpty(p_strPath) || !File.Exists(p_strPath))
                return null;
            string l_strFileName = p_strPath.Substring(p_strPath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            MimePart l_objAttachment = new MimePart(MimeTypes.GetMimeType(l_strFileName))
            {
                Content = new MimeContent(new MemoryStream(File.ReadAllBytes(p_strPath))),
                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                ContentTransferEncoding = ContentEncoding.Base64,
                FileName = l_strFileName
            };
            MixedBody().Add(l_objAttachment);
            return l_objAttachment.ContentType.MimeType;
        }
    }
}

// Stand-in for Chilkat.Email (outside code), the members the MSG writer and the preview call to
// build a mail: save an EML file, read and set the HTML body, add attachments - all on the MimeKit message of the Email.
using System.IO;
using MimeKit;

namespace Chilkat
{
    public partial class Email
    {
        public bool SaveEml(string p_strPath)
        {
            // This stub always returns true and lets a failed write throw, whereas Chilkat reports
            // failure by returning false.
            m_objMessage.WriteTo(p_strPath);
            return true;
        }

        public string GetHtmlBody()
        {
            return m_objMessage.HtmlBody;
        }

        public void SetHtmlBody(string p_strHtml)
        {
            SetBodyText("html", p_strHtml);
        }

        /// <summary>Sets the HTML body: the text/html part when there is one, else an HTML alternative beside the plain text body.</summary>
        public bool AddHtmlAlternativeBody(string p_strHtml)
        {
            SetBodyText("html", p_strHtml);
            return true;
        }

        public bool AddDataAttachment(string p_strFileName, byte[] p_arrData)
        {
            MixedBody().Add(new MimePart(MimeTypes.GetMimeType(p_strFileName ?? string.Empty))
            {
                Content = new MimeContent(new MemoryStream(p_arrData ?? new byte[0])),
                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                ContentTransferEncoding = ContentEncoding.Base64,
                FileName = p_strFileName
            });
            return true;
        }

        /// <summary>Attaches a file (read at once) and returns its content type, or null when the file cannot be read.</summary>
        public string AddFileAttachment(string p_strPath)
        {
            if (string.IsNullOrEmpty(p_strPath) || !File.Exists(p_strPath))
                return null;
            string l_strName = p_strPath.Substring(p_strPath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            AddDataAttachment(l_strName, File.ReadAllBytes(p_strPath));
            return MimeTypes.GetMimeType(l_strName);
        }
    }
}

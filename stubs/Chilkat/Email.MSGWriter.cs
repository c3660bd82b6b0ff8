// Stand-in for Chilkat.Email (outside code), the members the MSG writer (002) calls: load and save an EML file,
// read and set the HTML body, add attachments - all on the MimeKit message of the Email.
using System;
using System.IO;
using MimeKit;

namespace Chilkat
{
    public partial class Email
    {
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

        public bool SaveEml(string p_strPath)
        {
            m_objMessage.WriteTo(p_strPath);
            return true;
        }

        public string GetHtmlBody()
        {
            return m_objMessage.HtmlBody;
        }

        public void SetHtmlBody(string p_strHtml)
        {
            PutHtmlBody(p_strHtml);
        }

        /// <summary>Sets the HTML body: the text/html part when there is one, else an HTML alternative beside the plain text body.</summary>
        public bool AddHtmlAlternativeBody(string p_strHtml)
        {
            PutHtmlBody(p_strHtml);
            return true;
        }

        public bool AddDataAttachment(string p_strFileName, byte[] p_arrData)
        {
            MimePart l_objPart = new MimePart(MimeTypes.GetMimeType(p_strFileName ?? string.Empty))
            {
                Content = new MimeContent(new MemoryStream(p_arrData ?? new byte[0])),
                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                ContentTransferEncoding = ContentEncoding.Base64,
                FileName = p_strFileName
            };
            Multipart l_objMixed = m_objMessage.Body as Multipart;
            if (l_objMixed == null || !l_objMixed.ContentType.IsMimeType("multipart", "mixed"))
            {
                l_objMixed = new Multipart("mixed");
                if (m_objMessage.Body != null)
                    l_objMixed.Add(m_objMessage.Body);
                m_objMessage.Body = l_objMixed;
            }
            l_objMixed.Add(l_objPart);
            return true;
        }

        /// <summary>Attaches a file (read at once) and returns its content type.</summary>
        public string AddFileAttachment(string p_strPath)
        {
            string l_strName = p_strPath.Substring(p_strPath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            AddDataAttachment(l_strName, File.ReadAllBytes(p_strPath));
            return MimeTypes.GetMimeType(l_strName);
        }

        private void PutHtmlBody(string p_strHtml)
        {
            TextPart l_objHtml = new TextPart("html") { Text = p_strHtml ?? string.Empty };
            if (m_objMessage.Body == null)
                m_objMessage.Body = l_objHtml;
            else if (!ReplaceBodyPart(m_objMessage.Body, null, -1, l_objHtml, false) && !ReplaceBodyPart(m_objMessage.Body, null, -1, l_objHtml, true))
            {
                Multipart l_objMixed = m_objMessage.Body as Multipart;
                if (l_objMixed != null)
                    l_objMixed.Insert(0, l_objHtml);
                else
                    m_objMessage.Body = new Multipart("mixed") { l_objHtml, m_objMessage.Body };
            }
        }

        /// <summary>Puts the HTML text into the first text/html body part, or (p_blPlain) the HTML part beside the first text/plain one.</summary>
        private bool ReplaceBodyPart(MimeEntity p_objEntity, Multipart p_objParent, int p_iIndex, TextPart p_objHtml, bool p_blPlain)
        {
            TextPart l_objText = p_objEntity as TextPart;
            if (l_objText != null && !l_objText.IsAttachment)
            {
                if (!p_blPlain && l_objText.IsHtml)
                {
                    l_objText.Text = p_objHtml.Text;
                    return true;
                }
                if (p_blPlain && l_objText.IsPlain)
                {
                    if (p_objParent != null && p_objParent.ContentType.IsMimeType("multipart", "alternative"))
                        p_objParent.Add(p_objHtml);
                    else if (p_objParent != null)
                        p_objParent[p_iIndex] = new Multipart("alternative") { l_objText, p_objHtml };
                    else
                        m_objMessage.Body = new Multipart("alternative") { l_objText, p_objHtml };
                    return true;
                }
            }
            Multipart l_objMultipart = p_objEntity as Multipart;
            if (l_objMultipart != null)
            {
                for (int l_iPart = 0; l_iPart < l_objMultipart.Count; l_iPart++)
                {
                    if (ReplaceBodyPart(l_objMultipart[l_iPart], l_objMultipart, l_iPart, p_objHtml, p_blPlain))
                        return true;
                }
            }
            return false;
        }
    }
}

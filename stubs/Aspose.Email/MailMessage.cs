// Stand-in for Aspose.Email.MailMessage and Aspose.Email.Mapi.MapiMessage (Aspose.Email, outside code):
// a MIME mail held as a MimeKit message, saved as an Outlook .msg file through MsgKit.
using System.IO;

namespace Aspose.Email
{
    public class MailMessage
    {
        internal MimeKit.MimeMessage m_objMessage;

        public static MailMessage Load(string p_strPath)
        {
            return new MailMessage { m_objMessage = MimeKit.MimeMessage.Load(p_strPath) };
        }
    }
}

namespace Aspose.Email.Mapi
{
    public class MapiMessage
    {
        private MailMessage m_objMail;

        public static MapiMessage FromMailMessage(MailMessage p_objMail)
        {
            return new MapiMessage { m_objMail = p_objMail };
        }

        public void Save(string p_strPath)
        {
            using (MemoryStream l_objEml = new MemoryStream())
            {
                m_objMail.m_objMessage.WriteTo(l_objEml);
                l_objEml.Position = 0;
                using (FileStream l_objMsg = File.Create(p_strPath))
                    MsgKit.Converter.ConvertEmlToMsg(l_objEml, l_objMsg);
            }
        }
    }
}

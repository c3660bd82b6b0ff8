// Stand-in for MailBee.Outlook.MsgConvert (MailBee.NET Outlook Converter, outside code): EML and MIME mails
// to Outlook .msg files through MsgKit (which always writes Unicode .msg files).
using System.IO;
using MailBee.Mime;

namespace MailBee.Outlook
{
    public class MsgConvert
    {
        /// <summary>MailBee's licence key: the stand-in needs none.</summary>
        public static string LicenseKey { get; set; }

        public bool MsgAsUnicode { get; set; }

        public void EmlToMsg(string p_strEmlPath, string p_strMsgPath)
        {
            MsgKit.Converter.ConvertEmlToMsg(p_strEmlPath, p_strMsgPath);
        }

        public void MailMessageToMsg(MailMessage p_objMessage, string p_strMsgPath)
        {
            using (MemoryStream l_objEml = new MemoryStream())
            {
                p_objMessage.ToMimeMessage().WriteTo(l_objEml);
                l_objEml.Position = 0;
                using (FileStream l_objMsg = File.Create(p_strMsgPath))
                    MsgKit.Converter.ConvertEmlToMsg(l_objEml, l_objMsg);
            }
        }
    }
}

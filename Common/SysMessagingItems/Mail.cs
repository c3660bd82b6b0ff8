/*
 * Holds one email's fields as settable properties. MailManipulator reads the sender, recipients,
 * subject, sent date, bodies, attachments and EML path from it to write EML and MSG files.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    public class Mail : GenericMessageItem
    {
        /// <summary>
        /// To, CC and BCC are single strings. When the mail is turned into EML, they are split on
        /// ';' and ','.
        /// </summary>
        public string BCC { get; set; }
        public string Body { get; set; }
        public int BodyFormat { get; set; }
        public string BodyPrefix { get; set; }
        public byte[] ByteArrHtmlBody { get; set; }
        public string CC { get; set; }
        public string Categories { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime FlagDueBy { get; set; }
        public string FlagRequest { get; set; }
        public int FlagStatus { get; set; }
        public string FolderPath { get; set; }
        /// <summary>
        /// An empty HTMLBody gives an EML with only the text body.
        /// </summary>
        public string HTMLBody { get; set; }
        public int Importance { get; set; }
        public int InternetCodepage { get; set; }
        public string InternetMessageID { get; set; }
        public string MD5 { get; set; }
        public string MessageClass { get; set; }
        public bool OriginatorDeliveryReportRequested { get; set; }
        public string RTFBody { get; set; }
        public bool ReadReceiptRequested { get; set; }
        public string ReceivedByName { get; set; }
        public DateTime ReceivedDateTime { get; set; }
        public bool ReminderSet { get; set; }
        public DateTime ReminderTime { get; set; }
        public string SHA1 { get; set; }
        public string SenderEmailAddress { get; set; }
        public string SenderEmailType { get; set; }
        public string SenderName { get; set; }
        public int Sensitivity { get; set; }
        /// <summary>
        /// The EML writer treats a SentOn left at DateTime.MinValue as unset and writes no Date
        /// header for it.
        /// </summary>
        public DateTime SentOn { get; set; }
        public string SentOnBehalfOfName { get; set; }
        public int Size { get; set; }
        public string Subject { get; set; }
        public string To { get; set; }
        public string TransportMessageHeader { get; set; }
        public bool UnRead { get; set; }
        /// <summary>
        /// m_TagList and m_dictInternetHeaderProps start empty, not null.
        /// </summary>
        public List<string> m_TagList { get; set; } = new List<string>();
        public Dictionary<string, ArrayList> m_dictInternetHeaderProps { get; set; } = new Dictionary<string, ArrayList>();
        public MailID m_objMail_ID { get; set; }
        /// <summary>
        /// Has no storage of its own: it reads and writes m_objMail_ID, so both names hold the same
        /// MailID object.
        /// </summary>
        public MailID m_objMailID { get { return m_objMail_ID; } set { m_objMail_ID = value; } }
        /// <summary>
        /// When this names an existing file, convertEmailItemToEml copies that file instead of
        /// building the EML from the properties.
        /// </summary>
        public string m_strEMLFilePath { get; set; }
        public string m_strFolderPath { get; set; }
    }
}

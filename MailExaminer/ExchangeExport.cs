using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using ExchangeServer;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;

namespace MailExaminer
{
    /// <summary>Exports to Exchange / Office 365: saves each item of a folder into the destination mailbox its source
    /// mailbox is mapped to, on the (stand-in) server, logged on with the dialog's credentials. A mail goes as its .eml,
    /// any other item as .xml in the mailbox format (root element: the item's class, a child per property).</summary>
    public class ExchangeMailboxWriter : WriterBase
    {
        private readonly ExportJob m_objJob;
        private Credentials m_objMailbox;

        public ExchangeMailboxWriter(ExportJob p_objJob)
        {
            m_objJob = p_objJob;
        }

        /// <summary>Picks the destination mailbox of the folder's mailbox ("readerId_mailboxId").</summary>
        public override bool AddFolder(Folder p_objFolder)
        {
            MailboxID l_objID = p_objFolder.m_objFolderID.m_objMailboxId;
            m_objJob.MailboxMap.TryGetValue(l_objID.m_strReaderID + "_" + l_objID.m_strMailboxID, out m_objMailbox);
            return m_objMailbox != null;
        }

        public override bool AddItem(Folder p_objFolder, CreateParams p_objParams)
        {
            if (m_objMailbox == null)
                throw new InvalidOperationException("No destination mailbox is mapped to " + p_objFolder.m_strMailboxName);
            GenericMessageItem l_objItem = p_objParams.objGenericMsgItem;
            Mail l_objMail = l_objItem as Mail;
            string l_strName = ItemIdOf(l_objItem);
            byte[] l_arrContent;
            if (l_objMail != null && File.Exists(l_objMail.m_strEMLFilePath))
            {
                l_arrContent = File.ReadAllBytes(l_objMail.m_strEMLFilePath);
                l_strName = WithExtension(l_strName, ".eml");
            }
            else
            {
                l_arrContent = Encoding.UTF8.GetBytes(ToXml(l_objItem).ToString());
                l_strName = WithExtension(l_strName, ".xml");
            }
            Credentials l_objLogOn = m_objJob.ExchangeAdmin ?? m_objMailbox;
            StandInDirectory.SaveItem(l_objLogOn.UserName, l_objLogOn.Password, m_objMailbox.UserName, m_objJob.MaintainFolderHierarchy ? p_objFolder.m_folderPath : p_objFolder.m_strFolderName, l_strName, l_arrContent);
            return true;
        }

        private static string WithExtension(string p_strName, string p_strExtension)
        {
            return p_strName.EndsWith(p_strExtension, StringComparison.OrdinalIgnoreCase) ? p_strName : p_strName + p_strExtension;
        }

        private static string ItemIdOf(GenericMessageItem p_objItem)
        {
            PropertyInfo l_objID = p_objItem.GetType().GetProperties().FirstOrDefault(p => typeof(ItemID).IsAssignableFrom(p.PropertyType));
            ItemID l_objValue = l_objID == null ? null : l_objID.GetValue(p_objItem, null) as ItemID;
            string l_strName = l_objValue == null || string.IsNullOrEmpty(l_objValue.m_strItemID) ? Guid.NewGuid().ToString("N") : l_objValue.m_strItemID;
            return string.Concat(l_strName.Split(Path.GetInvalidFileNameChars()));
        }

        /// <summary>The item as the mailbox format's XML: each public property of a plain value.</summary>
        private static XElement ToXml(GenericMessageItem p_objItem)
        {
            XElement l_objRoot = new XElement(p_objItem.GetType().Name);
            foreach (PropertyInfo l_objProperty in p_objItem.GetType().GetProperties())
            {
                Type l_objType = l_objProperty.PropertyType;
                if (!(l_objType.IsPrimitive || l_objType.IsEnum || l_objType == typeof(string) || l_objType == typeof(DateTime) || l_objType == typeof(decimal)) || l_objProperty.GetIndexParameters().Length > 0)
                    continue;
                object l_objValue = l_objProperty.GetValue(p_objItem, null);
                if (l_objValue == null || (l_objType.IsValueType && l_objValue.Equals(Activator.CreateInstance(l_objType))))
                    continue;
                l_objRoot.Add(new XElement(l_objProperty.Name, l_objValue is DateTime ? ((DateTime)l_objValue).ToString("o") : l_objValue.ToString()));
            }
            return l_objRoot;
        }

        public override void Release() { }
    }
}

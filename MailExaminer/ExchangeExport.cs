using System;
using System.Collections;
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
                l_arrContent = Encoding.UTF8.GetBytes(ToXml(l_objItem.GetType().Name, l_objItem).ToString());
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

        /// <summary>An object as the mailbox format's XML, as the mailbox reader reads it: a child per public property set,
        /// lists (an element per entry, named by its class) and the model's objects nested; IDs are the reader's to give.</summary>
        private static XElement ToXml(string p_strName, object p_objValue)
        {
            XElement l_objElement = new XElement(p_strName);
            foreach (PropertyInfo l_objProperty in p_objValue.GetType().GetProperties())
            {
                if (l_objProperty.CanWrite && l_objProperty.GetIndexParameters().Length == 0)
                    l_objElement.Add(ValueXml(l_objProperty.Name, l_objProperty.GetValue(p_objValue, null)));
            }
            return l_objElement;
        }

        /// <summary>A value's element; null for a value not set, or one the mailbox format does not hold.</summary>
        private static XElement ValueXml(string p_strName, object p_objValue)
        {
            Type l_objType = p_objValue == null ? null : p_objValue.GetType();
            if (l_objType == null || (l_objType.IsValueType && p_objValue.Equals(Activator.CreateInstance(l_objType))))
                return null;
            if (l_objType.IsPrimitive || l_objType.IsEnum || p_objValue is string || p_objValue is decimal)
                return new XElement(p_strName, p_objValue.ToString());
            if (p_objValue is DateTime)
                return new XElement(p_strName, ((DateTime)p_objValue).ToString("o"));
            if (p_objValue is byte[])
                return new XElement(p_strName, Convert.ToBase64String((byte[])p_objValue));
            if (p_objValue is IList)
            {
                XElement l_objList = new XElement(p_strName, ((IList)p_objValue).Cast<object>().Select(e => ValueXml(e is string ? "Value" : e.GetType().Name, e)));
                return l_objList.HasElements ? l_objList : null;
            }
            if (l_objType.Namespace == typeof(GenericMessageItem).Namespace && !(p_objValue is GenericMessageItem) && !l_objType.Name.EndsWith("ID"))
                return ToXml(p_strName, p_objValue);
            return null;
        }

        public override void Release() { }
    }
}

// Stands in for the servers an export to Exchange / Office 365 talks to: Active Directory (user look-up, logon)
// and the Exchange / Office 365 mail store. No network: it answers from a mailbox list in a settings file on this
// machine (XML\ExchangeDirectory.xml beside the program), and keeps each mailbox's items in a folder of its store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace ExchangeServer
{
    /// <summary>One mailbox of the directory.</summary>
    public class DirectoryMailbox
    {
        public string Address;
        public string DisplayName;
        public string Password;
    }

    /// <summary>The directory and mail store, read from the settings file.</summary>
    public static class StandInDirectory
    {
        /// <summary>The settings file; by default XML/ExchangeDirectory.xml beside this assembly.</summary>
        public static string SettingsPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "XML", "ExchangeDirectory.xml");

        /// <summary>The mailboxes the settings file lists.</summary>
        public static List<DirectoryMailbox> Mailboxes()
        {
            List<DirectoryMailbox> l_lstMailboxes = new List<DirectoryMailbox>();
            XmlDocument l_objDoc = new XmlDocument();
            l_objDoc.Load(SettingsPath);
            foreach (XmlElement l_objNode in l_objDoc.GetElementsByTagName("Mailbox"))
                l_lstMailboxes.Add(new DirectoryMailbox { Address = l_objNode.GetAttribute("Address"), DisplayName = l_objNode.GetAttribute("DisplayName"), Password = l_objNode.GetAttribute("Password") });
            return l_lstMailboxes;
        }

        /// <summary>The mailbox whose address, account name (the address before '@') or display name is p_strName; null if none.</summary>
        public static DirectoryMailbox Find(string p_strName)
        {
            if (string.IsNullOrEmpty(p_strName))
                return null;
            p_strName = p_strName.Trim();
            foreach (DirectoryMailbox l_objMailbox in Mailboxes())
            {
                string l_strAccount = l_objMailbox.Address.Split('@')[0];
                if (string.Equals(l_objMailbox.Address, p_strName, StringComparison.OrdinalIgnoreCase) || string.Equals(l_strAccount, p_strName, StringComparison.OrdinalIgnoreCase) || string.Equals(l_objMailbox.DisplayName, p_strName, StringComparison.OrdinalIgnoreCase))
                    return l_objMailbox;
            }
            return null;
        }

        /// <summary>Logs on: true when p_strUser names a mailbox whose password is p_strPassword.</summary>
        public static bool LogOn(string p_strUser, string p_strPassword)
        {
            DirectoryMailbox l_objMailbox = Find(p_strUser);
            return l_objMailbox != null && l_objMailbox.Password == (p_strPassword ?? "");
        }

        /// <summary>The folder of the store that holds the mailbox's items (created when missing).</summary>
        public static string MailboxFolder(DirectoryMailbox p_objMailbox)
        {
            XmlDocument l_objDoc = new XmlDocument();
            l_objDoc.Load(SettingsPath);
            string l_strStore = l_objDoc.DocumentElement.GetAttribute("Store");
            if (!Path.IsPathRooted(l_strStore))
                l_strStore = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(SettingsPath)), l_strStore);
            string l_strFolder = Path.Combine(l_strStore, p_objMailbox.Address);
            Directory.CreateDirectory(l_strFolder);
            return l_strFolder;
        }

        /// <summary>Saves one item into a folder of the mailbox that p_strUser logs on to with p_strPassword
        /// (or that the administrator p_strUser acts for, when p_strMailbox is another mailbox); returns the file written.</summary>
        public static string SaveItem(string p_strUser, string p_strPassword, string p_strMailbox, string p_strFolderPath, string p_strFileName, byte[] p_arrContent)
        {
            if (!LogOn(p_strUser, p_strPassword))
                throw new UnauthorizedAccessException("The server refused the logon of " + p_strUser);
            DirectoryMailbox l_objMailbox = Find(string.IsNullOrEmpty(p_strMailbox) ? p_strUser : p_strMailbox);
            if (l_objMailbox == null)
                throw new ArgumentException("No mailbox " + p_strMailbox + " on the server");
            string l_strFolder = MailboxFolder(l_objMailbox);
            foreach (string l_strPart in (p_strFolderPath ?? "").Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
                l_strFolder = Path.Combine(l_strFolder, l_strPart);
            Directory.CreateDirectory(l_strFolder);
            string l_strFile = Path.Combine(l_strFolder, p_strFileName);
            File.WriteAllBytes(l_strFile, p_arrContent);
            return l_strFile;
        }
    }
}

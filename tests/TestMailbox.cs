/*
 * Locates the sample mailbox under Data/Mailbox beside the test assembly, reads it through
 * MailboxReader, finds folders by name, and makes empty temp directories so each export writes
 * into a place of its own.
 */
using System;
using System.IO;
using System.Linq;
using TORTEZA.SysMessagingItems;

namespace MailExaminer.Tests
{
    /// <summary>The sample mailbox in Data/Mailbox, and fresh folders to export into.</summary>
    public static class TestMailbox
    {
        public static string Path { get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Mailbox"); } }

        public static Mailbox Read() { return MailboxReader.Read(Path); }

        public static Folder Folder(Mailbox p_objMailbox, string p_strName)
        {
            // Single throws unless exactly one folder has that name.
            return p_objMailbox.Folders.Single(f => f.m_strFolderName == p_strName);
        }

        public static string NewDirectory()
        {
            // A new GUID, formatted without dashes, names each directory, so repeated runs never
            // share output; nothing here deletes it afterwards.
            string l_strPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MailExaminerTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(l_strPath);
            return l_strPath;
        }
    }
}

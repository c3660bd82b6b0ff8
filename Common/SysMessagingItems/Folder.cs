/*
 * Describes a folder by its name, path, kind, mailbox and parent. Its ID's GetUniqueFolderID joins
 * the reader, mailbox and folder IDs.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    public class Folder
    {
        public string ExportType { get; set; }
        public FolderType m_FolderType { get; set; }
        public string m_folderPath { get; set; }
        public FolderID m_objFolderID { get; set; }
        public string m_parentFolderID { get; set; }
        public string m_strFolderName { get; set; }
        public string m_strMailboxName { get; set; }
    }
}

// Stands in for Microsoft.Office.Interop.Outlook (the Outlook host over COM), with the members the export dialog
// calls. Outlook is not installed here: the host has no profile, no stores and no folders.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>The Outlook application.</summary>
    public class Application
    {
        /// <summary>The version of the host (an Outlook 2016 stands in).</summary>
        public string Version { get { return "16.0.0.0"; } }

        public NameSpace GetNamespace(string p_strType)
        {
            return new NameSpace();
        }
    }

    /// <summary>The MAPI session.</summary>
    public class NameSpace
    {
        private readonly Stores m_objStores = new Stores();
        private readonly List<Folder> m_lstFolders = new List<Folder>();

        public string CurrentProfileName { get { return ""; } }

        public Stores Stores { get { return m_objStores; } }

        /// <summary>The top folders of the session's stores.</summary>
        public IEnumerable Folders { get { return m_lstFolders; } }

        public void Logon(object p_objProfile, object p_objPassword, object p_objShowDialog, object p_objNewSession) { }

        public void Logoff() { }
    }

    /// <summary>The session's stores (1-based).</summary>
    public class Stores
    {
        private readonly List<Store> m_lstStores = new List<Store>();

        public int Count { get { return m_lstStores.Count; } }

        public Store this[object p_objIndex] { get { return m_lstStores[(int)p_objIndex - 1]; } }
    }

    /// <summary>A mail store of the session.</summary>
    public class Store
    {
        public string DisplayName { get; set; }

        public NameSpace Session { get; set; }
    }

    /// <summary>A folder of a store.</summary>
    public class Folder
    {
        public string Name { get; set; }

        public string EntryID { get; set; }
    }

    /// <summary>A hidden item of a folder.</summary>
    public class StorageItem { }
}

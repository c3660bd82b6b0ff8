// Stand-in for Redemption's RDOSession, RDOStores, RDOStore / RDOPstStore, RDOFolder(s) and RDOItems
// (Outlook MAPI over COM, not present here). PST stores are files kept by PstFile; there are no
// Outlook profiles on this machine, so a profile logon fails as MAPI does for an unknown profile.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Redemption
{
    /// <summary>
    /// Opens PST stores through PstFile and wraps its folder and item records as stores, folders
    /// and items, looking them up by ID and reading them again on each access. A folder path is
    /// resolved by store name first, then by subfolder name at each level. Logon always throws,
    /// whatever profile is named, whereas the real session logs on to an existing MAPI profile.
    /// </summary>
    public class RDOSession
    {
        private readonly List<RDOPstStore> m_lstStores = new List<RDOPstStore>();

        public bool LoggedOn { get; private set; }

        public RDOStores Stores { get { return new RDOStores(m_lstStores); } }

        public RDOAddressBook AddressBook { get { return new RDOAddressBook(); } }

        public void Logon(object ProfileName = null, object Password = null, object ShowDialog = null, object NewSession = null, object ParentWindowHandle = null, object NoMailbox = null)
        {
            throw new COMException("MAPI_E_NOT_FOUND (0x8004010F): there is no MAPI profile \"" + ProfileName + "\" on this machine", unchecked((int)0x8004010F));
        }

        /// <summary>Opens the PST file, creating it (in the given format: 1 ANSI, 2 Unicode) when it does not exist.</summary>
        public RDOPstStore LogonPstStore(string Path, object Format = null, object DisplayName = null, object Password = null, object Encryption = null)
        {
            if (string.IsNullOrEmpty(Path))
                throw new COMException("MAPI_E_INVALID_PARAMETER (0x80070057)", unchecked((int)0x80070057));
            RDOPstStore l_objStore = new RDOPstStore(PstFile.Open(Path, Format == null ? 2 : Convert.ToInt32(Format), DisplayName as string));
            m_lstStores.Add(l_objStore);
            LoggedOn = true;
            return l_objStore;
        }

        public void Logoff()
        {
            m_lstStores.Clear();
            LoggedOn = false;
        }

        /// <summary>A folder by its path "\\Store name\Folder\Subfolder" (the leading backslashes may be left out).</summary>
        public RDOFolder GetFolderFromPath(string FolderPath)
        {
            string[] l_arrParts = (FolderPath ?? string.Empty).TrimStart('\\').Split('\\');
            RDOPstStore l_objStore = m_lstStores.FirstOrDefault(s => string.Equals(s.Name, l_arrParts[0], StringComparison.OrdinalIgnoreCase));
            RDOFolder l_objFolder = l_objStore == null ? null : l_objStore.IPMRootFolder;
            for (int l_iPart = 1; l_objFolder != null && l_iPart < l_arrParts.Length; l_iPart++)
                l_objFolder = l_objFolder.Folders.Find(l_arrParts[l_iPart]);
            if (l_objFolder == null)
                throw new COMException("MAPI_E_NOT_FOUND (0x8004010F): could not find folder " + FolderPath, unchecked((int)0x8004010F));
            return l_objFolder;
        }
    }

    public class RDOStores
    {
        private readonly List<RDOPstStore> m_lstStores;

        internal RDOStores(List<RDOPstStore> p_lstStores) { m_lstStores = p_lstStores; }

        public RDOStore DefaultStore
        {
            get
            {
                if (m_lstStores.Count == 0)
                    throw new COMException("MAPI_E_NOT_FOUND (0x8004010F): the session has no store", unchecked((int)0x8004010F));
                return m_lstStores[0];
            }
        }
    }

    public class RDOStore
    {
        internal readonly PstFile m_objFile;

        internal RDOStore(PstFile p_objFile) { m_objFile = p_objFile; }

        public string Name { get { return m_objFile.DisplayName; } }

        public RDOFolder IPMRootFolder { get { return new RDOFolder(m_objFile, PstFile.ROOT_ID); } }

        /// <summary>Store properties by tag: PR_DISPLAY_NAME and PR_PST_PATH are known.</summary>
        public object this[object PropTag]
        {
            get
            {
                // Only these two tags are known and any other gives null, whereas the real store
                // reads whatever property the tag names.
                string l_strTag = Convert.ToString(PropTag).ToUpperInvariant();
                if (l_strTag.EndsWith("0X3001001F")) return m_objFile.DisplayName;
                if (l_strTag.EndsWith("0X6700001F")) return m_objFile.FilePath;
                return null;
            }
        }
    }

    public class RDOPstStore : RDOStore
    {
        internal RDOPstStore(PstFile p_objFile) : base(p_objFile) { }

        public string PstPath { get { return m_objFile.FilePath; } }

        /// <summary>Makes sure the IPM tree holds the folders every store has (Deleted Items).</summary>
        public void ValidateIPMTree()
        {
            // Only Deleted Items is checked and created here; the real call makes sure the full
            // set of standard default folders exists.
            RDOFolders l_objFolders = IPMRootFolder.Folders;
            if (l_objFolders.Find("Deleted Items") == null)
                l_objFolders.Add("Deleted Items", rdoDefaultFolders.olFolderDeletedItems);
        }
    }

    public class RDOFolder
    {
        private static readonly Dictionary<int, string> s_dictContainerClasses = new Dictionary<int, string>
        {
            { (int)rdoDefaultFolders.olFolderCalendar, "IPF.Appointment" }, { (int)rdoDefaultFolders.olFolderContacts, "IPF.Contact" },
            { (int)rdoDefaultFolders.olFolderJournal, "IPF.Journal" }, { (int)rdoDefaultFolders.olFolderNotes, "IPF.StickyNote" },
            { (int)rdoDefaultFolders.olFolderTasks, "IPF.Task" },
        };

        internal readonly PstFile m_objFile;
        internal readonly string m_strID;

        internal RDOFolder(PstFile p_objFile, string p_strID) { m_objFile = p_objFile; m_strID = p_strID; }

        private XElement Record { get { return m_objFile.Folders[m_strID]; } }

        public string Name { get { return (string)Record.Attribute("name"); } }

        public string ContainerClass { get { return (string)Record.Attribute("class"); } }

        public RDOFolders Folders { get { return new RDOFolders(m_objFile, m_strID); } }

        public RDOItems Items { get { return new RDOItems(this); } }

        /// <summary>The kind of item the folder holds, from its container class.</summary>
        public rdoItemType DefaultItemType
        {
            get
            {
                switch (ContainerClass)
                {
                    case "IPF.Appointment": return rdoItemType.olAppointmentItem;
                    case "IPF.Contact": return rdoItemType.olContactItem;
                    case "IPF.Journal": return rdoItemType.olJournalItem;
                    case "IPF.StickyNote": return rdoItemType.olNoteItem;
                    case "IPF.Task": return rdoItemType.olTaskItem;
                    default: return rdoItemType.olMailItem;
                }
            }
        }

        internal static string ContainerClassOf(object p_objType)
        {
            string l_strClass = null;
            if (p_objType is rdoDefaultFolders)
                s_dictContainerClasses.TryGetValue((int)p_objType, out l_strClass);
            return l_strClass ?? "IPF.Note";
        }
    }

    public class RDOFolders : IEnumerable
    {
        private readonly PstFile m_objFile;
        private readonly string m_strParentID;

        internal RDOFolders(PstFile p_objFile, string p_strParentID) { m_objFile = p_objFile; m_strParentID = p_strParentID; }

        private List<RDOFolder> List
        {
            get { return m_objFile.FolderOrder.Where(id => (string)m_objFile.Folders[id].Attribute("parent") == m_strParentID).Select(id => new RDOFolder(m_objFile, id)).ToList(); }
        }

        /// <summary>A subfolder by 1-based index or by name.</summary>
        public RDOFolder Item(object Index)
        {
            return Index is string ? Find((string)Index) : List[Convert.ToInt32(Index) - 1];
        }

        internal RDOFolder Find(string p_strName)
        {
            return List.FirstOrDefault(f => string.Equals(f.Name, p_strName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Creates a subfolder; Type is a default folder kind (rdoDefaultFolders) giving its container class.</summary>
        public RDOFolder Add(string Name, object Type = null)
        {
            if (string.IsNullOrEmpty(Name))
                throw new COMException("MAPI_E_INVALID_PARAMETER (0x80070057)", unchecked((int)0x80070057));
            if (Find(Name) != null)
                throw new COMException("MAPI_E_COLLISION (0x80040604): a folder named \"" + Name + "\" already exists", unchecked((int)0x80040604));
            string l_strID = m_objFile.NewID("F");
            m_objFile.SaveFolder(l_strID, m_strParentID, Name, RDOFolder.ContainerClassOf(Type));
            return new RDOFolder(m_objFile, l_strID);
        }

        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class RDOItems : IEnumerable
    {
        private readonly RDOFolder m_objFolder;
        private readonly Func<RDOMail, bool> m_objFilter;

        internal RDOItems(RDOFolder p_objFolder, Func<RDOMail, bool> p_objFilter = null) { m_objFolder = p_objFolder; m_objFilter = p_objFilter; }

        private List<RDOMail> List
        {
            get
            {
                PstFile l_objFile = m_objFolder.m_objFile;
                return l_objFile.ItemOrder.Where(id => (string)l_objFile.Items[id].Attribute("folder") == m_objFolder.m_strID)
                    .Select(id => RDOMail.Load(m_objFolder, l_objFile.Items[id])).Where(m => m_objFilter == null || m_objFilter(m)).ToList();
            }
        }

        public int Count { get { return List.Count; } }

        /// <summary>An item by 1-based index.</summary>
        [System.Runtime.CompilerServices.IndexerName("_Item")]
        public RDOMail this[object Index] { get { return List[Convert.ToInt32(Index) - 1]; } }

        /// <summary>A new, unsaved item of the kind (rdoItemType; the folder's kind when left out).</summary>
        public RDOMail Add(object Type = null)
        {
            rdoItemType l_objKind = Type == null || Type == System.Type.Missing ? m_objFolder.DefaultItemType : (rdoItemType)Convert.ToInt32(Type);
            return RDOMail.Create(m_objFolder, l_objKind);
        }

        /// <summary>The items whose property matches: "Name = 'value'" (dates compared as yyyy-MM-dd HH:mm:ss).</summary>
        public RDOItems Restrict(string Filter)
        {
            // Only a single equality test of the form Name = 'value' is parsed and compared as
            // text without regard to case; the real Restrict takes full filter expressions with
            // AND, OR and other operators.
            int l_iEquals = Filter.IndexOf('=');
            string l_strName = Filter.Substring(0, l_iEquals).Trim().Trim('[', ']');
            string l_strValue = Filter.Substring(l_iEquals + 1).Trim().Trim('\'');
            return new RDOItems(m_objFolder, m => string.Equals(RDOMail.FilterText(m.GetProperty(l_strName)), l_strValue, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }
}

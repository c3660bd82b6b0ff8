// Stand-in for the PST file under a Redemption RDOPstStore (Outlook's MAPI store provider is not here).
// A store is ONE file that grows with every folder and item saved: each save appends one XML record
// (<store>, <folder> or <item> with all its properties, attachments, recipients...) on a line of its own.
// A later record with the same id replaces the earlier one; opening an existing file replays the records,
// so a store can be opened again to append, and read back. ANSI stores (format 1) stop at 2 GB, Unicode
// stores (2, 3) at 50 GB, with MAPI_E_STORE_FULL (0x8004060C), as Outlook's do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Redemption
{
    internal class PstFile
    {
        internal const long ANSI_LIMIT = 2L * 1024 * 1024 * 1024;
        internal const long UNICODE_LIMIT = 50L * 1024 * 1024 * 1024;
        internal const string ROOT_ID = "F1";

        public string FilePath;
        public int Format;
        public string DisplayName;
        /// <summary>Folders by id (XML records), in the order they were first saved.</summary>
        public Dictionary<string, XElement> Folders = new Dictionary<string, XElement>();
        public List<string> FolderOrder = new List<string>();
        public Dictionary<string, XElement> Items = new Dictionary<string, XElement>();
        public List<string> ItemOrder = new List<string>();
        private int m_iNextID = 2;

        /// <summary>Opens the store file, or creates it with its IPM root when it does not exist.</summary>
        public static PstFile Open(string p_strPath, int p_iFormat, string p_strDisplayName)
        {
            PstFile l_objFile = new PstFile { FilePath = p_strPath };
            if (File.Exists(p_strPath) && new FileInfo(p_strPath).Length > 0)
                l_objFile.Load();
            else
            {
                l_objFile.Format = p_iFormat <= 0 ? 2 : p_iFormat;
                l_objFile.DisplayName = string.IsNullOrEmpty(p_strDisplayName) ? Path.GetFileNameWithoutExtension(p_strPath) : p_strDisplayName;
                l_objFile.Append(new XElement("store", new XAttribute("format", l_objFile.Format), new XAttribute("name", l_objFile.DisplayName)));
                l_objFile.SaveFolder(ROOT_ID, null, "Top of Personal Folders", "IPF.Note");
            }
            return l_objFile;
        }

        private void Load()
        {
            XmlReaderSettings l_objSettings = new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment, CheckCharacters = false };
            using (XmlReader l_objReader = XmlReader.Create(FilePath, l_objSettings))
            {
                l_objReader.MoveToContent();
                while (!l_objReader.EOF)
                {
                    if (l_objReader.NodeType != XmlNodeType.Element) { l_objReader.Read(); continue; }
                    XElement l_objRecord = (XElement)XNode.ReadFrom(l_objReader);
                    string l_strID = (string)l_objRecord.Attribute("id");
                    if (l_objRecord.Name == "store")
                    {
                        Format = (int)l_objRecord.Attribute("format");
                        DisplayName = (string)l_objRecord.Attribute("name");
                    }
                    else if (l_objRecord.Name == "folder")
                        Keep(Folders, FolderOrder, l_strID, l_objRecord);
                    else if (l_objRecord.Name == "item")
                        Keep(Items, ItemOrder, l_strID, l_objRecord);
                    if (l_strID != null)
                        m_iNextID = Math.Max(m_iNextID, int.Parse(l_strID.Substring(1)) + 1);
                }
            }
        }

        private static void Keep(Dictionary<string, XElement> p_dictRecords, List<string> p_lstOrder, string p_strID, XElement p_objRecord)
        {
            if (!p_dictRecords.ContainsKey(p_strID))
                p_lstOrder.Add(p_strID);
            p_dictRecords[p_strID] = p_objRecord;
        }

        public string NewID(string p_strPrefix)
        {
            return p_strPrefix + (m_iNextID++);
        }

        public long Limit { get { return Format == 1 ? ANSI_LIMIT : UNICODE_LIMIT; } }

        public void SaveFolder(string p_strID, string p_strParentID, string p_strName, string p_strContainerClass)
        {
            XElement l_objRecord = new XElement("folder", new XAttribute("id", p_strID), new XAttribute("name", p_strName), new XAttribute("class", p_strContainerClass));
            if (p_strParentID != null)
                l_objRecord.Add(new XAttribute("parent", p_strParentID));
            Append(l_objRecord);
            Keep(Folders, FolderOrder, p_strID, l_objRecord);
        }

        public void SaveItem(XElement p_objRecord)
        {
            Append(p_objRecord);
            Keep(Items, ItemOrder, (string)p_objRecord.Attribute("id"), p_objRecord);
        }

        /// <summary>
        /// Unlike a real PST file, which is in Microsoft's binary format, this store is UTF-8 text
        /// with one serialized XML record per line; newlines inside the record are written as
        /// &amp;#xA; so that each record stays on a single line.
        /// </summary>
        public static string ToLine(XElement p_objRecord)
        {
            StringBuilder l_objText = new StringBuilder();
            XmlWriterSettings l_objSettings = new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment, NewLineHandling = NewLineHandling.Entitize, CheckCharacters = false };
            using (XmlWriter l_objWriter = XmlWriter.Create(l_objText, l_objSettings))
                p_objRecord.WriteTo(l_objWriter);
            return l_objText.Replace("\n", "&#xA;").Append('\n').ToString();
        }

        private void Append(XElement p_objRecord)
        {
            byte[] l_arrLine = new UTF8Encoding(false).GetBytes(ToLine(p_objRecord));
            long l_lLength = File.Exists(FilePath) ? new FileInfo(FilePath).Length : 0;
            if (l_lLength + l_arrLine.Length > Limit)
                throw new COMException("Error in IMessage.SaveChanges: MAPI_E_STORE_FULL (0x8004060C): the store has reached its maximum size", unchecked((int)0x8004060C));
            try
            {
                using (FileStream l_objStream = new FileStream(FilePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                    l_objStream.Write(l_arrLine, 0, l_arrLine.Length);
            }
            catch (IOException l_objEx) when ((l_objEx.HResult & 0xFFFF) == 0x70 || (l_objEx.HResult & 0xFFFF) == 0x27)
            {
                throw new COMException("Error in IMessage.SaveChanges: MAPI_E_NOT_ENOUGH_DISK (0x8004010D)", unchecked((int)0x8004010D));
            }
        }

        /// <summary>A property value as a record element: n = name, t = type code, the value as text.</summary>
        public static XElement Property(string p_strElement, string p_strName, object p_objValue)
        {
            XElement l_objProperty = new XElement(p_strElement, new XAttribute("n", p_strName));
            string l_strType, l_strText;
            if (p_objValue is byte[]) { l_strType = "x"; l_strText = Convert.ToBase64String((byte[])p_objValue); }
            else if (p_objValue is DateTime) { l_strType = "t"; l_strText = ((DateTime)p_objValue).ToString("o"); }
            else if (p_objValue is bool) { l_strType = "b"; l_strText = p_objValue.ToString(); }
            else if (p_objValue is Enum || p_objValue is int || p_objValue is short || p_objValue is byte) { l_strType = "i"; l_strText = Convert.ToInt32(p_objValue).ToString(); }
            else if (p_objValue is long) { l_strType = "l"; l_strText = p_objValue.ToString(); }
            else if (p_objValue is double || p_objValue is float || p_objValue is decimal) { l_strType = "d"; l_strText = Convert.ToDouble(p_objValue).ToString("R", System.Globalization.CultureInfo.InvariantCulture); }
            else { l_strType = "s"; l_strText = Convert.ToString(p_objValue, System.Globalization.CultureInfo.InvariantCulture); }
            l_objProperty.Add(new XAttribute("t", l_strType), l_strText);
            return l_objProperty;
        }

        public static object Value(XElement p_objProperty)
        {
            string l_strText = p_objProperty.Value;
            switch ((string)p_objProperty.Attribute("t"))
            {
                case "x": return Convert.FromBase64String(l_strText);
                case "t": return DateTime.Parse(l_strText, null, System.Globalization.DateTimeStyles.RoundtripKind);
                case "b": return bool.Parse(l_strText);
                case "i": return int.Parse(l_strText);
                case "l": return long.Parse(l_strText);
                case "d": return double.Parse(l_strText, System.Globalization.CultureInfo.InvariantCulture);
                default: return l_strText;
            }
        }
    }
}

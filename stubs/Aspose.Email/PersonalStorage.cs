// Stands in for Aspose.Email's PST access (Aspose.Email.Storage.Pst.PersonalStorage): only the open check the
// export dialog makes on a chosen PST. It reads the file's header: a PST starts with "!BDN", and a store that the
// Redemption stand-in (stubs/Redemption) keeps starts with its "<store" record.
using System;
using System.IO;



namespace Aspose.Email.Storage.Pst
{
    /// <summary>An opened PST file.</summary>
    public class PersonalStorage : IDisposable
    {
        private FileStream m_objStream;

        private PersonalStorage(FileStream p_objStream)
        {
            m_objStream = p_objStream;
        }

        /// <summary>Opens a PST; throws when the file is in use or is not a PST.</summary>
        public static PersonalStorage FromFile(string p_strPath)
        {
            FileStream l_objStream = new FileStream(p_strPath, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] l_arrMagic = new byte[6];
            string l_strMagic = System.Text.Encoding.ASCII.GetString(l_arrMagic, 0, l_objStream.Read(l_arrMagic, 0, 6));
            if (!l_strMagic.StartsWith("!BDN") && l_strMagic != "<store")
            {
                l_objStream.Dispose();
                throw new InvalidDataException("The file is not a PST: " + p_strPath);
            }
            return new PersonalStorage(l_objStream);
        }

        public void Dispose()
        {
            if (m_objStream != null)
                m_objStream.Dispose();
            m_objStream = null;
        }
    }
}

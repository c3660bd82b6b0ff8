// Stand-in for Aspose.Words (outside code): a Document read from an RTF file and saved as HTML through RtfPipe;
// the License always refuses, so the program stays the trial version.
using System;
using System.IO;

namespace Aspose.Words
{
    public class License
    {
        /// <summary>Refuses every licence: there is no licence key for this program.</summary>
        public void SetLicense(Stream p_objLicense)
        {
            throw new InvalidOperationException("The licence is not valid.");
        }
    }

    public class Document
    {
        private readonly string m_strRtf;

        /// <summary>Reads an RTF file.</summary>
        public Document(string p_strFileName)
        {
            m_strRtf = File.ReadAllText(p_strFileName);
        }

        /// <summary>Saves the document as HTML.</summary>
        public void Save(string p_strFileName)
        {
            File.WriteAllText(p_strFileName, RtfPipe.Rtf.ToHtml(m_strRtf));
        }
    }
}

// Stand-in for MailExaminer.UserControls.SysPDFPreview (outside code, a PDF renderer control we lack): shows
// the text of the PDF's pages, read with PdfPig, or a placeholder line when the PDF has no readable text.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using UglyToad.PdfPig;

namespace MailExaminer.UserControls
{
    /// <summary>
    /// Previews a PDF, given as bytes (FileByteArray) or as a file (FullPath), page by page as text.
    /// </summary>
    public class SysPDFPreview : UserControl
    {
        private readonly TextBox m_txtPages = new TextBox();
        private string m_strFullPath = string.Empty;
        private byte[] m_arrFileBytes;

        public SysPDFPreview()
        {
            m_txtPages.Multiline = true;
            m_txtPages.ReadOnly = true;
            m_txtPages.ScrollBars = ScrollBars.Both;
            m_txtPages.Dock = DockStyle.Fill;
            m_txtPages.BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(m_txtPages);
        }

        /// <summary>Page in view (1-based).</summary>
        public int CurrentViewedPage { get; set; }

        /// <summary>Number of pages of the PDF shown.</summary>
        public int NumberOfPages { get; set; }

        /// <summary>Path of a copy the preview writes (kept as given).</summary>
        public string PreviewFilePath { get; set; }

        /// <summary>Folder for preview copies (kept as given).</summary>
        public string PreviewFolderPath { get; set; }

        /// <summary>The PDF's file; shown when no bytes are given.</summary>
        public string FullPath
        {
            get { return m_strFullPath; }
            set { m_strFullPath = value; LoadPdf(); }
        }

        /// <summary>The PDF's bytes; shown in preference to the file.</summary>
        public byte[] FileByteArray
        {
            get { return m_arrFileBytes; }
            set { m_arrFileBytes = value; LoadPdf(); }
        }

        private void LoadPdf()
        {
            NumberOfPages = 0;
            m_txtPages.Text = string.Empty;
            byte[] l_arrBytes = m_arrFileBytes;
            if (l_arrBytes == null && !string.IsNullOrEmpty(m_strFullPath) && File.Exists(m_strFullPath))
                l_arrBytes = File.ReadAllBytes(m_strFullPath);
            if (l_arrBytes == null || l_arrBytes.Length == 0)
                return;
            StringBuilder l_sbText = new StringBuilder();
            bool l_blnHasText = false;
            try
            {
                using (PdfDocument l_objDocument = PdfDocument.Open(l_arrBytes))
                {
                    NumberOfPages = l_objDocument.NumberOfPages;
                    foreach (UglyToad.PdfPig.Content.Page l_objPage in l_objDocument.GetPages())
                    {
                        l_blnHasText |= !string.IsNullOrWhiteSpace(l_objPage.Text);
                        l_sbText.Append("--- Page ").Append(l_objPage.Number).Append(" ---\r\n").Append(l_objPage.Text).Append("\r\n\r\n");
                    }
                }
                CurrentViewedPage = NumberOfPages > 0 ? 1 : 0;
                if (!l_blnHasText)
                    l_sbText.Clear().Append("No text to show in this PDF (").Append(NumberOfPages).Append(" pages).");
            }
            catch (Exception p_ex)
            {
                l_sbText.Clear().Append("No preview available: ").Append(p_ex.Message);
            }
            m_txtPages.Text = l_sbText.ToString();
        }
    }
}

using System;
using System.Globalization;
using System.IO;
using System.Text;
using GemBox.Document;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;

namespace HtmlWriter2
{
    /// <summary>
    /// The PDF export: HtmlManager converts each item with the PDF fonts (pdfPageDetails), which writes no html
    /// file, and the item's HtmlContent is rendered by GemBox.Document to a .pdf where the html file would be,
    /// on the export's paper size, orientation and margins. Bates numbers (continued from file to file) and the
    /// date stamp are then drawn on every page.
    /// </summary>
    internal class PdfManager : HtmlManager
    {
        #region Variables

        private PDFSettings2 m_objSettings = null;
        /// <summary>
        /// Shared by every item. Setting it on an item's params makes the converter build the
        /// PDF-styled HTML and skip copying an html file. "3" is an HTML font size (1 to 7), not
        /// points.
        /// </summary>
        private PdfPageDetails m_objPageDetails = new PdfPageDetails { Font_Size = "3", Font_Color = "black", Font_Family = "Arial" };

        /// <summary>The item being added, until HtmlManager reports it converted.</summary>
        private CreateParams m_objPendingItem = null;
        /// <summary>
        /// Set only by RaiseOnExportSuccess while an item is pending. AddItem returns it, so a
        /// failed or unreported item gives false.
        /// </summary>
        private bool m_blPdfWritten = false;

        /// <summary>
        /// Kept across files, so numbering continues where the last file stopped.
        /// </summary>
        private long m_lBatesNumber = 1;
        private long m_lBatesIncrement = 1;
        /// <summary>
        /// Padding width, taken from the typed start. "0001" gives 4 digits, so 5 prints "0005";
        /// numbers wider than this print in full.
        /// </summary>
        private int m_iBatesDigits = 1;

        #endregion

        public PdfManager(string p_DestPath, PDFSettings2 p_objSettings) : base(p_DestPath)
        {
            m_objSettings = p_objSettings ?? new PDFSettings2();
            PdfBatesNum l_objBates = m_objSettings.PdfBatesNum;
            if (l_objBates != null)
            {
                // A start that does not parse falls back to 1, but the padding width still comes
                // from its trimmed length.
                if (!long.TryParse(l_objBates.BatesStartNo, out m_lBatesNumber))
                    m_lBatesNumber = 1;
                if (!long.TryParse(l_objBates.IncrementedBy, out m_lBatesIncrement))
                    m_lBatesIncrement = 1;
                m_iBatesDigits = string.IsNullOrEmpty(l_objBates.BatesStartNo) ? 1 : l_objBates.BatesStartNo.Trim().Length;
            }
        }

        /// <summary>Converts the item for PDF and renders it; true when its .pdf was written.</summary>
        public override bool AddItem(Folder p_objFolder, CreateParams p_objParams)
        {
            // Must be set before base.AddItem, which builds the HTML and raises success from
            // inside the call.
            p_objParams.pdfPageDetails = m_objPageDetails;
            // Marks the success raised during base.AddItem as this item's. It is cleared in
            // finally, so a success raised later passes through without rendering.
            m_objPendingItem = p_objParams;
            m_blPdfWritten = false;
            try
            {
                base.AddItem(p_objFolder, p_objParams);
            }
            finally
            {
                m_objPendingItem = null;
            }
            return m_blPdfWritten;
        }

        /// <summary>A converted item is rendered before its success is reported; if rendering fails it is reported failed.</summary>
        public override void RaiseOnExportSuccess(ItemInfo p_Info)
        {
            if (m_objPendingItem != null)
            {
                try
                {
                    // HtmlContent was filled by the converter before it raised success. The saved
                    // path becomes the .pdf, so listeners see the rendered file.
                    p_Info.SavedFilePath = WritePdf(m_objPendingItem.HtmlContent, p_Info.SavedFilePath);
                    m_blPdfWritten = true;
                }
                catch (Exception l_objEx)
                {
                    Message.ObjLogger.Error("PdfManager->RaiseOnExportSuccess :: ", l_objEx);
                    p_Info.ErrorMsg = l_objEx.Message;
                    // The success is replaced by a failure and m_blPdfWritten stays false, so
                    // AddItem also returns false.
                    base.RaiseOnExportFailure(p_Info);
                    return;
                }
            }
            base.RaiseOnExportSuccess(p_Info);
        }

        /// <summary>Renders the HTML to the .pdf beside p_strHtmlPath (a numbered name if that exists) and stamps its pages.</summary>
        /// <returns>The path of the PDF file.</returns>
        private string WritePdf(string p_strHtml, string p_strHtmlPath)
        {
            string l_strPdfPath = Path.ChangeExtension(p_strHtmlPath, ".pdf");
            // An existing PDF is never overwritten: with a.pdf present, a(1).pdf is tried, then
            // a(2).pdf.
            for (int l_iCount = 1; File.Exists(l_strPdfPath); l_iCount++)
                l_strPdfPath = Path.ChangeExtension(p_strHtmlPath, null) + "(" + l_iCount + ").pdf";

            DocumentModel l_objDocument = DocumentModel.Load(new MemoryStream(Encoding.UTF8.GetBytes(p_strHtml ?? string.Empty)), LoadOptions.HtmlDefault);
            PageSetup l_objSetup = l_objDocument.Sections[0].PageSetup;
            PaperType l_ePaperType;
            // Matched case-insensitively against PaperType names; an unknown or empty name keeps
            // the loaded size.
            if (Enum.TryParse(m_objSettings.Paper_Size, true, out l_ePaperType))
                l_objSetup.PaperType = l_ePaperType;
            // Anything other than "Landscape" in any case, null included, gives portrait.
            l_objSetup.Orientation = string.Equals(m_objSettings.Paper_Orientation, "Landscape", StringComparison.OrdinalIgnoreCase) ? Orientation.Landscape : Orientation.Portrait;
            l_objSetup.PageMargins.Top = MillimetresToPoints(m_objSettings.Top_Margin, l_objSetup.PageMargins.Top);
            l_objSetup.PageMargins.Bottom = MillimetresToPoints(m_objSettings.Bottom_Margin, l_objSetup.PageMargins.Bottom);
            l_objSetup.PageMargins.Left = MillimetresToPoints(m_objSettings.Left_Margin, l_objSetup.PageMargins.Left);
            l_objSetup.PageMargins.Right = MillimetresToPoints(m_objSettings.Right_Margin, l_objSetup.PageMargins.Right);
            // Saved before stamping because StampPages reopens the file from disk.
            l_objDocument.Save(l_strPdfPath);

            PdfBatesNum l_objBates = m_objSettings.PdfBatesNum;
            // Without PdfBatesNum nothing is drawn, even with Bates numbering on.
            if (l_objBates != null && (m_objSettings.BatesNumbering || l_objBates.ChkDateTime))
                StampPages(l_strPdfPath, l_objBates);
            return l_strPdfPath;
        }

        /// <summary>A margin of the settings (millimetres) in points; p_dDefault when it is not a number.</summary>
        private static double MillimetresToPoints(string p_strMillimetres, double p_dDefault)
        {
            double l_dMillimetres;
            // Invariant culture, so "12.5" means 12.5 mm on every machine. There are 72 points per
            // 25.4 mm, so 10 mm gives 28.35 pt. A value that does not parse keeps the current
            // margin.
            return double.TryParse(p_strMillimetres, NumberStyles.Float, CultureInfo.InvariantCulture, out l_dMillimetres) ? l_dMillimetres * 72 / 25.4 : p_dDefault;
        }

        /// <summary>Draws the next Bates number (when Bates numbering is on) and the date stamp (when chosen) on every page.</summary>
        private void StampPages(string p_strPdfPath, PdfBatesNum p_objBates)
        {
            double l_dFontSize;
            // A missing, non-numeric, zero or negative size gives 10 pt.
            if (!double.TryParse(p_objBates.FontSize, NumberStyles.Float, CultureInfo.InvariantCulture, out l_dFontSize) || l_dFontSize <= 0)
                l_dFontSize = 10;
            XFont l_objFont = new XFont("Arial", l_dFontSize);
            // Taken once, so every page of a file shows the same time. "G" is the general date and
            // long time pattern of the current culture.
            string l_strDate = DateTime.Now.ToString(string.IsNullOrEmpty(p_objBates._DateTimeFormat) ? "G" : p_objBates._DateTimeFormat);

            using (PdfDocument l_objPdf = PdfReader.Open(p_strPdfPath, PdfDocumentOpenMode.Modify))
            {
                l_objPdf.Options.NoCompression = true;
                l_objPdf.Options.CompressContentStreams = false; // as the renderer writes it: compressed streams fail their zlib check under Mono
                foreach (PdfPage l_objPage in l_objPdf.Pages)
                {
                    // Append draws over the rendered page content.
                    using (XGraphics l_objGraphics = XGraphics.FromPdfPage(l_objPage, XGraphicsPdfPageOptions.Append))
                    {
                        if (m_objSettings.BatesNumbering)
                        {
                            DrawStamp(l_objGraphics, l_objPage, m_lBatesNumber.ToString().PadLeft(m_iBatesDigits, '0'), p_objBates._BatesNumberPosition, l_objFont);
                            // The number advances per page and carries over to the next file.
                            // Starting at 0001 by 1, a three-page file gets 0001 to 0003 and the
                            // next file starts at 0004.
                            m_lBatesNumber += m_lBatesIncrement;
                        }
                        if (p_objBates.ChkDateTime)
                            DrawStamp(l_objGraphics, l_objPage, l_strDate, p_objBates._DateStampPosition, l_objFont);
                    }
                }
                l_objPdf.Save(p_strPdfPath);
            }
        }

        private static void DrawStamp(XGraphics p_objGraphics, PdfPage p_objPage, string p_strText, Position p_ePosition, XFont p_objFont)
        {
            // Indexed by the Position value, from 0 top left to 5 bottom right; any other value
            // throws.
            XStringFormat[] l_arrFormats = { XStringFormats.TopLeft, XStringFormats.TopCenter, XStringFormats.TopRight, XStringFormats.BottomLeft, XStringFormats.BottomCenter, XStringFormats.BottomRight };
            // Keeps the text 18 pt from the sides and 12 pt from top and bottom. A 612 x 792 pt
            // page gives a 576 x 768 area at (18, 12).
            XRect l_objArea = new XRect(18, 12, p_objPage.Width.Point - 36, p_objPage.Height.Point - 24);
            p_objGraphics.DrawString(p_strText, p_objFont, XBrushes.Black, l_objArea, l_arrFormats[(int)p_ePosition]);
        }
    }
}

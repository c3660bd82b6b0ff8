// Stand-in for GemBox.Document (outside code, the HTML to PDF renderer of the HTML writer part): a document
// loaded from HTML keeps the page's text; saved as PDF it is written through PDFsharp 6.2.4, the text wrapped
// into lines and paginated on the section's paper size, orientation and margins.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace GemBox.Document
{
    /// <summary>How a document is read: HtmlDefault reads HTML.</summary>
    public class LoadOptions
    {
        public static LoadOptions HtmlDefault { get { return new LoadOptions(); } }
    }

    public enum PaperType { Letter, Legal, Executive, A3, A4, A5, B4, B5 }

    public enum Orientation { Portrait, Landscape }

    /// <summary>Page margins in points.</summary>
    public class PageMargins
    {
        public double Top { get; set; } = 72;
        public double Bottom { get; set; } = 72;
        public double Left { get; set; } = 72;
        public double Right { get; set; } = 72;
    }

    public class PageSetup
    {
        public PaperType PaperType { get; set; } = PaperType.Letter;
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public PageMargins PageMargins { get; } = new PageMargins();
    }

    public class Section
    {
        public PageSetup PageSetup { get; } = new PageSetup();
    }

    /// <summary>A document: its text, one paragraph a line, in one section.</summary>
    public class DocumentModel
    {
        private const double FONT_SIZE = 10;
        private readonly List<string> m_lstParagraphs = new List<string>();

        public IList<Section> Sections { get; } = new List<Section> { new Section() };

        static DocumentModel()
        {
            // No system fonts are needed: any family falls back to the fonts PDFsharp ships.
            GlobalFontSettings.FallbackFontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
        }

        /// <summary>Reads an HTML page into its text: blocks, rows and line breaks end a paragraph, cells are spaced, tags dropped.</summary>
        public static DocumentModel Load(Stream p_objStream, LoadOptions p_objOptions)
        {
            string l_strHtml = new StreamReader(p_objStream, Encoding.UTF8).ReadToEnd();
            l_strHtml = Regex.Replace(l_strHtml, @"<(head|style|script)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            l_strHtml = Regex.Replace(l_strHtml, @"\s+", " ");
            l_strHtml = Regex.Replace(l_strHtml, @"<(br|/p|/div|/tr|/h\d|/li|/table|hr)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            l_strHtml = Regex.Replace(l_strHtml, @"</t[dh]\s*>", " ", RegexOptions.IgnoreCase);
            l_strHtml = WebUtility.HtmlDecode(Regex.Replace(l_strHtml, @"<[^>]*>", ""));
            DocumentModel l_objDocument = new DocumentModel();
            foreach (string l_strLine in l_strHtml.Split('\n'))
            {
                if (l_strLine.Trim().Length > 0)
                    l_objDocument.m_lstParagraphs.Add(l_strLine.Trim());
            }
            return l_objDocument;
        }

        /// <summary>Saves the document as PDF: each paragraph wrapped to the text width, a new page when one is full.</summary>
        public void Save(string p_strPath)
        {
            PageSetup l_objSetup = Sections[0].PageSetup;
            XSize l_objSize = PageSizeConverter.ToSize((PageSize)Enum.Parse(typeof(PageSize), l_objSetup.PaperType.ToString()));
            if (l_objSetup.Orientation == Orientation.Landscape)
                l_objSize = new XSize(l_objSize.Height, l_objSize.Width);
            PageMargins l_objMargins = l_objSetup.PageMargins;
            XFont l_objFont = new XFont("Arial", FONT_SIZE);
            double l_dLineHeight = FONT_SIZE * 1.3;
            double l_dWidth = l_objSize.Width - l_objMargins.Left - l_objMargins.Right;

            using (PdfDocument l_objPdf = new PdfDocument())
            {
                l_objPdf.Options.NoCompression = true;
                l_objPdf.Options.CompressContentStreams = false; // PDFsharp's compressed streams fail their zlib check under Mono
                XGraphics l_objGraphics = null;
                double l_dY = double.MaxValue;
                foreach (string l_strParagraph in m_lstParagraphs)
                {
                    foreach (string l_strLine in Wrap(l_strParagraph, l_objFont, l_dWidth))
                    {
                        if (l_dY + l_dLineHeight > l_objSize.Height - l_objMargins.Bottom)
                        {
                            l_objGraphics?.Dispose();
                            PdfPage l_objPage = l_objPdf.AddPage();
                            l_objPage.Width = XUnit.FromPoint(l_objSize.Width);
                            l_objPage.Height = XUnit.FromPoint(l_objSize.Height);
                            l_objGraphics = XGraphics.FromPdfPage(l_objPage);
                            l_dY = l_objMargins.Top;
                        }
                        l_objGraphics.DrawString(l_strLine, l_objFont, XBrushes.Black, l_objMargins.Left, l_dY + FONT_SIZE);
                        l_dY += l_dLineHeight;
                    }
                }
                l_objGraphics?.Dispose();
                if (l_objPdf.PageCount == 0)
                    l_objPdf.AddPage();
                l_objPdf.Save(p_strPath);
            }
        }

        /// <summary>Breaks a paragraph into lines that fit the width, at spaces (a word longer than a line is cut).</summary>
        private static IEnumerable<string> Wrap(string p_strText, XFont p_objFont, double p_dWidth)
        {
            XGraphics l_objMeasure = XGraphics.CreateMeasureContext(new XSize(p_dWidth, p_dWidth), XGraphicsUnit.Point, XPageDirection.Downwards);
            string l_strLine = "";
            foreach (string l_strWord in p_strText.Split(' '))
            {
                string l_strTry = l_strLine.Length == 0 ? l_strWord : l_strLine + " " + l_strWord;
                if (l_objMeasure.MeasureString(l_strTry, p_objFont).Width <= p_dWidth)
                {
                    l_strLine = l_strTry;
                    continue;
                }
                if (l_strLine.Length > 0)
                    yield return l_strLine;
                l_strLine = l_strWord;
                while (l_strLine.Length > 1 && l_objMeasure.MeasureString(l_strLine, p_objFont).Width > p_dWidth)
                {
                    int l_iFit = l_strLine.Length - 1;
                    while (l_iFit > 1 && l_objMeasure.MeasureString(l_strLine.Substring(0, l_iFit), p_objFont).Width > p_dWidth)
                        l_iFit--;
                    yield return l_strLine.Substring(0, l_iFit);
                    l_strLine = l_strLine.Substring(l_iFit);
                }
            }
            if (l_strLine.Length > 0)
                yield return l_strLine;
        }
    }
}

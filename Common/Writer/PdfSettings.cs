namespace TORTEZA.Writer.SysWriterCommon
{
    /// <summary>Where a Bates number or date stamp sits on a PDF page.</summary>
    public enum Position
    {
        TopLeft, TopMiddle, TopRight, BottomLeft, BottomMiddle, BottomRight
    }

    /// <summary>Bates numbering of PDF pages: the first number, the step, the font size, and the optional date stamp.</summary>
    public class PdfBatesNum
    {
        public string BatesStartNo { get; set; }
        public string IncrementedBy { get; set; }
        public string FontSize { get; set; }
        public Position _BatesNumberPosition { get; set; }
        public bool ChkDateTime { get; set; }
        public Position _DateStampPosition { get; set; }
        public string _DateTimeFormat { get; set; }
    }

    /// <summary>The page layout of a PDF export, as the export dialog collects it.</summary>
    public class PDFSettings2
    {
        public string Paper_Size { get; set; }
        public string Paper_Orientation { get; set; }
        public string Top_Margin { get; set; }
        public string Bottom_Margin { get; set; }
        public string Left_Margin { get; set; }
        public string Right_Margin { get; set; }
        public bool BatesNumbering { get; set; }
        public PdfBatesNum PdfBatesNum { get; set; }
        public bool MIMEView { get; set; }
        public bool SaveAttachOnPin { get; set; }
    }
}

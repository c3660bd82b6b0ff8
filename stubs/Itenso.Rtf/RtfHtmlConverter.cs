// Stand-in for Itenso's RTF converter (Itenso.Rtf, outside code): an RTF document and its conversion to HTML,
// handed on to RtfPipe.
namespace Itenso.Rtf
{
    /// <summary>An RTF document (its RTF text).</summary>
    public interface IRtfDocument
    {
        string Rtf { get; }
    }
}

namespace Itenso.Rtf.Support
{
    public static class RtfInterpreterTool
    {
        private class RtfDocument : IRtfDocument
        {
            public string Rtf { get; set; }
        }

        public static IRtfDocument BuildDoc(string p_strRtf)
        {
            return new RtfDocument { Rtf = p_strRtf };
        }
    }
}

namespace Itenso.Rtf.Converter.Html
{
    public enum RtfHtmlConvertScope { All }

    public class RtfHtmlConvertSettings
    {
        public RtfHtmlConvertScope ConvertScope { get; set; }
    }

    public class RtfHtmlConverter
    {
        private readonly IRtfDocument m_objDocument;

        public RtfHtmlConverter(IRtfDocument p_objDocument, RtfHtmlConvertSettings p_objSettings)
        {
            m_objDocument = p_objDocument;
        }

        public string Convert()
        {
            return RtfPipe.Rtf.ToHtml(m_objDocument.Rtf);
        }
    }
}

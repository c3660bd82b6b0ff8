/*
 * Renders a file's bytes as a scrolling hex dump, sixteen bytes per line. OpenFile loads the bytes
 * and resets the scroll bar, and OnResize and OnMouseWheel keep the bar's range and position
 * matched to the lines that fit. OnPaint draws only the lines from the bar's Value down to the
 * bottom of the client area, building each one with GetLine. The scroll bar's Value is the index
 * of the first line shown, and m_arrBytes is the state every member reads.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SysHexEditor
{
    /// <summary>
    /// Shows the bytes of a file as a hex dump: offset, sixteen bytes in hex and their printable characters
    /// per line. Only the lines in view are drawn, so large files scroll without delay.
    /// </summary>
    public class SysHexViewer : UserControl
    {
        private const int BYTES_PER_LINE = 16;
        private readonly VScrollBar m_scrollBar = new VScrollBar();
        private readonly Font m_fntHex = new Font(FontFamily.GenericMonospace, 9F);
        /// <summary>
        /// Starts empty so LineCount is 0 and painting draws nothing before a file is opened.
        /// </summary>
        private byte[] m_arrBytes = new byte[0];

        public SysHexViewer()
        {
            DoubleBuffered = true;
            BackColor = SystemColors.Window;
            m_scrollBar.Dock = DockStyle.Right;
            // Scrolling only repaints, because OnPaint reads the bar's Value to pick the first
            // line.
            m_scrollBar.Scroll += (s, e) => Invalidate();
            Controls.Add(m_scrollBar);
        }

        /// <summary>
        /// Reads the file and shows its bytes from the start.
        /// </summary>
        public void OpenFile(string p_strFilePath)
        {
            m_arrBytes = File.ReadAllBytes(p_strFilePath);
            m_scrollBar.Value = 0;
            UpdateScrollBar();
            Invalidate();
        }

        /// <summary>
        /// The dump line that starts at the given offset.
        /// </summary>
        internal string GetLine(int p_intOffset)
        {
            // Line layout: an eight-digit hex offset, two spaces, sixteen "XX " groups with an
            // extra space after the eighth, one space, then the text column; offset 32 starts
            // "00000020  ".
            StringBuilder l_sbHex = new StringBuilder(p_intOffset.ToString("X8")).Append("  ");
            StringBuilder l_sbText = new StringBuilder();
            for (int l_intIndex = 0; l_intIndex < BYTES_PER_LINE; l_intIndex++)
            {
                int l_intPosition = p_intOffset + l_intIndex;
                if (l_intPosition < m_arrBytes.Length)
                {
                    byte l_byte = m_arrBytes[l_intPosition];
                    l_sbHex.Append(l_byte.ToString("X2")).Append(' ');
                    // Only printable ASCII (0x20 to 0x7E) shows as itself; every other byte shows
                    // as '.'.
                    l_sbText.Append(l_byte >= 0x20 && l_byte < 0x7F ? (char)l_byte : '.');
                }
                else
                {
                    // Past the end of the data, three spaces stand in each hex slot so the text
                    // column of a short last line lines up with full lines.
                    l_sbHex.Append("   ");
                }
                if (l_intIndex == 7)
                    l_sbHex.Append(' ');
            }
            return l_sbHex.Append(' ').Append(l_sbText).ToString();
        }

        private int LineHeight { get { return m_fntHex.Height; } }

        /// <summary>
        /// Ceiling division: 17 bytes give (17 + 15) / 16 = 2 lines, and 0 bytes give 0.
        /// </summary>
        private int LineCount { get { return (m_arrBytes.Length + BYTES_PER_LINE - 1) / BYTES_PER_LINE; } }

        private void UpdateScrollBar()
        {
            // At least 1, so a control shorter than one line still gets a positive LargeChange.
            int l_intVisibleLines = Math.Max(1, ClientSize.Height / LineHeight);
            // Kept at 0 for an empty file, where LineCount - 1 would be -1.
            m_scrollBar.Maximum = Math.Max(0, LineCount - 1);
            m_scrollBar.LargeChange = l_intVisibleLines;
            m_scrollBar.Enabled = LineCount > l_intVisibleLines;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBar();
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int l_intMax = Math.Max(0, m_scrollBar.Maximum - m_scrollBar.LargeChange + 1);
            // Clamped to the highest Value dragging can reach, Maximum - LargeChange + 1; with 100
            // lines and 30 visible that is 70. Each wheel event moves three lines, and a positive
            // Delta scrolls up.
            m_scrollBar.Value = Math.Max(0, Math.Min(l_intMax, m_scrollBar.Value - Math.Sign(e.Delta) * 3));
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The extra line covers a partly visible line at the bottom.
            int l_intVisibleLines = ClientSize.Height / LineHeight + 1;
            for (int l_intLine = 0; l_intLine < l_intVisibleLines; l_intLine++)
            {
                int l_intOffset = (m_scrollBar.Value + l_intLine) * BYTES_PER_LINE;
                if (l_intOffset >= m_arrBytes.Length)
                    break;
                TextRenderer.DrawText(e.Graphics, GetLine(l_intOffset), m_fntHex, new Point(2, l_intLine * LineHeight), ForeColor);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The font is created and owned by this control.
            if (disposing)
                m_fntHex.Dispose();
            base.Dispose(disposing);
        }
    }
}

/*
 * Thin subclasses of WinForms controls, each in a namespace of its own name: a label that can drag
 * its form, a text box that paints a grey hint while it is empty, and a group box that holds a
 * frame colour, while the check box, combo box and picture box add nothing.
 */
using System.Drawing;
using System.Windows.Forms;

// More of the toolkit's plain controls, each in the namespace of its own name.
namespace GalneVan.Tools.SysLabel
{
    public class SysLabel : Label
    {
        /// <summary>Dragging the label moves its form.</summary>
        public bool Movable { get; set; }

        /// <summary>
        /// The press point in label coordinates, set on each mouse down; OnMouseMove measures the
        /// drag from it.
        /// </summary>
        private Point m_objDown;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_objDown = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The form is shifted by the cursor's offset from the press point, so the cursor keeps
            // its place on the label: with a press at (10,5) and a move to (15,5), the form moves
            // 5 pixels right.
            if (Movable && e.Button == MouseButtons.Left && FindForm() != null)
                FindForm().Location = new Point(FindForm().Left + e.X - m_objDown.X, FindForm().Top + e.Y - m_objDown.Y);
        }
    }
}

namespace GalneVan.Tools.SysCheckBox
{
    public class SysCheckBox : CheckBox { }
}

namespace GalneVan.Tools.SysTextBox
{
    public class SysTextBox : TextBox
    {
        /// <summary>A hint shown greyed while the box is empty.</summary>
        public string CueText { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // The base handler runs first and the hint is drawn over its output, only when the
            // text is empty, a hint is set and the box is not focused, so the hint disappears as
            // soon as the box gets focus.
            if (m.Msg == 0x000F && string.IsNullOrEmpty(Text) && !string.IsNullOrEmpty(CueText) && !Focused)
            {
                // The hint is drawn through a Graphics made for this call and disposed right
                // after, left-aligned and vertically centred in the client area.
                using (Graphics l_objGraphics = CreateGraphics())
                    TextRenderer.DrawText(l_objGraphics, CueText, Font, ClientRectangle, SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }
    }
}

namespace GalneVan.Tools.SysComboBox
{
    public class SysComboBox : ComboBox { }
}

namespace GalneVan.Tools.SysGroupBox
{
    public class SysGroupBox : GroupBox
    {
        /// <summary>Colour of the frame (Color.Empty: the system's).</summary>
        public Color GroupBoxBorderColor { get; set; }
    }
}

namespace GalneVan.Tools.SysPictureBox
{
    public class SysPictureBox : PictureBox { }
}

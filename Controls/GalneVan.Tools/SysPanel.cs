using System.Windows.Forms;

namespace GalneVan.Tools.SysPanel
{
    /// <summary>A panel of the toolkit: double buffering, a curled edge look, moving its form by dragging, and a border colour.</summary>
    public class SysPanel : Panel
    {
        private bool m_blMovable;

        /// <summary>The border styles of a panel. The forms use it as an enum (None, Default, Off, OneColored, Transparent)
        /// and, through MyEnum.COLOR.RED, as a holder of a red border; so it is a value type with named values.</summary>
        public struct MyEnum
        {
            private readonly int m_iValue;

            private MyEnum(int p_iValue) { m_iValue = p_iValue; }

            public static readonly MyEnum None = new MyEnum(0);
            public static readonly MyEnum Default = new MyEnum(1);
            public static readonly MyEnum Off = new MyEnum(2);
            public static readonly MyEnum OneColored = new MyEnum(3);
            public static readonly MyEnum Transparent = new MyEnum(4);

            /// <summary>Coloured borders.</summary>
            public static class COLOR
            {
                public static readonly MyEnum RED = new MyEnum(5);
            }

            public override string ToString()
            {
                switch (m_iValue)
                {
                    case 1: return "Default";
                    case 2: return "Off";
                    case 3: return "OneColored";
                    case 4: return "Transparent";
                    case 5: return "RED";
                    default: return "None";
                }
            }
        }

        public bool DoubleBuffer
        {
            get { return DoubleBuffered; }
            set { DoubleBuffered = value; }
        }

        public bool IsCurledEdge { get; set; }

        /// <summary>Dragging the panel moves its form.</summary>
        public bool Movable
        {
            get { return m_blMovable; }
            set { m_blMovable = value; }
        }

        public MyEnum PanelBorderColor { get; set; }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_blMovable && e.Button == MouseButtons.Left && FindForm() != null)
                FindForm().Location = new System.Drawing.Point(FindForm().Left + e.X - m_objDown.X, FindForm().Top + e.Y - m_objDown.Y);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_objDown = e.Location;
        }

        private System.Drawing.Point m_objDown;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (PanelBorderColor.ToString() == "RED")
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, System.Drawing.Color.Red, ButtonBorderStyle.Solid);
            else if (PanelBorderColor.ToString() == "OneColored")
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, System.Drawing.SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>A tab control whose pages can be drawn flat, on a background colour of its own.</summary>
public class FlatTabControl : TabControl
{
    private Color m_objBackColor = SystemColors.Control;
    private Enum m_objTabPagesStyle;

    public Color myBackColor
    {
        get { return m_objBackColor; }
        // Existing pages are recoloured here; pages added later get the colour in OnControlAdded.
        set { m_objBackColor = value; foreach (TabPage objPage in TabPages) objPage.BackColor = value; Invalidate(); }
    }

    /// <summary>A TabPageStyle value (the export settings and the preview pane each have that enum): Flat draws flat buttons.</summary>
    public Enum TabPagesStyle
    {
        get { return m_objTabPagesStyle; }
        set
        {
            m_objTabPagesStyle = value;
            // Matches the member's name, so any enum with a Flat member gives flat buttons; null
            // or any other name gives normal tabs.
            Appearance = value != null && value.ToString() == "Flat" ? TabAppearance.FlatButtons : TabAppearance.Normal;
        }
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
        base.OnControlAdded(e);
        if (e.Control is TabPage)
            e.Control.BackColor = m_objBackColor;
    }
}

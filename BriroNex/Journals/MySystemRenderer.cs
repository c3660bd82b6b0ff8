/*
 * System-style tool strip renderer that draws no border, because its border override does nothing.
 */
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.Journals
{
    public class MySystemRenderer : ToolStripSystemRenderer
    {
        public MySystemRenderer() { }
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e) { }
    }
}

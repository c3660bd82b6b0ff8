using System.Windows.Forms;

// The toolkit's plain controls: each in a namespace of its own name, as the forms import them.
namespace GalneVan.Tools.SysButton
{
    public class SysButton : Button { }
}

namespace GalneVan.Tools.SysTableLayout
{
    public class SysTableLayoutPanel : TableLayoutPanel { }
}

namespace GalneVan.Tools.SysTreeView
{
    public class SysTreeView : TreeView
    {
        /// <summary>How node texts are drawn (TreeView.DrawMode).</summary>
        public TreeViewDrawMode TextDrawMode
        {
            get { return DrawMode; }
            set { DrawMode = value; }
        }
    }
}

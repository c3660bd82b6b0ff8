// Stand-in for DevComponents DotNetBar's DataGridViewX (a styled DataGridView): the plain WinForms grid.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
        /// <summary>Whether the headers of the selected cells' columns are drawn highlighted (drawing only).</summary>
        public bool HighlightSelectedColumnHeaders { get; set; }
    }
}

using System.Windows.Forms;

namespace GalneVan.Tools
{
    /// <summary>A split container that paints double-buffered, so its panels do not flicker when resized.</summary>
    public class NonFlickerSplitContainer : SplitContainer
    {
        public NonFlickerSplitContainer()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}

/*
 * Lists the kinds of grid column: text box, check box and image.
 */
using System.Windows.Forms;
namespace GalneVan.Widgets.BriroNex
{
    public enum ColumnType
    {
        TextBox = 0,
        Checkbox =1,
        Image =2
    }
}

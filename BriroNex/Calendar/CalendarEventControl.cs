/*
 * An empty Windows Forms user control with only a default constructor.
 */
using System.Windows.Forms;


namespace GalneVan.Widgets.BriroNex.Calendar
{
    class CalendarEventControl : System.Windows.Forms.UserControl
    {
        public CalendarEventControl()
        {
        }
    }
}

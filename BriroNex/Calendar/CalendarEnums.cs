/*
 * Defines left/right calendar movement and the monthly, weekly or daily view modes.
 */
namespace GalneVan.Widgets.BriroNex.Calendar
{
    internal enum CalMoveDirection
    {
        Left  = 0,
        Right = 1,
    }

    internal enum CalendarView
    {
        Monthly = 0,
        Weekly  = 1,
        Daily   = 2,
    }
}

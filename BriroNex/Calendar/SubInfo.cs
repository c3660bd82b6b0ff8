/*
 * Carries an appointment identifier, stored untyped as object.
 */
namespace GalneVan.Widgets.BriroNex.Calendar
{
    class SubInfo
    {
        internal object ObjAppointID;
    }
}

/*
 * Passes any view object through InitViewDetails unchanged, with no preparation for display.
 */
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    class GpsLocationPresenter : ViewPresenter
    {
        internal override object InitViewDetails(object p_objectToView)
        {
            return p_objectToView;
        }
    }
}

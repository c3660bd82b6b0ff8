/*
 * Adds nothing to the base preview presenter's comparison or loading.
 */
namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    class SysTaskPreviewTabControl : SysPreviewTabControlPresenter
    {
        public SysTaskPreviewTabControl()
        {
        }
    }
}

/*
 * Uses the base preview presenter's comparison and view loading unchanged.
 */
namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    class SysContactPreviewTabControlPresenter : SysPreviewTabControlPresenter
    {
        public SysContactPreviewTabControlPresenter()
        {
        }
    }
}

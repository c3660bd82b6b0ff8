/*
 * Keeps the base preview presenter's comparison and loading as they are.
 */
namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    class SysJournalPreviewTabControl : SysPreviewTabControlPresenter
    {
        public SysJournalPreviewTabControl()
        {
        }
    }
}

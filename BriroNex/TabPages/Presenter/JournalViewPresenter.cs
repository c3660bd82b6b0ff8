/*
 * InitViewDetails hands back the object it receives as is, without converting or changing it in
 * any way.
 */
namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    class JournalViewPresenter : ViewPresenter
    {
        #region CONSTANT VARIABLES

        private string CLASS_NAME = "JournalViewPresenter";

        #endregion CONSTANT VARIABLES

        internal override object InitViewDetails(object p_objectToView)
        {
            return p_objectToView;
        }
    }
}

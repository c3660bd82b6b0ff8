/*
 * A presenter built on ViewPresenter whose constructor replaces the literal class name with the
 * runtime type name used in log entries, keeping the literal if that lookup throws.
 * InitViewDetails accepts any object and returns null for every input, so no details object is
 * produced for the properties view.
 */
using System;
using CoreDataTree.UI.MailPreview;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    class PropertiesViewPresenter : ViewPresenter
    {
        string CLASS_NAME;

        public PropertiesViewPresenter()
        {
            CLASS_NAME = "PropertiesViewPresenter";
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", p_ex);
            }
        }

        internal override object InitViewDetails(object p_objectToView)
        {
            ViewDetails objViewDetails = null;
            try
            {
              
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", p_ex);
            }
            finally
            {
                p_objectToView = null;
            }
            return objViewDetails;
        }
    }
}

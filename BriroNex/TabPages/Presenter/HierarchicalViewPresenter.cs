/*
 * Resolves a Mail item to its folder path string for display; any other object gives an empty
 * string. The constructor records the runtime type name, which is used in error logs.
 */
using TORTEZA.MessagingHelper;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class HierarchicalViewPresenter : ViewPresenter
    {
        #region CONSTANT VARIABLES

        private string CLASS_NAME = "HierarchicalViewPresenter";

        #endregion CONSTANT VARIABLES

        /// <summary>
        /// GetType().Name gives the runtime type, so a subclass logs under its own name.
        /// </summary>
        public HierarchicalViewPresenter()
        {
            try
            {
                CLASS_NAME = System.Convert.ToString(this.GetType().Name);
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// Exact type equality is used, so subclasses of Mail are not matched. An Attachment, other
        /// types, and a Mail without a folder path all return an empty string. A null argument
        /// throws, is logged, and also returns empty.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            string FolderPath = string.Empty;
            Mail _objMail = null;
            Attachment FIE = null;

            try
            {
                if (p_objectToView.GetType() == typeof(Attachment))
                {
                    FIE = (Attachment)p_objectToView;
                }
                else if (p_objectToView.GetType() == typeof(Mail))
                {
                    _objMail = (Mail)p_objectToView;

                    if (!string.IsNullOrEmpty(_objMail.m_strFolderPath))
                    {
                        FolderPath = _objMail.m_strFolderPath;
                    }
                    else
                    {
                        FolderPath = string.Empty;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }

            return FolderPath;
        }
    }
}

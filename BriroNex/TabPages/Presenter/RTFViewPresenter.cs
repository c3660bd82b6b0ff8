/*
 * Supplies a mail's raw RTF body as a string rather than a details object. InitViewDetails casts
 * its input to Mail: null input or a null RTFBody gives an empty string, and a non-Mail input
 * throws on the cast, is logged under the runtime type name set in the constructor, and also gives
 * an empty string.
 */
using System;
using CoreDataTree.UI.MailPreview;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    class RTFViewPresenter : MailViewPresenter
    {
        string CLASS_NAME;
        public RTFViewPresenter()
        {
            CLASS_NAME = "RTFViewPresenter";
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
            string viewDetails = string.Empty;
            TORTEZA.SysMessagingItems.Mail mailItem = null;
            try
            {
                // Casting null succeeds and yields null, which the next check turns into the
                // empty-string result.
                mailItem = (TORTEZA.SysMessagingItems.Mail)p_objectToView;
                if (mailItem != null && mailItem.RTFBody != null)
                    viewDetails = mailItem.RTFBody;
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", p_ex);
            }
            finally
            {
                p_objectToView = null;
                mailItem = null;
            }
            return viewDetails;
        }
    }
}

/*
 * Gives the hex view the path of an EML file written for the selected mail, not hex bytes.
 * InitViewDetails makes sure the mail has an EML path, the inherited ConvertEmailItemToEml writes
 * the file and stores its full path, and that path is returned.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Chilkat;
using TORTEZA.SysMessagingItems;
using TORTEZA.MessagingHelper;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class MailHexViewPresenter : MailViewPresenter
    {
        private string CLASS_NAME;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MailHexViewPresenter()
        {
            // Set before the try so the catch below still has a name to log under.
            CLASS_NAME = "MailHexViewPresenter";
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        {
            string strHexData = null;
            Mail objMail = null;
            try
            {
                objMail = (Mail)p_objectToView;
                if (objMail != null)
                {
                    // Example: mail ID "abc" gives "abc.eml". ConvertEmailItemToEml keeps only the
                    // base name "abc" and writes under str_AppDestinationPath.
                    if (string.IsNullOrEmpty(objMail.m_strEMLFilePath))
                    {
                        //eml file path is not set, so build it from the mail id
                        objMail.m_strEMLFilePath = objMail.m_objMail_ID.m_strMailID + @".eml";
                    }

                    ConvertEmailItemToEml(objMail);

                    // Returned even when conversion reports failure. The result is null only for
                    // null or non-Mail input, because the failed cast is logged here.
                    strHexData = objMail.m_strEMLFilePath;
                }
            }
            catch (Exception ex)
            {

                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            #region finally block
            finally
            {
                p_objectToView = null;
                objMail = null;
            }
            #endregion end of finally block
            return strHexData;
        }//eof InitViewDetails
    }
}

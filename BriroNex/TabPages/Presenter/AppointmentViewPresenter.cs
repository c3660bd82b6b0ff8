/*
 * Produces the raw MIME text of a mail item for display, as the view details of a mail presenter.
 * The item is first written out as an EML file, which a Chilkat Email object loads and serialises
 * back to MIME. If that serialisation throws, a second Chilkat Email is built from the item's own
 * sender, recipient, date, body and attachment properties and serialised instead. Failures are
 * logged through MainUserControl.LogError rather than thrown, so callers receive an empty or null
 * string.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabPages.View;
using TORTEZA.SysMessagingItems;
using System.Text;
using TORTEZA.GalneVan.Controls;
using Chilkat;
using MapControl;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    class MIMEViewPresenter : MailViewPresenter
    {
        #region Variables
        String CLASS_NAME = "HexViewPresenter";
        #endregion

        #region Constructor
        public MIMEViewPresenter()        
        {
            try
            {
                // Replaces the preset name with the runtime type name, so log entries name the
                // concrete class.
                CLASS_NAME = Convert.ToString(this.GetType().Name);
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exp);
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Returns string.Empty when the input is null, is not a Mail (the failed cast is caught
        /// and logged), or when conversion or loading fails before any MIME is read.
        /// </summary>
        internal override object InitViewDetails(Object p_objectToView)
        {
            String strMimeContent = string.Empty;
            Chilkat.Email objEmail = null;            
            Mail objMail=null;
            try
            {
                objMail = (Mail)p_objectToView;
                if (objMail != null)
                {
                    // Must run before LoadEml, which reads the file at m_strEMLFilePath.
                    ConvertEmailItemToEml(objMail);
                    objEmail = new Chilkat.Email();
                    objEmail.LoadEml(objMail.m_strEMLFilePath);
                    // Only a failing GetMime falls back to the rebuild; the fallback can return
                    // null, which then becomes this method's result.
                    try
                    {
                        strMimeContent = objEmail.GetMime();
                    }
                    catch (Exception)
                    {
                        //sometimes GetMime crashed due to UTF Encoding. so read properties from Chilkat Email automation component and recreate mime.
                        strMimeContent = GetMimeContentByProperty(objMail);
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", exp);
            }
            finally
            {
                // Clears only local references; the caller's object is untouched.
                p_objectToView = null;
                objMail= null;
                objEmail = null;
            }
            return strMimeContent;
        }

        internal String GetMimeContentByProperty(Mail p_objMail)
        {
            String strMimeContent=null;
                try {
                    if (p_objMail == null)
                    {
                        // Thrown so that a null mail is logged by the outer catch and null is
                        // returned.
                        throw new Exception("Mail object is null.");
                    }
                    Chilkat.Email objEmail = new Chilkat.Email();
                    objEmail.FromName = p_objMail.SenderName;
                    objEmail.FromAddress = p_objMail.SenderEmailAddress;
                    objEmail.From = p_objMail.SenderEmailAddress;
                    objEmail.AddMultipleTo(p_objMail.To);
                    objEmail.AddMultipleCC(p_objMail.CC);
                    objEmail.AddMultipleBcc(p_objMail.BCC);
                    objEmail.Subject = p_objMail.Subject;
                    objEmail.LocalDate = p_objMail.SentOn;
                    objEmail.EmailDate = p_objMail.ReceivedDateTime;
                    objEmail.Body = p_objMail.Body;
                    objEmail.AddHtmlAlternativeBody(p_objMail.HTMLBody);
                    //Add Attachments also.
                    ArrayList arrAttachments = ((GenericMessageItem)p_objMail).Attachments;
                    if (arrAttachments != null && arrAttachments.Count > 0)
                    {
                        for (int intIndex = 0; intIndex < arrAttachments.Count; intIndex++)
                        {
                            // A per-item try keeps one failing attachment from stopping the
                            // others.
                            try
                            {
                                if (arrAttachments[intIndex] != null)
                                {
                                    objEmail.AddFileAttachment(arrAttachments[intIndex].ToString());
                                }
                            }
                            catch (Exception exp)
                            {
                                MainUserControl.LogError(CLASS_NAME, "GetMimeContentByPropertywhile adding attachments", exp);
                            }
                        }
                    }
                    // If this GetMime throws, nothing rebuilds it again, so the method returns
                    // null.
                    strMimeContent=objEmail.GetMime();
            }
                catch (Exception exp)
                {
                    MainUserControl.LogError(CLASS_NAME, "GetMimeContentByProperty", exp);
                }
                return strMimeContent;
        }

        #endregion      
    }
}

/*
 * Supplies the raw message header text for the header view and can also produce a mail's full MIME
 * text. InitViewDetails uses TransportMessageHeader when it looks complete and an EML path is set.
 * Otherwise it reads the header from an EML file through Chilkat's Email, first writing that file
 * with the inherited ConvertEmailItemToEml when it is missing. GetMimeContentByProperty returns
 * the MIME of the existing EML file or assembles a message from the mail's fields.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Chilkat;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class MessageHeaderViewPresenter : MailViewPresenter
    {
        private string CLASS_NAME;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MessageHeaderViewPresenter()
        {
            CLASS_NAME = "MessageHeaderViewPresenter";
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// Returns the header text, or an empty string for a null or non-Mail argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override object InitViewDetails(object p_objectToView)
        {
            string strHeader = string.Empty;
            Email objEmail = null;
            Mail objMail = null;
            try
            {
                objMail = (Mail)p_objectToView;
                // The transport header is used as is only when it is non-empty, contains
                // "Message-ID" or "MIME-Version", and an EML path is set. A header without either
                // marker, or a mail without an EML path, goes through the EML file instead.
                if (objMail != null)
                {
                    //if the transport header is not complete, take the header from the eml file

                    if (!(!string.IsNullOrEmpty(objMail.TransportMessageHeader)
                         && (objMail.TransportMessageHeader.Contains("Message-ID")
                         || objMail.TransportMessageHeader.Contains("MIME-Version"))
                         && !string.IsNullOrEmpty(objMail.m_strEMLFilePath)))
                    {
                        // The path must be set and the file present; a path pointing at a missing
                        // file is handled like no path.
                        if (!string.IsNullOrEmpty(objMail.m_strEMLFilePath) && File.Exists(objMail.m_strEMLFilePath))
                        {
                            //define chilkat object for loading the mail
                            objEmail = new Email();
                            objEmail.LoadEml(objMail.m_strEMLFilePath);
                            strHeader = objEmail.Header;
                        }
                        else
                        {
                            // Creates the EML under str_AppDestinationPath and stores its path on
                            // objMail, so the load below reads the new file.
                            ConvertEmailItemToEml(objMail);
                            //define chilkat object for loading the mail
                            objEmail = new Email();
                            objEmail.LoadEml(objMail.m_strEMLFilePath);
                            strHeader = objEmail.Header;
                        }
                    }
                    else
                    {
                        strHeader = objMail.TransportMessageHeader;
                    }

                    // If the EML gave no header, any non-empty transport header is used, even one
                    // that failed the completeness check above.
                    if (string.IsNullOrEmpty(strHeader))
                        if (!string.IsNullOrEmpty(objMail.TransportMessageHeader))
                        strHeader = objMail.TransportMessageHeader;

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
                objEmail = null;
            }
            #endregion end of finally block
            return strHeader;
        }//eof InitViewDetails


        #region [ GetMimeContentByProperty ]
        /// <summary>
        /// Returns the MIME text of the mail's EML file when it exists. Otherwise builds a Chilkat
        /// Email from sender, recipients, subject, dates, bodies and attachments. A null mail
        /// throws inside the try and is only logged, so null is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetMimeContentByProperty(Mail p_objMail)
        {
            string strMime = null;
            Chilkat.Email email = null;
            try
            {
                if (p_objMail == null)
                {
                    throw new Exception("Mail object is null.");
                }

                if (!string.IsNullOrEmpty(p_objMail.m_strEMLFilePath) && File.Exists(p_objMail.m_strEMLFilePath))
                {
                    //define chilkat object for loading the mail

                    email = new Email();
                    email.LoadEml(p_objMail.m_strEMLFilePath);
                    strMime = email.GetMime();
                    return strMime;
                }
                else
                {
                    email = new Email();
                    email.FromName = p_objMail.SenderName;
                    email.FromAddress = p_objMail.SenderEmailAddress;
                    email.From = p_objMail.SenderEmailAddress;
                    email.AddMultipleTo(p_objMail.To);
                    email.AddMultipleCC(p_objMail.CC);
                    email.AddMultipleBcc(p_objMail.BCC);
                    email.Subject = p_objMail.Subject;
                    email.LocalDate = p_objMail.SentOn;
                    email.EmailDate = p_objMail.ReceivedDateTime;
                    email.Body = p_objMail.Body;
                    email.AddHtmlAlternativeBody(p_objMail.HTMLBody);
                    // Each non-null entry's ToString is added as a file attachment. A failing
                    // entry is logged and skipped, and the rest are still added.
                    ArrayList arrAttachments = ((GenericMessageItem)p_objMail).Attachments;
                    if (arrAttachments != null && arrAttachments.Count > 0)
                    {
                        for (int i = 0; i < arrAttachments.Count; i++)
                        {
                            try
                            {
                                if (arrAttachments[i] != null)
                                {
                                    email.AddFileAttachment(arrAttachments[i].ToString());
                                }
                            }
                            catch (Exception ex)
                            {
                                MainUserControl.LogError(CLASS_NAME, "GetMimeContentByPropertywhile adding attachments", ex);
                            }
                        }
                    }

                    strMime = email.GetMime();
                    return strMime;
                }
            }
            catch (Exception ex)
            {

                MainUserControl.LogError(CLASS_NAME, "GetMimeContentByProperty", ex);
            }
            #region finally block
            finally
            {
                email = null;
               
            }
            #endregion end of finally block
            // Reached only after an exception, since both branches return inside the try; the
            // finally block still runs on those returns.
            return strMime;
        }//eof GetMimeContentByProperty
        #endregion
    }
}

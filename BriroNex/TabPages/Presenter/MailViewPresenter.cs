/*
 * Shared base for mail views that turns a Mail into files a view can load. ConvertEmailItemToEml
 * writes the mail through MailManipulator to an EML file under MessageClass.str_AppDestinationPath
 * and stores that path back on the mail. ProcessHTMLBody builds a preview: it picks the best body
 * (HTML, then RTF as text, then plain) and passes it through m_GetHighlightedHtmlBody. It then
 * writes a clone carrying only that HTML as a new EML file, and SaveHtmlBodyAsMht copies that file
 * as an .mht under str_AppFilePreviewPath. GetHtmlBodyFromByteArr and getEncodingFromHtmlStr
 * handle charsets for byte-array HTML bodies.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Chilkat;
using TORTEZA.SysMessagingItems;
using TORTEZA.MessagingHelper;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    //Abstract class declared for base interaction with the views
    abstract class MailViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Fixed to the base class name; derived presenters keep their own field for logging.
        /// </summary>
        private string CLASS_NAME;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected MailViewPresenter()
        {
            CLASS_NAME = "MailViewPresenter";
        }

        #region [ GetBodyFromHtmlMail ]
        /// <summary>
        /// GetBodyFromHtmlMail
        /// </summary>
        /// <param name="objMail"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected string GetHtmlBodyFromByteArr(Mail objMail)
        {
            // Decodes the stored HTML bytes twice: first as UTF-8 only so getEncodingFromHtmlStr
            // has text to read a charset from, then with the chosen encoding. Returns null for a
            // null mail or a null or empty byte array.
            string strHtmlBody = null;
            UTF8Encoding utf8Encoding =null;
            Encoding enc = null;
            try
            {
               
                if (objMail != null)
                {
                    if (objMail.ByteArrHtmlBody != null && objMail.ByteArrHtmlBody.Length>0)
                    {
                        

                        //first convert it to string for getting the charset 
                        utf8Encoding = new UTF8Encoding();
                        string actualStr = utf8Encoding.GetString(objMail.ByteArrHtmlBody);

                        enc = getEncodingFromHtmlStr(objMail, actualStr);

                        //get the Html Body with the charset encoding
                        if (enc != null)
                            strHtmlBody = enc.GetString(objMail.ByteArrHtmlBody);

                        actualStr = null;

                    }
                }
                
            }
            catch (Exception ex)
            {

                MainUserControl.LogError(CLASS_NAME, "GetHtmlBody", ex);
            }
            #region finally block
            finally
            {
                objMail = null;
                enc = null;
               
            }
            #endregion end of finally block
            return strHtmlBody;
        }//eof GetHtmlBody
        #endregion

        #region [ getEncodingFromHtmlStr ]
        /// <summary>
        /// Get Encoding from HTML String(<Meta content="charset">)
        /// </summary>
        /// <param name="objMail"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Encoding getEncodingFromHtmlStr(Mail objMail, string str)
        {
            // Priority: a mail code page from 1 to 65535, then UTF-8 when the charset text
            // contains "unicode" or is blank, then the named charset. Example: InternetCodepage 0
            // with charset "iso-8859-1" selects that charset; InternetCodepage 1252 selects code
            // page 1252 whatever the HTML says.
            Encoding enc = null;
            // Runs outside the try, so only the encoding lookups below fall back to UTF-8 on
            // failure.
            string charSet = getCharSet(str);
            try
            {
                if (objMail.InternetCodepage > 0 && objMail.InternetCodepage <= 65535)
                    enc = Encoding.GetEncoding(objMail.InternetCodepage);
                else if (charSet.Contains("unicode") || charSet.Trim() == "")
                    enc = Encoding.GetEncoding("utf-8");
                else
                {
                    enc = System.Text.Encoding.GetEncoding(charSet);
                }
            }
            catch(Exception)
            {
                // An unknown charset name or unsupported code page ends up as UTF-8.
                enc = Encoding.GetEncoding("utf-8");
            }

            return enc;
        }//eof getEncodingFromHtmlStr
        #endregion

        #region [ RemoveInvalidCharsFromFileName ]
        /// <summary>
        /// Replaces each character listed by Path.GetInvalidFileNameChars with '_' and cuts the
        /// result to 250 characters; on Windows "a:b?.txt" becomes "a_b_.txt". filename must not be
        /// null, since Replace is called on it directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            string r = filename;

            foreach (char c in Path.GetInvalidFileNameChars())
            {
                r = r.Replace(c, '_');
            }
            if (r.Length > 250)
            {
                r = r.Substring(0, 250);
            }
            return r;
        }
        #endregion

        #region [ ProcessHTMLBody ]
        /// <summary>
        /// ProcessHTMLBody
        /// </summary>
        /// <param name="p_objMail"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected string ProcessHTMLBody(Mail p_objMail)
        {
            // Returns the .mht preview path, or an empty string when the EML conversion reports
            // failure or anything throws.
            string strBody = string.Empty;
            string strHTMLBody = string.Empty;
            Mail objMailClone = null;
            try
            {
                // Writes the decoded byte body back onto the caller's mail, so its HTMLBody stays
                // replaced after this call.
                if (p_objMail.ByteArrHtmlBody != null && p_objMail.ByteArrHtmlBody.Length > 0)
                {
                    p_objMail.HTMLBody = GetHtmlBodyFromByteArr(p_objMail);
                }

                bool htmlBodyType = false;
                // htmlBodyType is true only when the chosen text came from HTMLBody; RTF or plain
                // text leaves it false.
                string pStrHtmlBody = GetHtmlBody(p_objMail, out htmlBodyType);

                strHTMLBody = m_GetHighlightedHtmlBody(pStrHtmlBody);

                // Falls back to the unhighlighted text when highlighting returns null.
                if (strHTMLBody == null)
                    strHTMLBody = pStrHtmlBody;

                // Plain text from RTF or Body is wrapped in pre tags so its line breaks and
                // spacing survive HTML rendering.
                if (!htmlBodyType && !string.IsNullOrEmpty(strHTMLBody))
                    strHTMLBody = "<pre>" + strHTMLBody + "</pre>";

                Encoding enc = getEncodingFromHtmlStr(p_objMail, strHTMLBody);

                #region [ Handling of HTML Body for saving as MHT ]
                //Added this part for making email into eml and generating Mhtml file from it

                objMailClone = new Mail();
                ((GenericMessageItem)objMailClone).Clone(p_objMail);
                // With the path cleared, ConvertEmailItemToEml names the clone's file with a new
                // GUID, so the original mail's EML file is not overwritten.
                objMailClone.m_strEMLFilePath = null;

                if (!string.IsNullOrEmpty(strHTMLBody))
                {
                    try
                    {
                        // The clone keeps only the prepared HTML, so the EML written from it
                        // carries that one body.
                        objMailClone.HTMLBody = strHTMLBody;
                        objMailClone.RTFBody = null;
                        objMailClone.Body = null;
                        objMailClone.BodyPrefix = null;
                        objMailClone.ByteArrHtmlBody = null;
                    }
                    catch(Exception ex)
                    {
                        MainUserControl.LogError(CLASS_NAME, "ProcessHTMLBody, exception while deleting eml file. EMLFilePath = " + p_objMail.m_strEMLFilePath, ex);
                    }
                    
                }

                // The .mht copy is made only when the conversion call reports success.
                if (ConvertEmailItemToEml(objMailClone))
                {

                    strBody = SaveHtmlBodyAsMht(objMailClone);
                }

                #endregion
            }
            catch (Exception ex)
            {

                MainUserControl.LogError(CLASS_NAME, "ProcessHTMLBody", ex);
            }
            #region finally block
            finally
            {
                objMailClone = null;
                p_objMail = null;
                strHTMLBody = null;
            }
            #endregion end of finally block
            return strBody;
        }//eof ProcessHTMLBody
        #endregion

        #region [ GetPlainTextFromRtfScript ]
        /// <summary>
        /// GetPlainTextFromRtfScript
        /// </summary>
        /// <param name="RtfScript"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetPlainTextFromRtfScript(string RtfScript)
        {
            // Uses a RichTextBox to parse the RTF and read its Text. Returns null for empty input
            // or for RTF the control rejects, after logging.
            string text = null;
            try
            {
                //a rich text box control is used to get the plain text out of the RTF content
                if (!string.IsNullOrEmpty(RtfScript))
                {
                    // The control is disposed at the end of each call.
                    using (System.Windows.Forms.RichTextBox rtbox = new System.Windows.Forms.RichTextBox())
                    {
                        rtbox.Rtf = RtfScript;
                        text = rtbox.Text;
                    }
                }

            }
            catch (Exception ex)
            {

                MainUserControl.LogError(CLASS_NAME, "GetPlainTextFromRtfScript", ex);
            }
            #region finally block
            finally
            {
                RtfScript = null;
            }
            #endregion end of finally block
            return text;
        }//eof GetPlainTextFromRtfScript
        #endregion

        #region [ GetHtmlBody ]
        /// <summary>
        /// Picks the first non-empty body in the order HTMLBody, RTFBody as plain text, Body. May
        /// return null or empty when all three are empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetHtmlBody(Mail p_Mail, out bool HtmlBodyType)
        {
            //html body type identifies weather the body is html or text
            //HtmlBodyType = true -> html
            //HtmlBodyType = false -> text
            HtmlBodyType = false;
            string strHtmlBody = null;
            string strBody = null;
            try
            {
                if (p_Mail != null)
                {
                    strHtmlBody = null;

                    //Priority to the HTML body

                    if (string.IsNullOrEmpty(strHtmlBody))
                    {
                        strHtmlBody = p_Mail.HTMLBody;
                        if (!string.IsNullOrEmpty(p_Mail.HTMLBody))
                        {
                            HtmlBodyType = true;
                        }
                    }
                    
                    // Reached with an empty value only when HTMLBody was empty, so HtmlBodyType
                    // stays false from here on.
                    if (string.IsNullOrEmpty(strHtmlBody))
                    {
                        strHtmlBody = GetPlainTextFromRtfScript(p_Mail.RTFBody);
                    }

                    if (string.IsNullOrEmpty(strHtmlBody))
                    {
                        strHtmlBody = p_Mail.Body;
                    }
                }
            }
            catch (Exception ex)
            {

                MainUserControl.LogError(CLASS_NAME, "GetHtmlBody", ex);
            }
            return strHtmlBody;

        }//eof GetHtmlBody
        #endregion

        #region [ AddHtmlTags ]
        /// <summary>
        /// AddHtmlTags
        /// </summary>
        /// <param name="Body"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string AddHtmlTags(string Body)
        {
            // Wraps non-empty text in Html and Body tags; null or empty input returns null.
            string strHtmlBody = null;
            try
            {
                if (!string.IsNullOrEmpty(Body))
                {
                    strHtmlBody = "<Html><Body>" + Body + "</Body></Html>";
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddHtmlTags", ex);
            }
            return strHtmlBody;

        }//eof AddHtmlTags
        #endregion

        #region [ SaveHtmlBodyAsMht ]
        /// <summary>
        /// SaveHtmlBodyAsMht
        /// </summary>
        /// <param name="p_objMail"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string SaveHtmlBodyAsMht(Mail p_objMail)
        {
            // The default name Body.mht is kept only if building the real name below throws.
            string strFilePath = MessageClass.str_AppFilePreviewPath.TrimEnd('\\') + "\\Body.mht";
            byte[] arrEml = null;
            try
            {
                // Named after the EML file: 3f2a.eml gives 3f2a.mht in the preview folder. MHTML
                // is a MIME format, so the EML bytes are copied unchanged.
                strFilePath = Path.Combine(MessageClass.str_AppFilePreviewPath.TrimEnd('\\'), Path.GetFileNameWithoutExtension(p_objMail.m_strEMLFilePath) + ".mht");

                //Copy the eml file to HTML file
                arrEml = File.ReadAllBytes(p_objMail.m_strEMLFilePath);
                File.WriteAllBytes(strFilePath, arrEml);

            }
            catch (Exception ex)
            {
                try
                {
                    // Second attempt with File.Copy, which does not overwrite an existing target.
                    // The first exception is logged only if this also fails.
                    File.Copy(p_objMail.m_strEMLFilePath, strFilePath);
                }
                catch (Exception)
                {
                    MainUserControl.LogError(CLASS_NAME, "SaveHtmlBodyAsMht[Copy File] ::", ex);
                }
            }
            #region finally block
            finally
            {
                p_objMail = null;
                arrEml = null;
            }
            #endregion end of finally block
            // The path is returned whether or not a write succeeded.
            return strFilePath;
        }//eof SaveHtmlBodyAsMht
        #endregion

        #region [ ConvertEmailItemToEml ]
        /// <summary>
        /// Writes the mail as an EML file inside str_AppDestinationPath. The file takes the base
        /// name of the mail's current EML path, or a new GUID when it has none. Returns
        /// MailManipulator's result, or false when the mail is null or an exception escapes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected bool ConvertEmailItemToEml(Mail p_objMail)
        {
            MailManipulator objMailManipulator = null;
            string strPath = string.Empty;
            bool blnEML = false;
            try
            {
                if (p_objMail != null)
                {
                    string emlFileName = null;
                    if (!string.IsNullOrEmpty(p_objMail.m_strEMLFilePath))
                        emlFileName = Path.GetFileNameWithoutExtension(p_objMail.m_strEMLFilePath);
                    else
                        emlFileName = Guid.NewGuid().ToString();

                    objMailManipulator = new MailManipulator();
                    strPath = System.IO.Path.Combine(MessageClass.str_AppDestinationPath, emlFileName + ".eml");
                    try
                    {
                        // If the three-argument conversion throws, it is retried once with an
                        // extra false argument. An exception from the retry is logged by the outer
                        // catch and leaves the mail's path unchanged.
                        blnEML = objMailManipulator.convertEmailItemToEml(ref p_objMail, strPath, MessageClass.str_AppDestinationPath);
                    }
                    catch
                    {
                        blnEML = objMailManipulator.convertEmailItemToEml(ref p_objMail, strPath, MessageClass.str_AppDestinationPath, false);
                    }

                    // Runs whenever neither conversion call threw, so the new path is reported and
                    // stored on the mail even when the result is false.
                    m_FileCreated(strPath);
                    p_objMail.m_strEMLFilePath = strPath;
                }

            }
            catch (Exception ex)
            {

                MainUserControl.LogError(CLASS_NAME, "ConvertEmailItemToEml", ex);
            }
            #region finally block
            finally
            {
                p_objMail = null;
                objMailManipulator = null;
                strPath = null;
            }
            #endregion end of finally block
            return blnEML;
        }//eof ConvertEmailItemToEml
        #endregion
    }
}

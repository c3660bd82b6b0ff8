/*
 * Makes sure an appointment's HTMLBody holds something showable. InitViewDetails picks the first
 * non-empty body among HTML, RTF and plain text. HTML goes through GetHtmlBody and the base
 * highlighter, RTF is converted to HTML by MailManipulator and then highlighted, and plain text is
 * copied as is. The item is changed in place and returned; other object types pass through
 * untouched.
 */
using TORTEZA.SysMessagingItems;
using System;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class NormalCalendarViewPresenter : ViewPresenter
    {
        /// <summary>
        /// The 'is' test also accepts subclasses of AppointmentItem. If ProcessHTMLBody fails it
        /// returns an empty string, which then replaces the existing HTMLBody.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            if (p_objectToView is TORTEZA.SysMessagingItems.AppointmentItem)
            {
                AppointmentItem item = p_objectToView as AppointmentItem;
                if (!string.IsNullOrEmpty(item.HTMLBody))
                {
                    item.HTMLBody = ProcessHTMLBody(item);
                }
                else if (!string.IsNullOrEmpty(item.RTFBody))
                {
                    item.HTMLBody = ConvertRTFToHTML(item.RTFBody);
                    item.HTMLBody = m_GetHighlightedHtmlBody(item.HTMLBody);
                }
                else if (!string.IsNullOrEmpty(item.Body))
                    item.HTMLBody = item.Body;
            }

            return p_objectToView;
        }

        /// <summary>
        /// Returns null after logging if the conversion throws; the caller then passes that null to
        /// m_GetHighlightedHtmlBody.
        /// </summary>
        private string ConvertRTFToHTML(string p_RTfBody)
        {
            const string Method_name = "ConvertRTFToPlain";
            string HTMLText = null;
            TORTEZA.MessagingHelper.MailManipulator objMailManipulator = null;

            try
            {
                objMailManipulator = new TORTEZA.MessagingHelper.MailManipulator();
                HTMLText = objMailManipulator.convertRTF_To_HTML(p_RTfBody);
                objMailManipulator = null;

            }
            catch (System.Exception ex)
            {
                MainUserControl.LogError("NormalCalendarViewPresenter", Method_name, ex);
                objMailManipulator = null;
            }
            return HTMLText;
        }

        /// <summary>
        /// The out flag from GetHtmlBody is not used. Returns the highlighted text of whichever
        /// body was chosen, or an empty string if highlighting throws.
        /// </summary>
        protected string ProcessHTMLBody(AppointmentItem p_objAppointmentItem)
        {
            string strHtmlBody = string.Empty;
            string strReadableBody = string.Empty;
            AppointmentItem objAppointmentItem = null;

            try
            {
                bool blnHtmlBodyType;
                string strBodyText = GetHtmlBody(p_objAppointmentItem, out blnHtmlBodyType);
                strReadableBody = m_GetHighlightedHtmlBody(strBodyText);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NormalCalendarViewPresenter", "ProcessHTMLBody", ex);
            }
            finally
            {
                objAppointmentItem = null;
                p_objAppointmentItem = null;
            }
            return strReadableBody;
        }

        /// <summary>
        /// Fallback order is HTML, then plain text extracted from the RTF, then Body. HtmlBodyType
        /// is true only when the HTML body was chosen, and a null item returns null.
        /// </summary>
        private string GetHtmlBody(AppointmentItem p_objAppointmentItem, out bool HtmlBodyType)
        {
            HtmlBodyType = false;
            string Body = null;
            string PlainTextBodyFromRTF = null;
            try
            {
                if (p_objAppointmentItem != null)
                {
                    //sequence:
                    /*
                       HTML-0
                       RTF-1
                       TEXT-2
                     */
                    //1
                    Body = null;
                    if (string.IsNullOrEmpty(Body))
                    {
                        Body = p_objAppointmentItem.HTMLBody;
                        if (!string.IsNullOrEmpty(p_objAppointmentItem.HTMLBody))
                        {
                            HtmlBodyType = true;
                        }
                    }
                    //2
                    if (string.IsNullOrEmpty(Body))
                    {
                        Body = GetPlainTextFromRtfScript(p_objAppointmentItem.RTFBody);
                    }
                    //3
                    if (string.IsNullOrEmpty(Body))
                    {
                        Body = p_objAppointmentItem.Body;
                    }

                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NormalCalendarViewPresenter", "GetHtmlBody", ex);
            }
            return Body;
        }

        private System.Text.Encoding getEncodingFromHtmlStr(AppointmentItem objAppointmentItem, string str)
        {
            System.Text.Encoding enc = null;
            string charSet = getCharSet(str);

            // A code page from 1 to 65535 takes priority over the charset text. Otherwise a blank
            // charset, or one containing "unicode", maps to UTF-8, and any other name goes to
            // Encoding.GetEncoding, which throws for unknown names with no catch here.
            if (objAppointmentItem.InternetCodepage > 0 && objAppointmentItem.InternetCodepage <= 65535)
                enc = System.Text.Encoding.GetEncoding(objAppointmentItem.InternetCodepage);
            else if (charSet.Contains("unicode") || charSet.Trim() == "")
                enc = System.Text.Encoding.GetEncoding("utf-8");
            else
            {
                enc = System.Text.Encoding.GetEncoding(charSet);
            }
            return enc;
        }

        /// <summary>
        /// Loads the RTF into a WinForms RichTextBox that is disposed after use and reads its Text,
        /// which drops formatting. Input the control rejects as RTF throws, is logged, and gives
        /// null; empty input also gives null.
        /// </summary>
        internal string GetPlainTextFromRtfScript(string RtfScript)
        {
            string strReturn = null;
            try
            {
                if (!string.IsNullOrEmpty(RtfScript))
                {
                    using (System.Windows.Forms.RichTextBox richbox = new System.Windows.Forms.RichTextBox())
                    {
                        richbox.Rtf = RtfScript;
                        strReturn = richbox.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError("NormalCalendarViewPresenter", "GetPlainTextFromRtfScript", ex);
            }
            finally
            {
                RtfScript = null;
            }
            return strReturn;
        }
    }
}

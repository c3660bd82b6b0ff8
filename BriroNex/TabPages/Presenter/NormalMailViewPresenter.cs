/*
 * Builds the data a mail preview control shows for one message. It picks a single body, adds the
 * From, To, Cc, Bcc, Subject, FolderPath and Date headers with highlight tokens from the base
 * class delegates, lists attachments under derived file names and, when enabled, attaches the tag
 * list. The other internal methods answer the control's requests for attachment bytes, attachment
 * objects and tag descriptions by forwarding to the base class request delegates. Every method
 * catches and logs its own exceptions through MainUserControl.LogError and then returns what it
 * has built so far or a default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using CoreDataTree.UI.MailPreview;
using GalneVan.Widgets.BriroNex.TabPages.ContentViews;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    class NormalMailViewPresenter : MailViewPresenter
    {
        /// <summary>
        /// Starts as the literal class name and is replaced by the runtime type name in the
        /// constructor, so log entries from a derived presenter carry that type's name.
        /// </summary>
        string CLASS_NAME;
        /// <summary>
        /// Name given to an attachment that has neither a FileName nor a DisplayName;
        /// AddAttachments writes it onto the attachment object itself.
        /// </summary>
        string m_defaultFileName;

        public NormalMailViewPresenter()
        {
            CLASS_NAME = "NormalMailViewPresenter";
            m_defaultFileName = "Untitled";
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", p_ex);
            }
        }

        /// <summary>
        /// Returns null for any object that is not a Mail, including null, since the is-test is
        /// false for null. Body, headers, attachments and tags are added in that order; an
        /// exception in the body or header steps is logged and the partly filled details are still
        /// returned at the end.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            NormalMailViewDetails objNormalViewDetails = null;
            ArrayList attachmentsArrayList = null;
            string body = null;
            TORTEZA.SysMessagingItems.Mail mailItem = null;
            Dictionary<string, HighlightTokens[]> highlightTokens = null;
            try
            {
                if (p_objectToView is TORTEZA.SysMessagingItems.Mail == false)
                    return objNormalViewDetails;

                mailItem = (TORTEZA.SysMessagingItems.Mail)p_objectToView;

                if (mailItem == null)
                {
                    return objNormalViewDetails;
                }

                objNormalViewDetails = new NormalMailViewDetails();
                body = string.Empty;
                
                // The highlight token map is fetched once and shared by the RTF and plain-text
                // branches below, while the HTML body is added with no tokens.
                body = this.ProcessHTMLBody(mailItem);
                highlightTokens = this.m_OnGetHighlightTokens();

                if (!string.IsNullOrEmpty(body))
                {
                    objNormalViewDetails.AddBodyDetails(body, MailControl.BodyType.HTML, null);
                }

                //if a weird file format has RTF and an empty HTML, just use the RTF
                if (!string.IsNullOrEmpty(mailItem.RTFBody) && string.IsNullOrEmpty(body))
                {
                    // The RTF is parsed only to read its plain Text, so RTF with no visible text
                    // is skipped and the plain Body gets its turn; what is stored is still the raw
                    // RTF string.
                    System.Windows.Forms.RichTextBox rtfBody = new System.Windows.Forms.RichTextBox();
                    rtfBody.Rtf = mailItem.RTFBody;
                    if (!string.IsNullOrEmpty(rtfBody.Text))
                    {
                        body = mailItem.RTFBody;
                        objNormalViewDetails.AddBodyDetails(body, MailControl.BodyType.RTF, this.GetToken(highlightTokens, "Body"));
                    }
                    rtfBody = null;
                }

                // Each fallback requires body to be empty, and each branch that adds a body leaves
                // it non-empty, so at most one body is added: HTML, else RTF, else Body, else
                // BodyPrefix, else none.
                if (!string.IsNullOrEmpty(mailItem.Body) && string.IsNullOrEmpty(body))
                {
                    body = mailItem.Body;
                    objNormalViewDetails.AddBodyDetails(body, MailControl.BodyType.PlainText, this.GetToken(highlightTokens, "Body"));
                }

                if (!string.IsNullOrEmpty(mailItem.BodyPrefix) && string.IsNullOrEmpty(body))
                {
                    body = mailItem.BodyPrefix;
                    objNormalViewDetails.AddBodyDetails(body, MailControl.BodyType.PlainText, this.GetToken(highlightTokens, "Body"));
                }

                // With a name and an address containing "@", the sender is Name<address> with no
                // space; with only an address, the address; otherwise the name alone, which may be
                // null, so an address without "@" gives way to the name.
                string sender = null;
                if (!String.IsNullOrEmpty(mailItem.SenderEmailAddress) && !string.IsNullOrEmpty(mailItem.SenderName) && mailItem.SenderEmailAddress.Contains("@"))
                {
                    sender = mailItem.SenderName + "<" + mailItem.SenderEmailAddress + ">";
                }
                else if (!String.IsNullOrEmpty(mailItem.SenderEmailAddress) && String.IsNullOrEmpty(mailItem.SenderName))
                {
                    sender = mailItem.SenderEmailAddress;
                }
                else
                    sender = mailItem.SenderName;
                // Tokens are looked up under the "SenderEmailAddress" key but matched against the
                // composed sender string.
                objNormalViewDetails.AddHeaderDetails(MailControl.AttributeName.From, sender, this.m_onGetHighlightingTokesForField("SenderEmailAddress", sender));

                // From here on body is reused as scratch for each header value; the mail body has
                // already been handed to the details object.
                body = mailItem.To;
                objNormalViewDetails.AddHeaderDetails(MailControl.AttributeName.To, body, this.m_onGetHighlightingTokesForField("To", body));

                body = mailItem.CC;
                objNormalViewDetails.AddHeaderDetails(MailControl.AttributeName.Cc, body, this.m_onGetHighlightingTokesForField("CC", body));

                body = mailItem.BCC;
                objNormalViewDetails.AddHeaderDetails(MailControl.AttributeName.Bcc, body, this.m_onGetHighlightingTokesForField("BCC", body));

                body = mailItem.Subject;
                objNormalViewDetails.AddHeaderDetails(MailControl.AttributeName.Subject, body, this.m_onGetHighlightingTokesForField("Subject", body));

                body = mailItem.FolderPath;
                objNormalViewDetails.AddHeaderDetails(MailControl.AttributeName.FolderPath, body, this.m_onGetHighlightingTokesForField("FolderPath", body));

                // DateTime.MinValue means no sent time, so the received time is shown instead, in
                // the current culture's default format; tokens are still looked up under "SentOn".
                if (mailItem.SentOn != DateTime.MinValue)
                    body = mailItem.SentOn.ToString();
                else
                    body = mailItem.ReceivedDateTime.ToString();
                objNormalViewDetails.AddHeaderDetails(MailControl.AttributeName.Date, body, this.m_onGetHighlightingTokesForField("SentOn", body));

                attachmentsArrayList = mailItem.Attachments;

                // A separate try keeps an attachment failure from discarding the body and headers
                // already added.
                try
                {
                    AddAttachments(attachmentsArrayList, ref objNormalViewDetails);
                }
                catch (Exception p_ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "InitViewDetails error while copying attachments list.", p_ex);
                }
                finally
                {
                    attachmentsArrayList = null;
                }

                // Tags are copied only when MessageClass.ShowTagListInContrl is set and the mail
                // has a tag list, and the mail ID is copied with them.
                if (MessageClass.ShowTagListInContrl)
                {
                    if (mailItem.m_TagList != null)
                    {
                        objNormalViewDetails.m_List = mailItem.m_TagList;
                        objNormalViewDetails.m_objMailID = mailItem.m_objMailID;
                    }
                }

                return objNormalViewDetails;
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", p_ex);
            }
            finally
            {
                p_objectToView = null;
                mailItem = null;
                attachmentsArrayList = null;
            }

            return objNormalViewDetails;
        }

        /// <summary>
        /// Copies the tokens under the empty-string key first, as they are, then adds each token
        /// under p_tokenName unless CheckIfTokenAlreadyExists finds a match. For example, ""
        /// holding [red "foo"] and "Body" holding [red "foo", blue "bar"] gives [red "foo", blue
        /// "bar"]. A null map gives an empty array, and an exception midway returns what was
        /// collected.
        /// </summary>
        private HighlightTokens[] GetToken(Dictionary<string, HighlightTokens[]> p_highlightTokens, string p_tokenName)
        {
            List<HighlightTokens> highlitingTokens = new List<HighlightTokens>();
            try
            {
                if (p_highlightTokens != null)
                {
                    if (p_highlightTokens.ContainsKey("")) highlitingTokens.AddRange(p_highlightTokens[""]);
                    if (p_highlightTokens.ContainsKey(p_tokenName))
                    {
                        HighlightTokens[] currTokens = p_highlightTokens[p_tokenName];
                        if (currTokens != null && currTokens.Length > 0)
                        {
                            foreach (HighlightTokens currToken in currTokens)
                            {
                                if (!CheckIfTokenAlreadyExists(highlitingTokens, currToken))
                                {
                                    highlitingTokens.Add(currToken);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetToken", p_ex);
            }
            finally
            {
                p_highlightTokens = null;
                p_tokenName = null;
            }
            return highlitingTokens.ToArray();
        }

        /// <summary>
        /// Checks If the given token already exists in the list
        /// </summary>
        /// <param name="Tokens">List of tokens</param>
        /// <param name="token">Token to check</param>
        /// <returns>Returns true/false if token matches with any of the tokens in the list</returns>
        private bool CheckIfTokenAlreadyExists(List<HighlightTokens> Tokens, HighlightTokens token)
        {
            bool retVal = false;
            try
            {
                // A null or empty list, or a null token, gives false, so the first token checked
                // is always added.
                if (Tokens != null && Tokens.Count > 0 && token != null)
                {
                    foreach (HighlightTokens tempToken in Tokens)
                    {
                        // A match needs equal color, search mode and value, and regex templates
                        // that are equal or are Default and AllExceptNumbersAndSpecialCharacters
                        // in either order, so those two templates count as the same here.
                        if (tempToken.objColor == token.objColor && tempToken.objSearchMode == token.objSearchMode && tempToken.value == token.value)
                        {
                            if (tempToken.objRegexTemplate == token.objRegexTemplate)
                            {
                                retVal = true;
                                break;
                            }
                            else
                                 if ((tempToken.objRegexTemplate == RegularExpressionTemplate.AllExceptNumbersAndSpecialCharacters && token.objRegexTemplate == RegularExpressionTemplate.Default)
                                 ||
                                 (tempToken.objRegexTemplate == RegularExpressionTemplate.Default && token.objRegexTemplate == RegularExpressionTemplate.AllExceptNumbersAndSpecialCharacters))
                            {
                                retVal = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CheckIfTokenAlreadyExists", p_ex);
            }
            return retVal;
        }

        /// <summary>
        /// Resolves the tag through m_OnRequestItem and returns the attachment's AsArray bytes;
        /// gives null when nothing is found, the attachment has no data, or the result is not an
        /// Attachment, the last being logged.
        /// </summary>
        internal byte[] MailControl_EventGetSelectedAttachmentData(object p_selectedAttachmentTag)
        {
            TORTEZA.SysMessagingItems.Attachment selectedAttachment = null;
            byte[] selectedAttachmentData = null;
            try
            {
                selectedAttachment = (TORTEZA.SysMessagingItems.Attachment)this.m_OnRequestItem(p_selectedAttachmentTag);
                if (selectedAttachment != null)
                {
                    if (selectedAttachment.AsArray != null)
                        selectedAttachmentData = selectedAttachment.AsArray;
                }
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "MailControl_EventGetSelectedAttachmentData", p_ex);
            }
            finally
            {
                p_selectedAttachmentTag = null;
                selectedAttachment = null;
            }
            return selectedAttachmentData;
        }

        /// <summary>
        /// Returns the resolved attachment as a plain object; null if the delegate returns null,
        /// and null after logging if the result is not an Attachment.
        /// </summary>
        internal object MailControl_EventGetPreviewData(object p_selectedAttachmentTag)
        {
            TORTEZA.SysMessagingItems.Attachment  selectedAttachment = null;
            try
            { 
                selectedAttachment = (TORTEZA.SysMessagingItems.Attachment)this.m_OnRequestItem(p_selectedAttachmentTag);               
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "MailControl_EventGetPreviewData", p_ex);
            }            
            return selectedAttachment;
        }

        /// <summary>
        /// Any exception from m_OnRequestTagDescription is logged and turns into a null result.
        /// </summary>
        internal Dictionary<string, string> MailControl_EventGetTagDescription(string TagName, object MailID)
        {            
            try
            {
                return this.m_OnRequestTagDescription(TagName, MailID);
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "MailControl_EventGetTagDescription", p_ex);
            }
            return null;
        }

        /// <summary>
        /// Adds one entry per non-null item, tagged with its Attachment_ID. Each item has its own
        /// try, so an item that is not an Attachment or fails while naming is logged and skipped
        /// while the rest are still added.
        /// </summary>
        private void AddAttachments(ArrayList p_attachmentsArrayList, ref NormalMailViewDetails p_viewDetails)
        {
            TORTEZA.SysMessagingItems.Attachment currentAttachment = null;
            try
            {
                if (p_attachmentsArrayList != null && p_attachmentsArrayList.Count > 0)
                {
                    for (int i = 0; i < p_attachmentsArrayList.Count; i++)
                    {
                        try
                        {
                            if (p_attachmentsArrayList[i] != null)
                            {
                                string fileName = null;
                                currentAttachment = (TORTEZA.SysMessagingItems.Attachment)p_attachmentsArrayList[i];
                                // The fallback is written back to the attachment: FileName, else
                                // DisplayName, else "Untitled".
                                if (String.IsNullOrEmpty(currentAttachment.FileName))
                                {
                                    if (String.IsNullOrEmpty(currentAttachment.DisplayName))
                                        currentAttachment.FileName = this.m_defaultFileName;
                                    else
                                        currentAttachment.FileName = currentAttachment.DisplayName;
                                }

                                // Trailing NUL characters are dropped, so "report.pdf\0\0" becomes
                                // "report.pdf" before the extension checks below.
                                currentAttachment.FileName = currentAttachment.FileName.TrimEnd('\0');

                                if (currentAttachment.IsEmbeded)
                                {
                                    string sName = currentAttachment.FileName;
                                    sName = RemoveInvalidCharsFromFileName(sName);
                                    sName = currentAttachment.FileName;
                                    sName = RemoveInvalidCharsFromFileName(sName);

                                    // With no extension, an attachment with no byte data whose
                                    // EmbeddedMessage is present but not a Mail keeps its name;
                                    // any other gets ".eml" unless the name ends in ".eml" or
                                    // ".msg", ignoring case, so "Meeting notes" becomes "Meeting
                                    // notes.eml" and "Fwd.MSG" is kept.
                                    if (String.IsNullOrEmpty(currentAttachment.Extension))
                                    {
                                        if (
                                                (currentAttachment.AsArray == null && currentAttachment.EmbeddedMessage != null && !(currentAttachment.EmbeddedMessage is TORTEZA.SysMessagingItems.Mail))
                                            )
                                            fileName = sName;
                                        else
                                        {
                                            if (!sName.ToLower().EndsWith(".eml") && !sName.ToLower().EndsWith(".msg"))
                                                fileName = sName + ".eml";
                                            else
                                                fileName = sName;
                                        }
                                    }
                                    else
                                    {
                                        // Case is ignored, so "PHOTO.JPG" with extension ".jpg" is
                                        // kept while "photo" becomes "photo.jpg".
                                        if(sName.ToLower().EndsWith(currentAttachment.Extension.ToLower()))
                                        {
                                            fileName = sName;
                                        }
                                        else
                                        {
                                            fileName = sName + currentAttachment.Extension;
                                        }
                                    }
                                }
                                else
                                {
                                    //just substitute chars
                                    fileName = currentAttachment.FileName;
                                    fileName = RemoveInvalidCharsFromFileName(fileName);
                                    if (!String.IsNullOrEmpty(currentAttachment.Extension))
                                    {
                                        // Unlike the embedded branch, this test is case-sensitive
                                        // and checks FileName before
                                        // RemoveInvalidCharsFromFileName, while the extension goes
                                        // onto the processed name.
                                        if (!currentAttachment.FileName.EndsWith(currentAttachment.Extension))
                                        {
                                            fileName = fileName + currentAttachment.Extension;
                                        }
                                    }
                                }

                                p_viewDetails.AddAttachmentDetails(fileName, (object)currentAttachment.Attachment_ID, false, Color.Empty);
                                currentAttachment = null;
                            }
                        }
                        catch (Exception p_ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, "AddAttachments, While adding attahments-for", p_ex);
                        }
                    }
                }
            }
            catch (Exception p_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachments", p_ex);
            }
            finally
            {
                p_attachmentsArrayList = null;
            }
        }
    }
}

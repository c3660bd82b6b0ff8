/*
 * Turns a Mail into a CustomPropertyGridClass of named values. Each row takes its label, category
 * and description from ResourceFetcher keys, and its value from a Mail field or from a helper that
 * maps a flag to "Yes"/"No" or an importance number to a word. InitViewDetails adds rows in a
 * fixed order: header info, dates and flags, recipients, sender, subject, body, then any extra
 * internet headers. Only the HTML row needs extra work: when HTMLBody is empty,
 * GetHtmlBodyFromByteArr decodes ByteArrHtmlBody with the encoding getEncodingFromHtmlStr picks.
 * Errors are logged through MainUserControl.LogError and become empty or null values instead of
 * reaching the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Derives from ViewPresenter, not MailViewPresenter, and has its own private
    /// GetHtmlBodyFromByteArr and getEncodingFromHtmlStr. Here an unknown charset or code page is
    /// not replaced by UTF-8, unlike MailViewPresenter's version.
    /// </summary>
    internal class MailPropertyViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Name passed to MainUserControl.LogError; the constructor replaces the literal with the
        /// runtime type name.
        /// </summary>
        private string CLASS_NAME;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MailPropertyViewPresenter()
        {
            // The literal is assigned first so the catch below has a name to log with if reading
            // the type name fails.
            CLASS_NAME = "MailPropertyViewPresenter";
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
            Mail objMail = null;
            string strName = "";
            string strCategory = "";
            string strDescription = "";
            CustomProperty objCustomProperty = null;
            CustomPropertyGridClass objCustomPropertyGrideClass = null;
            try
            {
                // A null argument casts to null and skips everything, so null is returned. A
                // non-Mail argument throws InvalidCastException, which is logged and also gives
                // null.
                objMail = (Mail)p_objectToView;
                if (objMail != null)
                {
                    // Created only once the mail is known. From here on, an exception still
                    // returns this grid with the rows already added, because the finally block
                    // does not clear it.
                    objCustomPropertyGrideClass = new CustomPropertyGridClass();

                    #region Message Header

                    // Every row follows the same pattern: label, category and description come
                    // from resource keys and the value from the mail. The first four rows share
                    // the additional-info category.
                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_MSGHEADERID");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MSGHEADERID");
                    objCustomProperty = new CustomProperty(strName, objMail.InternetMessageID, true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_MSGCLASS");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MSGCLASS");
                    objCustomProperty = new CustomProperty(strName, objMail.MessageClass, true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_MSGSIZE");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MSGSIZE");
                    // Size goes into the grid as its Convert.ToString text, not as the raw value.
                    objCustomProperty = new CustomProperty(strName, Convert.ToString(objMail.Size), true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_MD5");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MD5");
                    objCustomProperty = new CustomProperty(strName, objMail.MD5, true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    // The SHA1 row is left out when the hash is null or empty, while the MD5 row
                    // above is always added, even empty.
                    if (!string.IsNullOrEmpty(objMail.SHA1))
                    {
                        strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_SHA1");
                        strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                        strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_SHA1");
                        objCustomProperty = new CustomProperty(strName, objMail.SHA1, true, true, strCategory, strDescription);
                        objCustomPropertyGrideClass.Add(objCustomProperty);
                    }

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_RECEIVED");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_DATES");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_RECEIVED");
                    // Both date rows hold the Convert.ToString text of the field rather than the
                    // field itself.
                    objCustomProperty = new CustomProperty(strName, Convert.ToString(objMail.ReceivedDateTime), true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_SENT");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_DATES");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_SENT");
                    objCustomProperty = new CustomProperty(strName, Convert.ToString(objMail.SentOn), true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_DELETED");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_DELETED");
                    // IsMailDeleted gives "Yes" or "No", or an empty string if reading the flag
                    // throws.
                    objCustomProperty = new CustomProperty(strName, IsMailDeleted(objMail), true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_ENCRYPTED");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_ENCRYPTED");
                    // The encrypted row is always added with an empty value; no mail field is read
                    // for it.
                    objCustomProperty = new CustomProperty(strName, "", true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_HASATTACHMENT");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_HASATTACHMENT");
                    // "Yes" when the attachment list has at least one entry, "No" when it is null
                    // or empty.
                    objCustomProperty = new CustomProperty(strName, HasAttachments(objMail), true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_IMPOERTANCE");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_IMPORTANCE");
                    // Importance 0, 1 and 2 become Low, Normal and High; any other number leaves
                    // the value empty.
                    objCustomProperty = new CustomProperty(strName, GetImportanceString(objMail.Importance), true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_READ");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_READ");
                    // IsMailRead inverts UnRead, so an unread mail shows "No" here.
                    objCustomProperty = new CustomProperty(strName, IsMailRead(objMail), true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    #endregion end of Message Header

                    #region Recepients
                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_TO");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_RECEPIENTS");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_TO");
                    // To is passed as one value, so all recipients share a single row; no row is
                    // added for CC or BCC.
                    objCustomProperty = new CustomProperty(strName, objMail.To, true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);
                    #endregion end of Recepients

                    #region Represent Sender
                    // The two represent-sender rows read the same SenderEmailAddress and
                    // SenderName as the sender-detail rows below.
                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_EMAIL");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_REPRESENTSENDER");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_EMAIL");
                    objCustomProperty = new CustomProperty(strName, objMail.SenderEmailAddress, true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_NAME");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_REPRESENTSENDER");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_NAME");
                    objCustomProperty = new CustomProperty(strName, objMail.SenderName, true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);
                    #endregion end of Represent Sender


                    #region Sender Detail
                    // This category shows the sender address twice, under the FROM and EMAIL
                    // labels, next to the name and address type.
                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_FROM");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_FROM");
                    objCustomProperty = new CustomProperty(strName, objMail.SenderEmailAddress, true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_NAME");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_NAME");
                    objCustomProperty = new CustomProperty(strName, objMail.SenderName, true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_ADDRESSTYPE");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_ADDRESSTYPE");
                    objCustomProperty = new CustomProperty(strName, objMail.SenderEmailType, true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_EMAIL");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_EMAIL");
                    objCustomProperty = new CustomProperty(strName, objMail.SenderEmailAddress, true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);
                    #endregion end of Sender Detail

                    #region Subject
                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_SUBJECT");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SUBJECT");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_SUBJECT");
                    objCustomProperty = new CustomProperty(strName, objMail.Subject, true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);
                    #endregion end of Subject

                    #region Body Detail
                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_BODY");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_BODYDETAIL");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_BODY");
                    // Plain body and RTF source are added as stored; RTFBody is not converted to
                    // text here.
                    objCustomProperty = new CustomProperty(strName, objMail.Body, true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTY_RTF");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_BODYDETAIL");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_RTF");
                    objCustomProperty = new CustomProperty(strName, objMail.RTFBody, true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);

                    strName = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_HTML");
                    strCategory = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_BODYDETAIL");
                    strDescription = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_HTML");

                    // HTMLBody wins when it has content. Otherwise the raw byte body is decoded,
                    // and if that fails too the row gets null.
                    string strHTMLBody = objMail.HTMLBody;
                    if(string.IsNullOrEmpty(strHTMLBody))
                    {
                        // This is the same object as objMail, cast again from the argument.
                        strHTMLBody = GetHtmlBodyFromByteArr(((Mail)p_objectToView));
                    }
                    objCustomProperty = new CustomProperty(strName, strHTMLBody, true, true, strCategory, strDescription);
                    objCustomPropertyGrideClass.Add(objCustomProperty);
                    #endregion end of Body Detail
                    #region Additional Internet Headers Details
                    // Extra internet headers are appended in the dictionary's enumeration order,
                    // under the fixed category "Internet Header Details", after all
                    // resource-labelled rows.
                    if (objMail.m_dictInternetHeaderProps != null && objMail.m_dictInternetHeaderProps.Count > 0)
                    {
                        foreach (KeyValuePair<string, ArrayList> entry in objMail.m_dictInternetHeaderProps)
                        {
                            ArrayList arrayList = entry.Value;
                            if (arrayList != null && arrayList.Count > 0)
                            {
                                // A header with several values becomes numbered rows; a header
                                // with one value keeps its bare key as the row name.
                                if (arrayList.Count > 1)
                                {
                                    // Counts only non-null values, so numbering has no gaps.
                                    // Values ["a", null, "b"] under key Received give Received_1 =
                                    // "a" and Received_2 = "b".
                                    int intTemp = 0;
                                    for (int i = 0; i < arrayList.Count; i++)
                                    {
                                        if (arrayList[i] != null)
                                        {
                                            intTemp++;
                                            // The numbered name is also used as the description.
                                            // These rows skip the Contains check that single
                                            // values get.
                                            objCustomProperty = new CustomProperty(entry.Key + "_" + intTemp.ToString(), arrayList[i], true, true, "Internet Header Details", entry.Key + "_" + intTemp.ToString());
                                            objCustomPropertyGrideClass.Add(objCustomProperty);
                                        }
                                    }
                                }
                                else
                                {
                                    // The single value is used even when it is null, because only
                                    // the list itself was checked.
                                    objCustomProperty = new CustomProperty(entry.Key, entry.Value[0], true, true, "Internet Header Details", entry.Key);
                                    // Skipped when the grid's Contains reports an equal property
                                    // already present.
                                    if (!objCustomPropertyGrideClass.Contains(objCustomProperty))
                                        objCustomPropertyGrideClass.Add(objCustomProperty);
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // A failure in any row stops the filling there; later rows are not added.
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            #region finally block
            finally
            {
                // Clears only locals; the grid itself is kept so it can be returned.
                p_objectToView = null;
                objMail = null;
                strName = null;
                strCategory = null;
                strDescription = null;
                objCustomProperty = null;
            }
            #endregion end of finally block
            // Null when the argument was null or not a Mail; otherwise the grid, which may be
            // partly filled.
            return objCustomPropertyGrideClass;
        }//eof InitViewDetails

        #region [ GetHtmlBodyFromByteArr ]
        /// <summary>
        /// Get HTML Body from byte array
        /// </summary>
        /// <param name="objMail"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetHtmlBodyFromByteArr(Mail objMail)
        {
            // Decodes the raw HTML bytes in two passes. A UTF-8 pass makes text for
            // getEncodingFromHtmlStr to read, then the original bytes are decoded again with the
            // encoding it picks. Returns null for a null mail, a null or empty byte array, or a
            // failed encoding lookup; that failure is logged under "GetHtmlBody".
            string strHtmlBody = null;
            UTF8Encoding utf8Encoding = null;
            Encoding enc = null;
            try
            {

                if (objMail != null)
                {
                    if (objMail.ByteArrHtmlBody != null && objMail.ByteArrHtmlBody.Length > 0)
                    {
                        //first convert it to string for getting the charset 
                        utf8Encoding = new UTF8Encoding();
                        // This UTF-8 text is used only to find the charset, so bytes in another
                        // encoding may decode wrongly here without affecting the result.
                        string actualStr = utf8Encoding.GetString(objMail.ByteArrHtmlBody);

                        // An exception from here, such as an unknown charset name, is caught below
                        // and leaves the result null.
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
        }//eof GetHtmlBodyFromByteArr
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
            // Chooses the encoding in priority order. A mail code page from 1 to 65535 wins; then
            // UTF-8 when the charset text contains "unicode" or is blank; then the charset name
            // itself. Example: InternetCodepage 1252 selects code page 1252 whatever the HTML
            // declares, while code page 0 with charset "iso-8859-1" selects that charset. There is
            // no catch here, so an unknown name or unsupported code page throws to the caller.
            Encoding enc = null;
            // getCharSet is called before the code page check, so it runs even when the code page
            // decides.
            string charSet = getCharSet(str);

            if (objMail.InternetCodepage > 0 && objMail.InternetCodepage <= 65535)
                enc = System.Text.Encoding.GetEncoding(objMail.InternetCodepage);
            else if (charSet.Contains("unicode") || charSet.Trim() == "")
                enc = Encoding.GetEncoding("utf-8");
            else
            {
                enc = System.Text.Encoding.GetEncoding(charSet);
            }

            return enc;
        }//eof getEncodingFromHtmlStr
        #endregion

        #region [ IsMailDeleted ]
        /// <summary>
        /// Compares the text of IsDeleted with "true", ignoring case: "True" gives "Yes", any other
        /// text or an empty one gives "No". p_objMail is not null-checked here because
        /// InitViewDetails already checked it. A failure is logged and yields an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string IsMailDeleted(Mail p_objMail)
        {
            string strDelete = string.Empty;
            try
            {
                string strCrDelete = Convert.ToString(((GenericMessageItem)p_objMail).IsDeleted);
                if (!string.IsNullOrEmpty(strCrDelete))
                {
                    if (strCrDelete.ToLower() == "true")
                    {
                        strDelete = "Yes";
                    }
                    else
                    {
                        strDelete = "No";
                    }
                }
                else
                {
                    strDelete = "No";
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsMailDeleted", ex);
            }
            return strDelete;
        }//eof IsMailDeleted
        #endregion

        #region [ HasAttachments ]
        /// <summary>
        /// Returns an empty string when the mail is null or reading the attachments throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string HasAttachments(Mail p_objMail)
        {
            string strAttachment = string.Empty;
            try
            {
                if (p_objMail != null)
                {
                    ArrayList arrAttachments = ((GenericMessageItem)p_objMail).Attachments;

                    if (arrAttachments != null && arrAttachments.Count > 0)
                    {
                        strAttachment = "Yes";
                    }
                    else
                    {
                        strAttachment = "No";
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "HasAttachments", ex);
            }
            return strAttachment;
        }//eof HasAttachments
        #endregion

        #region [ IsMailRead ]
        /// <summary>
        /// Reverses UnRead: "true" in any case gives "No" (not read), any other text "Yes". A null
        /// mail or an exception gives an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string IsMailRead(Mail p_objMail)
        {
            string strUnRead = string.Empty;
            try
            {
                if (p_objMail != null)
                {
                    string strCrUnRead = p_objMail.UnRead.ToString();
                    if (!string.IsNullOrEmpty(strCrUnRead))
                    {
                        if (strCrUnRead.ToLower() == "true")
                        {
                            strUnRead = "No";
                        }
                        else
                        {
                            strUnRead = "Yes";
                        }
                    }
                    else
                    {
                        strUnRead = "Yes";
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "IsMailRead", ex);
            }
            return strUnRead;
        }//eof IsMailRead
        #endregion

        #region [ GetImportanceString ]
        /// <summary>
        /// Matches on the decimal text of the number, so 0, 1 and 2 map to Low, Normal and High.
        /// Values such as 3 or -1 return an empty string. Internal, unlike the other helpers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetImportanceString(int p_Importance)
        {
            string strImportance = string.Empty;
            try
            {

                switch (p_Importance.ToString())
                {
                    case "0":
                        strImportance = "Low";
                        break;
                    case "1":
                        strImportance = "Normal";
                        break;
                    case "2":
                        strImportance = "High";
                        break;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetImportanceString", ex);
            }
            return strImportance;
        }//eof GetImportanceString
        #endregion
    }

}

/*
 * Defines an abstract base for presenters that turn an object into view data and trade results and
 * requests with outside subscribers through events. Each protected wrapper checks its event for a
 * subscriber, invokes it and returns a default (empty string, false or null) when there is none;
 * most wrappers also log and swallow a subscriber's exception. GetViewDetails runs the load chain
 * synchronously on the caller's thread: the DoWork handler asks the derived InitViewDetails for a
 * result, then passes it through the completion handler to OnLoadViewDetails. getCharSet and a
 * file-name cleaner are string helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net.Mail;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal abstract class ViewPresenter
    {
        #region Variables

        /// <summary>
        /// Starts as the base name but is replaced in the constructor by the runtime type name, so
        /// log entries name the concrete derived presenter.
        /// </summary>
        private string CLASS_NAME = "ViewPresenter";
        /// <summary>
        /// Its DoWork and RunWorkerCompleted handlers are attached in the constructor;
        /// GetViewDetails calls those handlers directly instead of starting the worker.
        /// </summary>
        protected BackgroundWorker m_bgworkerLoadView;

        #endregion

        #region Delegates

        /// <summary>
        /// Carries the path of a file that has been created, passed on through m_FileCreated.
        /// </summary>
        internal delegate void FileCreated(string p_filePath);

        public delegate string GetHighlightedHtmlBody(string p_HtmlBody);

        public delegate CoreDataTree.UI.MailPreview.HighlightTokens[] GetHighlightingTokesForField(string FieldName, string FieldValue);

        /// <summary>
        /// Receives the object built by InitViewDetails, or null when the load reports
        /// cancellation, and returns whether the view accepted it.
        /// </summary>
        internal delegate bool LoadViewDetails(object p_viewDetails);

        public delegate void NonHtmlBodyFound(string p_body);

        public delegate Dictionary<string, string> RequestGetTagDescription(string TagName, object p_itemID);

        public delegate object RequestItem(object p_itemID);

        /// <summary>
        /// Returns highlight tokens grouped under string keys, as handed back by
        /// m_OnGetHighlightTokens.
        /// </summary>
        public delegate Dictionary<string, CoreDataTree.UI.MailPreview.HighlightTokens[]> delegate_OnGetHighlightTokens();

        #endregion

        #region Events

        public event RequestItem OnRequestItem;

        public event RequestGetTagDescription OnRequestGetTagDescription;

        internal event LoadViewDetails OnLoadViewDetails;

        public event delegate_OnGetHighlightTokens OnGetHighlightTokens;

        public event GetHighlightedHtmlBody OnGetHighlightedHtmlBody;

        internal event FileCreated OnFileCreated;

        public event NonHtmlBodyFound OnNonHtmlBodyFound;

        public event GetHighlightingTokesForField onGetHighlightingTokesForField;

        #endregion


        #region Public Methods

        /// <summary>
        /// If setup throws, the error is logged rather than rethrown, so the instance can exist
        /// without a worker or handlers.
        /// </summary>
        public ViewPresenter()
        {
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                m_bgworkerLoadView = new BackgroundWorker();
                RegisterBgWorkerEvents(true);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }


        /// <summary>
        /// Trigger fired when Non-Html Body is found
        /// </summary>
        /// <param name="p_body"></param>
        protected virtual void m_NonHtmlBodyFound(string p_body)
        {
            // With no subscriber the body is dropped; there is no try/catch here, so a
            // subscriber's exception reaches the caller.
            if (OnNonHtmlBodyFound != null)
            {
                OnNonHtmlBodyFound(p_body);
            }
        }

        /// <summary>
        /// Wrapper for the GetHighlightHtmlBody event that is triggered from outside
        /// </summary>
        /// <param name="HtmlBody"></param>
        /// <returns></returns>
        protected virtual string m_GetHighlightedHtmlBody(string HtmlBody)
        {
            // Stays empty when nobody subscribes or the subscriber throws, so callers always
            // receive a non-null string in those cases.
            string strReturn = string.Empty;
            try
            {
                if (OnGetHighlightedHtmlBody != null)
                {
                    // With several subscribers, C# multicast invocation returns only the last
                    // subscriber's result.
                    strReturn = OnGetHighlightedHtmlBody(HtmlBody);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_GetHighlightedHtmlBody", ex);
            }
            return strReturn;
        }


        /// <summary>
        /// Wrapper for the LoadViewDetails Event that is trigerred from outside
        /// </summary>
        /// <param name="viewDetails"></param>
        protected virtual bool m_LoadViewDetails(object viewDetails)
        {
            // Returns false both when no view is subscribed and when the subscriber throws, so
            // callers cannot tell those cases apart.
            try
            {
                if (OnLoadViewDetails != null)
                {
                    return OnLoadViewDetails(viewDetails);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_LoadViewDetails", ex);
            }
            return false;
        }

        /// <summary>
        /// m_OnGetHighlightingTokesForField
        /// </summary>
        /// <param name="FieldName"></param>
        /// <param name="FieldValue"></param>
        protected virtual CoreDataTree.UI.MailPreview.HighlightTokens[] m_onGetHighlightingTokesForField(string FieldName, string FieldValue)
        {
            // Unlike most wrappers, this one has no try/catch, so subscriber exceptions propagate;
            // null means no subscriber.
            if (onGetHighlightingTokesForField != null)
            {
                return onGetHighlightingTokesForField(FieldName, FieldValue);
            }
            return null;
        }

        /// <summary>
        /// Wrapper for the OnGetHighlightTokens event, that is triggered from outside
        /// </summary>
        /// <returns></returns>
        protected virtual Dictionary<string, CoreDataTree.UI.MailPreview.HighlightTokens[]> m_OnGetHighlightTokens()
        {
            try
            {
                if (OnGetHighlightTokens != null)
                {
                    return OnGetHighlightTokens();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_OnGetHighlightTokens", ex);
            }
            // Null covers both a missing subscriber and a logged exception.
            return null;
        }


        /// <summary>
        /// Wrapper for File Creation Notification
        /// </summary>
        /// <param name="filePath"></param>
        protected virtual void m_FileCreated(string filePath)
        {
            // A subscriber's exception is logged and swallowed, so the code that created the file
            // carries on.
            try
            {
                if (OnFileCreated != null)
                {
                    OnFileCreated(filePath);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_FileCreated", ex);
            }
        }

        /// <summary>
        /// Wrapper for Notify that a request for an itemID's item was initiated
        /// </summary>
        /// <param name="itemID"></param>
        protected virtual object m_OnRequestItem(object itemID)
        {
            try
            {
                if (OnRequestItem != null)
                {
                    return OnRequestItem(itemID);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_OnRequestItem", ex);
            }
            // Callers must handle null, which means either no subscriber or a failed request.
            return null;

        }


        /// <summary>
        /// Wrapper for the get Descriptions of the Tags of this ListItem
        /// </summary>
        /// <param name="itemID"></param>
        /// <returns></returns>
        protected virtual Dictionary<string, string> m_OnRequestTagDescription(string TagName, object itemID)
        {
            try
            {
                if (OnRequestGetTagDescription != null)
                {
                    return OnRequestGetTagDescription(TagName, itemID);
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_OnRequestTagDescription", ex);
            }
            // Null means no subscriber or a logged failure; an empty dictionary can come only from
            // the subscriber.
            return null;
        }



        /// <summary>
        /// Derived presenters build the view data here; the returned object is what
        /// OnLoadViewDetails receives.
        /// </summary>
        internal abstract object InitViewDetails(object p_objectToView);

        #endregion

        #region Private Methods

        /// <summary>
        /// True attaches both handlers and false detaches them; pairing the calls prevents the same
        /// handler from being attached twice.
        /// </summary>
        private void RegisterBgWorkerEvents(bool register)
        {
            try
            {
                if (register == true)
                {
                    m_bgworkerLoadView.DoWork += m_bgworkerLoadView_DoWork;
                    m_bgworkerLoadView.RunWorkerCompleted += m_bgworkerLoadView_RunWorkerCompleted;
                }
                else
                {
                    m_bgworkerLoadView.DoWork -= m_bgworkerLoadView_DoWork;
                    m_bgworkerLoadView.RunWorkerCompleted -= m_bgworkerLoadView_RunWorkerCompleted;
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterBgWorkerEvents", ex);
            }
        }

        /// <summary>
        /// Wraps the object in DoWorkEventArgs and calls the DoWork handler directly, so
        /// InitViewDetails and OnLoadViewDetails both run before this method returns.
        /// </summary>
        public void GetViewDetails(object p_objectToView)
        {
            try
            {
                DoWorkEventArgs objDwArgs = new DoWorkEventArgs(p_objectToView);
                m_bgworkerLoadView_DoWork(m_bgworkerLoadView, objDwArgs);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnTabSelected", ex);
            }
        }

        private void m_bgworkerLoadView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // In the direct path, Cancelled mirrors DoWorkEventArgs.Cancel, which stays false
                // unless InitViewDetails's caller chain sets it.
                if (e.Cancelled == true)
                {
                    this.m_LoadViewDetails(null);
                    MainUserControl.LogError(CLASS_NAME, "m_bgworkerLoadView_RunWorkerCompleted", e.Error);
                }
                else
                {
                    // Hands the built object to the view; the bool the view returns is not used
                    // here.
                    this.m_LoadViewDetails(e.Result);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_bgworkerLoadView_RunWorkerCompleted", ex);
            }
            finally
            {
            }
        }

        private void m_bgworkerLoadView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // If InitViewDetails throws, the completion step is skipped and OnLoadViewDetails
                // is never raised for this request.
                e.Result = this.InitViewDetails(e.Argument);
                // Builds completion arguments by hand with a null error, copying the result and
                // the cancel flag, to imitate what a running worker would report.
                RunWorkerCompletedEventArgs workerArg = new RunWorkerCompletedEventArgs(e.Result, null, e.Cancel);
                this.m_bgworkerLoadView_RunWorkerCompleted(this.m_bgworkerLoadView, workerArg);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_bgworkerLoadView_DoWork", ex);
            }
        }


        /// <summary>
        /// Calls Replace on the argument directly, so filename must not be null. Example on
        /// Windows: "Re: Hi?" becomes "Re_ Hi_".
        /// </summary>
        private string RemoveInvalidCharsFromFileName(string filename)
        {
            // create the new string
            string saveFilename = filename;

            // iterate through the invalid chars
            foreach (char invalidFileChar in Path.GetInvalidFileNameChars())
            {
                // replace each char with an underscore
                saveFilename = saveFilename.Replace(invalidFileChar, '_');
            }
            // Caps the name at 250 characters; a 300-character input keeps its first 250, which
            // can cut off any extension.
            if (saveFilename.Length > 250)
            {
                saveFilename = saveFilename.Substring(0, 250);
            }

            // return the new filename
            return saveFilename;
        }

        /// <summary>
        /// 'Returns the Charset information from the Html String 
        /// </summary>
        /// <param name="p_strHtmlBody"></param>
        /// <returns></returns>
        protected string getCharSet(string p_strHtmlBody)
        {
            // Returned unchanged when the body is null, has no "charset=", or has no delimiter
            // after it.
            string returnValue = "";
            string lookFor = "charset=";

            try
            {
                if (p_strHtmlBody != null)
                {
                    // The search ignores case, so "CharSet=" in a meta tag also matches.
                    int startPos = p_strHtmlBody.IndexOf(lookFor, StringComparison.OrdinalIgnoreCase);
                    int endPos = -1;
                    int length = 0;
                    if (startPos != -1)
                    {
                        // Moves the start past "charset=" so that only the value is captured.
                        startPos = startPos + lookFor.Length;

                        // A double quote ends the value first, then a semicolon, then a space. For
                        // content="text/html; charset=utf-8", start points at 'u', the closing
                        // quote sits five characters later, and "utf-8" is returned.
                        endPos = p_strHtmlBody.IndexOf("\"", startPos + 1);
                        if (endPos == -1) endPos = p_strHtmlBody.IndexOf(";", startPos + 1);
                        if (endPos == -1) endPos = p_strHtmlBody.IndexOf(" ", startPos + 1);

                        // Requires a delimiter after the start, so a value running to the end of
                        // the string yields no result.
                        if (endPos != -1 && endPos > startPos)
                            length = endPos - startPos;

                        if (length > 0) returnValue = p_strHtmlBody.Substring(startPos, length);
                    }
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "getCharSet", ex);
            }
            return returnValue;
        }
        #endregion
    }
}

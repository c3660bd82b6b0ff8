/*
 * Shows one journal entry read-only. AssignValues clears the fields through ClearValues, casts the
 * input to a JournalItem, fills the header boxes, formats the duration, picks the body view
 * through AddBody and hands any attachments to an AttachmentPresenter that fills attachToolStrip.
 * When the presenter asks for an attachment's bytes, the control passes the request on through its
 * own EventGetSelectedAttachmentData, so the host must subscribe to supply the data. Each method
 * that does work catches exceptions and logs them through MainUserControl.LogError rather than
 * throwing. ChangeLanguage reloads the header label texts from ResourceFetcher.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.Journals
{
    public partial class DetailJournalControl : UserControl
    {
        #region Declarations

        /// <summary>
        /// Passed as the first argument to MainUserControl.LogError so that log entries name this
        /// control.
        /// </summary>
        private string CLASS_NAME = "DetailJournalControl";
        private AttachmentPresenter m_objAttachPresenter = null;
        /// <summary>
        /// Signature the host implements to return the bytes of the attachment with the given ID.
        /// </summary>
        public delegate byte[] GetAttachmentData(Object SelectedAttachmentID);
        public event GetAttachmentData EventGetSelectedAttachmentData;
        #endregion

        #region Constructors
        public DetailJournalControl()
        {
            InitializeComponent();
            attachToolStrip.Renderer = new MySystemRenderer();
            m_objAttachPresenter = new AttachmentPresenter();
            // Routes the presenter's data requests into the forwarding handler below. It is wired
            // in the constructor, so it is in place before AssignValues hands the presenter any
            // attachments.
            m_objAttachPresenter.EventGetSelectedAttachmentData += new AttachmentPresenter.GetAttachmentData(m_objAttachPresenter_EventGetSelectedAttachmentData);
        }
        #endregion

        #region Public Functions


        private void DetailJournalControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Forwards a presenter request to this control's subscriber and returns its bytes. It
        /// returns null when nobody subscribed or when the subscriber throws, and the exception is
        /// logged rather than passed back to the presenter.
        /// </summary>
        private byte[] m_objAttachPresenter_EventGetSelectedAttachmentData(Object SelectedAttachmentID)
        {

            string METHOD_NAME = "m_objAttachPresenter_EventGetSelectedAttachmentData";
            byte[] returnValue = null;
            try
            {
                // Raising an event with no subscribers would throw a NullReferenceException, so an
                // unsubscribed event yields null instead.
                if (EventGetSelectedAttachmentData != null)
                    returnValue = EventGetSelectedAttachmentData(SelectedAttachmentID);

            }
            catch (Exception ex)
            {

                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);

            }
            return returnValue;
        }

        /// <summary>
        /// This method clears all the text boxes in the control.
        /// </summary>
        internal void ClearValues()
        {
            string METHOD_NAME = "ClearValues";
            try
            {
                this.tbxEntryType.Text = "";
                this.tbxSubject.Text = "";
                this.tbxStart.Text = "";
                this.tbxDuration.Text = "";
                this.tbxCompany.Text = "";
                this.tbxCategory.Text = "";
                this.tbxContact.Text = "";
                webBrowser_Body.DocumentText = "";
                // Removes every item, including the designer's toolStripLabel1, so the previous
                // entry's attachments never remain.
                attachToolStrip.Items.Clear();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// This method assigns values to the controlls by taking the journal entry object as input.
        /// We also check for the attachments related to the journal entry.
        /// </summary>
        internal void AssignValues(Object p_ObjJournal)
        {
            string METHOD_NAME = "AssignValues";
            TORTEZA.SysMessagingItems.JournalItem objEntry = null;
            ArrayList objAttachments = null;
            string Duration = "";
            try
            {
                // Clearing comes first because most of the assignments below are conditional. A
                // field whose source is empty stays blank instead of showing the previous entry's
                // text.
                this.ClearValues();
                // A non-JournalItem throws InvalidCastException here. A null input passes the cast
                // but fails on .Attachments. Either error is caught below and leaves the fields
                // cleared.
                objEntry = (TORTEZA.SysMessagingItems.JournalItem)p_ObjJournal;
                objAttachments = objEntry.Attachments;

                if (objEntry.Private)
                    this.privatePictureBx.Visible = true;
                else
                    this.privatePictureBx.Visible = false;

                // Type wins over TypeDescription. If both are empty, the box stays blank.
                if (!String.IsNullOrEmpty(objEntry.Type))
                    this.tbxEntryType.Text = objEntry.Type;
                else if (!String.IsNullOrEmpty(objEntry.TypeDescription))
                    this.tbxEntryType.Text = objEntry.TypeDescription;
                if (!String.IsNullOrEmpty(objEntry.Subject))
                    this.tbxSubject.Text = objEntry.Subject.Trim();
                // DateTime.MinValue is treated as "no start", so the box stays empty.
                if (objEntry.Start != DateTime.MinValue)
                    this.tbxStart.Text = objEntry.Start.ToString();
                if (objEntry.Duration > 59)
                {
                    // For an integer Duration of 135, this gives 2 hours and a remainder of 15, so
                    // "2 hours 15 minutes". A value of 120 gives just "2 hours", and 60 gives "1
                    // hours".
                    Duration = (objEntry.Duration / 60).ToString() + " hours" + (objEntry.Duration % 60 != 0 ? " " + (objEntry.Duration % 60).ToString() + " minutes" : "");
                }
                else
                {
                    // Values below 60, including 0 and negatives, are shown as raw minutes, for
                    // example "45 minutes".
                    Duration = objEntry.Duration.ToString() + " minutes";
                }
                this.tbxDuration.Text = Duration;
                if (!String.IsNullOrEmpty(objEntry.Companies))
                    this.tbxCompany.Text = objEntry.Companies.Trim();
                if (!String.IsNullOrEmpty(objEntry.Categories))
                    this.tbxCategory.Text = objEntry.Categories.Trim();
                // ContactNames is preferred, and the raw Contacts string is the fallback.
                if (!String.IsNullOrEmpty(objEntry.ContactNames))
                    this.tbxContact.Text = objEntry.ContactNames.Trim();
                else if (!String.IsNullOrEmpty(objEntry.Contacts))
                    this.tbxContact.Text = objEntry.Contacts.Trim();
                AddBody(objEntry.Body, objEntry.HTMLBody, objEntry.BodyFormat);
                // The strip is shown only for a non-null list with at least one attachment, and
                // hidden otherwise.
                if (null != objAttachments && objAttachments.Count > 0)
                {
                    attachToolStrip.Visible = true;
                    // The presenter receives the strip by ref and adds the attachment items to it.
                    m_objAttachPresenter.AddAttachments(objAttachments, ref attachToolStrip);
                }
                else
                {
                    attachToolStrip.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // Nulling the parameter changes only the local copy of the reference. The caller's
                // object is untouched.
                p_ObjJournal = null;
                objEntry = null;
                objAttachments = null;

            }

        }
        /// <summary>
        /// This method checks for the body and adds the body to the control.
        /// </summary>
        public void AddBody(string PlainBody, string HTMLBody, int f_bodyType)
        {
            string METHOD_NAME = "AddBody";
            try
            {
                // Only format 2 shows the browser with HTMLBody. Formats 1, 3 and any other value
                // show PlainBody as plain Text in the rich text box. Each branch toggles both
                // controls so that exactly one of them is visible.
                switch (f_bodyType)
                {
                    case 1: //Plain body
                        this.richTextBoxBody.Visible = true;
                        this.webBrowser_Body.Visible = false;
                        this.richTextBoxBody.Text = PlainBody;
                        break;
                    case 2: //html body
                        this.richTextBoxBody.Visible = false;
                        this.webBrowser_Body.Visible = true;
                        this.webBrowser_Body.DocumentText = HTMLBody;
                        break;
                    case 3: // rtf body
                        this.richTextBoxBody.Visible = true;
                        this.webBrowser_Body.Visible = false;
                        this.richTextBoxBody.Text = PlainBody;
                        break;
                    default:
                        this.richTextBoxBody.Visible = true;
                        this.webBrowser_Body.Visible = false;
                        this.richTextBoxBody.Text = PlainBody;
                        break;

                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// This method is for the language change.
        /// </summary>
        internal void ChangeLanguage()
        {
            string METHOD_NAME = "ChangeLanguage";

            try
            {
                // Replaces the designer's default label texts with the strings for the current
                // language. The value boxes are not touched.
                lblHeader_Subject.Text = ResourceFetcher.JournalOtherProperty.JOURNAL_HEADER_SUBJECT;
                lblHeader_Attach.Text = ResourceFetcher.JournalOtherProperty.JOURNAL_HEADER_ATTACH;
                lblHeader_Category.Text = ResourceFetcher.JournalOtherProperty.JOURNAL_HEADER_CATEGORY;
                lblHeader_Company.Text = ResourceFetcher.JournalOtherProperty.JOURNAL_HEADER_COMPANY;
                lblHeader_Contact.Text = ResourceFetcher.JournalOtherProperty.JOURNAL_HEADER_CONTACT;
                lblHeader_Duration.Text = ResourceFetcher.JournalOtherProperty.JOURNAL_HEADER_DURATION;
                lblHeader_Entry.Text = ResourceFetcher.JournalOtherProperty.JOURNAL_HEADER_ENTRY;
                lblHeader_Start.Text = ResourceFetcher.JournalOtherProperty.JOURNAL_HEADER_START;
                
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion
    }
}

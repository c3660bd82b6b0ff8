/*
 * Lets the user view and edit a comment, and hands it back through events; the view is tied to a
 * CommentsViewPresenter. LoadViewDetails fills the rich text box from the passed object,
 * ResetControl clears and hides it again, and the Save button raises OnSubmitComments with the
 * current text. When the presenter raises its own OnGetComments, the view forwards the request to
 * its own OnGetComments subscribers and returns their answer. Each method logs and swallows its
 * exceptions through MainUserControl.LogError, so nothing reaches the caller.
 */
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using PrinoVex.Gadgets;
using System;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public partial class CommentsView : ViewUserControl
    {
        #region Class Methods and Events
        /// <summary>
        /// The constructor replaces this literal with the runtime type name, so logs and resource
        /// keys follow a subclass's name.
        /// </summary>
        string CLASS_NAME = "CommentsView";
        #endregion

        #region Constructor
        public CommentsView()
        {
            try
            {
                // Set before InitializeComponent so that an error raised while building the
                // controls is logged under the runtime type name.
                CLASS_NAME = Convert.ToString(GetType().Name);
                InitializeComponent();
                Dock = DockStyle.Fill;
            }
            catch (Exception exc)
            {
                // A failure here is only logged, and the control is still created, possibly with
                // some child controls not yet built.
                MainUserControl.LogError(CLASS_NAME, "Constructor", exc);
            }
        }
        #endregion

        #region abstract class implementations

        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new CommentsViewPresenter();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", exc);
            }
        }

        #endregion

        #region Load the class methods and events that are dependant on the Presenter 
        /// <summary>
        /// Raised by the Save button with the box's text; if no handler is attached, nothing
        /// happens.
        /// </summary>
        public event SubmitComments OnSubmitComments;
        public delegate void SubmitComments(string p_strComment);

        /// <summary>
        /// Asked whenever the presenter requests the current comment; with several handlers, only
        /// the last handler's return value is used.
        /// </summary>
        public event GetComments OnGetComments;
        public delegate string GetComments();

        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool blnRes = false;
            string strComment = string.Empty;
            try
            {
                SetNoPreviewImage();

                // Convert.ToString turns a null argument into an empty string, so null and empty
                // both leave an empty box, and the method still returns true.
                strComment = Convert.ToString(p_viewDetails);
                // All three controls are made visible again here because ResetControl hides them.
                tableLayoutPanel_Main.Visible = true;
                panel_Bottom.Visible = true;
                m_richTextBoxComments.Visible = true;
                if (!string.IsNullOrEmpty(strComment))
                {
                    m_richTextBoxComments.Text = strComment;
                }
                else
                {
                    m_richTextBoxComments.Text = "";
                }

                blnRes = true;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", exc);
            }
            finally
            {
                p_viewDetails = null;
                strComment = null;
            }
            return blnRes;
        }
        /// <summary>
        /// Undoes LoadViewDetails: clears the text and hides the box, the bottom panel and the
        /// layout panel before the base reset runs.
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                if (m_richTextBoxComments != null)
                {
                    m_richTextBoxComments.Text = string.Empty;
                    m_richTextBoxComments.Visible = false;
                }

                if (panel_Bottom != null)
                    panel_Bottom.Visible = false;
                tableLayoutPanel_Main.Visible = false;
                base.ResetControl();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", exc);
            }
        }

        protected override void RegisterEvents_Presenter(bool p_register)
        {
            try
            {
                // The base registration runs first in both directions; then this view's handler is
                // added to or removed from the presenter's OnGetComments.
                base.RegisterEvents_Presenter(p_register);
                // Removal works with a new delegate because delegates compare equal by target and
                // method; if the presenter is not a CommentsViewPresenter, the cast yields null
                // and the exception is only logged.
                if (p_register)
                {
                    ((ObjViewPresenter as CommentsViewPresenter)).OnGetComments += new CommentsViewPresenter.GetComments(CommentsView_OnGetComments);
                }
                else
                {
                    ((ObjViewPresenter as CommentsViewPresenter)).OnGetComments -= new CommentsViewPresenter.GetComments(CommentsView_OnGetComments);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_Presenter", exc);
            }
        }

        internal override void OnLanguageChanged()
        {
            string strName = string.Empty;
            try
            {


                // The key joins the runtime class name and the button name, then upper-cases it;
                // for example, CommentsView and btnSubmit give COMMENTSVIEW_BTNSUBMIT.
                strName = CLASS_NAME + "_" + btnSubmit.Name;
                btnSubmit.Text = ResourceFetcher.GetStringValue(strName.ToUpper());

            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", exc);
            }
            finally
            { strName = null; }
        }
        #endregion

        #region Class Events
        /// <summary>
        /// Returns null when nobody subscribes to OnGetComments or a handler throws, so the
        /// presenter can receive null.
        /// </summary>
        private string CommentsView_OnGetComments()
        {
            try
            {
                if (OnGetComments != null)
                    return OnGetComments();

            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "CommentsView_OnGetComments", exc);
            }
            return null;
        }
        #endregion

        #region Class Methods
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // Only null or empty text is rejected; text made only of spaces or line breaks
                // passes and is submitted.
                if (string.IsNullOrEmpty(m_richTextBoxComments.Text))
                {
                    // After the alert the method returns, so OnSubmitComments is not raised for an
                    // empty box.
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, ResourceFetcher.UTIL_MSG.UTIL_MSG_PLEASE_ADD_COMMENTS, PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.Information);
                    return;
                }
                if (OnSubmitComments != null)
                    OnSubmitComments(m_richTextBoxComments.Text);
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "btnSubmit_Click", exc);
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Explicitly disposes only the rich text box, and logs any error.
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                if (m_richTextBoxComments != null)
                    m_richTextBoxComments.Dispose();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", exc);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call, while
            // DisposeMembers runs in both cases; its errors are caught, so base.Dispose is always
            // reached.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DisposeMembers();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", exc);
            }
            base.Dispose(disposing);
        }
        #endregion


    }
}

/*
 * Shows message header text in a read-only rich text box; the view is tied to a
 * MessageHeaderViewPresenter. LoadViewDetails hides the box, then fills and shows it only for a
 * non-null argument, and ResetControl clears and hides it again. Every method logs and swallows
 * its exceptions through MainUserControl.LogError.
 */
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using PrinoVex.Gadgets;
using System;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    internal partial class MessageHeaderView : ViewUserControl
    {
        #region Class Methods and Events
        private string CLASS_NAME = "MessageHeaderView";
        #endregion
        #region Constructor
        public MessageHeaderView()
        {
            try
            {
                // The literal is replaced by the runtime type name before InitializeComponent, so
                // constructor errors are logged under the actual class.
                CLASS_NAME = Convert.ToString(GetType().Name);
                InitializeComponent();
                Dock = DockStyle.Fill;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exc);
            }
        }
        #endregion
        #region abstract class implementations

        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new MessageHeaderViewPresenter();

            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", exc);
            }
        }

        #endregion

        #region Load the class methods and events that are dependant on the Presenter 
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool blnRes = false;
            string strMesssage = string.Empty;
            try
            {
                SetNoPreviewImage();

                // Hidden first, so a null argument leaves nothing on screen and the method returns
                // false.
                txtMessageHeader.Visible = false;
                if (p_viewDetails == null)
                    return blnRes;

                txtMessageHeader.Visible = true;
                strMesssage = Convert.ToString(p_viewDetails);
                // Assigned through Text rather than Rtf, so the value is shown as plain text; an
                // empty string still shows the box and returns true.
                txtMessageHeader.Text = strMesssage;
                blnRes = true;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", exc);
            }
            finally
            {
                p_viewDetails = null;
                strMesssage = null;
            }
            return blnRes;
        }

        /// <summary>
        /// Clears the text as well as hiding the box, so an earlier header is gone before the base
        /// reset runs.
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                txtMessageHeader.Visible = false;
                txtMessageHeader.Text = string.Empty;
                base.ResetControl();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", exc);
            }
        }
        #endregion

        #region Dispose
        protected void DisposeMembers()
        {
            try
            {
                if (txtMessageHeader != null)
                    txtMessageHeader.Dispose();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", exc);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when disposing is true, while the rich text
            // box is disposed in both cases; its errors are logged, so base.Dispose is always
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

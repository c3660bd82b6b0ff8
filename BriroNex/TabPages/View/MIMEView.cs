/*
 * Shows an email's MIME source as read-only text in a borderless white RichTextBox that fills the
 * control. createPresenter supplies a MIMEViewPresenter as ObjViewPresenter. LoadViewDetails fills
 * the box from whatever object it receives. ResetControl empties and hides the box before the base
 * reset. Each method logs its own exceptions through MainUserControl.LogError under CLASS_NAME
 * instead of letting them escape. Dispose releases the designer components and the text box before
 * the base disposal.
 */
#region NameSpaces

using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SysMVPCommon;
using TORTEZA.SysMessagingItems;
using TORTEZA.Log;
using SysLogger;
using MailExaminer.UserControls;

#endregion NameSpaces

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// This control displays the MIME view of the email.
    /// </summary>
    internal class MIMEView : ViewUserControl
    {
        #region Variables

        private string CLASS_NAME; // This is used for Log management
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox txtMIMEView;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public MIMEView()
        {
            // Set to a literal first so the catch below has a name to log if anything after it
            // throws; it is then replaced with the runtime type name, which for a subclass differs
            // from this literal.
            CLASS_NAME = "MIMEView";
            try
            {
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                InitializeComponent();
                this.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        #endregion Constructor


        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new MIMEViewPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", ex);
            }
        }

        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool b_blnFlag = false;

            try
            {
                // The box is hidden before the null check, so a null input leaves no stale text
                // from the previous load visible and returns false.
                SetNoPreviewImage();
                txtMIMEView.Visible = false;

                if (p_viewDetails == null)
                    return b_blnFlag;

                txtMIMEView.Visible = true;

                // Convert.ToString gives the string form of any object, so a MIME string is shown
                // as is and any other type shows whatever its ToString returns.
                txtMIMEView.Text = Convert.ToString(p_viewDetails);

                b_blnFlag = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
            }
            finally
            {
                // Clears only this method's copy of the reference; the caller's object is
                // untouched.
                p_viewDetails = null;
            }

            return b_blnFlag;
        }

        /// <summary>
        /// ResetControl method used to Reset the controls
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                txtMIMEView.Visible = false;
                txtMIMEView.Text = string.Empty;

                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }

        /// <summary>
        /// This method is used to Dispose Member controls
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                if (txtMIMEView != null) txtMIMEView.Dispose();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal, but DisposeMembers
            // below runs on both the disposing and non-disposing paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            try
            {
                DisposeMembers();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", ex);
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtMIMEView = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            this.txtMIMEView.BackColor = System.Drawing.Color.White;
            this.txtMIMEView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMIMEView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMIMEView.Location = new System.Drawing.Point(0, 0);
            this.txtMIMEView.Margin = new System.Windows.Forms.Padding(0);
            this.txtMIMEView.Name = "txtMIMEView";
            this.txtMIMEView.ReadOnly = true;
            this.txtMIMEView.Size = new System.Drawing.Size(0, 0);
            this.txtMIMEView.TabIndex = 0;
            this.txtMIMEView.Text = "";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.Controls.Add(this.txtMIMEView);
            this.Name = "MIMEView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);
        }
    }
}

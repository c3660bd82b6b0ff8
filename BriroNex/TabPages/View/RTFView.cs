/*
 * Shows rich text in a read-only, borderless RichTextBox: LoadViewDetails converts the object it
 * is given to a string and assigns it as RTF, showing the box only when that string has content.
 * createPresenter attaches an RTFViewPresenter, ResetControl clears and hides the box, and Dispose
 * releases it. Failures in each step are logged through MainUserControl.LogError rather than
 * thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using TORTEZA.MailExaminerCommon;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using MessagingHelper;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    #region Methods

    internal class RTFView : ViewUserControl
    {
        #region DataMembers

        /// <summary>
        /// Replaced in the constructor by the runtime type name, which a readonly field allows only
        /// there.
        /// </summary>
        private readonly string CLASS_NAME = "RTFView";
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox richTextBox_RTFView;
       
        #endregion
        public RTFView()
        {
            try
            {
                // Set before InitializeComponent so a failure there is logged under the actual
                // type name, which for a subclass differs from RTFView.
                CLASS_NAME = Convert.ToString(this.GetType().Name);
                InitializeComponent();
                // Makes the whole view fill its parent, on top of the text box filling the view.
                this.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new RTFViewPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", ex);
            }
        }

        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool return_value = false;
            string strRTFText = string.Empty;
            try
            {
                SetNoPreviewImage();
                // Hidden at the start of every load, so the box appears only when new text is
                // actually assigned.
                richTextBox_RTFView.Visible = false;
                //Nothing found to show. Please return without any showing.
                if (p_viewDetails == null)
                    return return_value;

                // Convert.ToString turns any object into text; an empty result leaves the box
                // hidden but still returns true, unlike null input, which returns false.
                strRTFText = Convert.ToString(p_viewDetails);
                if (!string.IsNullOrEmpty(strRTFText))
                {
                    richTextBox_RTFView.Visible = true;
                    // Text that is not valid RTF makes this setter throw; the exception is logged
                    // and false is returned.
                    richTextBox_RTFView.Rtf = strRTFText;  
                    
                }
                return_value = true;

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
            }
            finally
            {
                p_viewDetails = null;
                strRTFText = null;
            }
            return return_value;
        }

        internal override void ResetControl()
        {
            try
            {
                // Clearing the text drops the previous document before the box is hidden.
                richTextBox_RTFView.Text = string.Empty;
                richTextBox_RTFView.Visible = false;
                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }

        #region Dispose

        protected void DisposeMembers()
        {
            try
            {
                if (richTextBox_RTFView != null)
                    richTextBox_RTFView.Dispose();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            try
            {
                // Wrapped so a failure there is logged and base.Dispose still runs.
                DisposeMembers();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", ex);
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.richTextBox_RTFView = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox_RTFView
            // 
            this.richTextBox_RTFView.BackColor = System.Drawing.Color.White;
            this.richTextBox_RTFView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_RTFView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox_RTFView.Location = new System.Drawing.Point(0, 0);
            this.richTextBox_RTFView.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox_RTFView.Name = "richTextBox_RTFView";
            this.richTextBox_RTFView.ReadOnly = true;
            this.richTextBox_RTFView.Size = new System.Drawing.Size(150, 150);
            this.richTextBox_RTFView.TabIndex = 1;
            this.richTextBox_RTFView.Text = "";

            // 
            // RTFView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.richTextBox_RTFView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RTFView";
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion

}

/*
 * Previews a calendar item by hosting a DetailCalendarView docked to fill this control.
 * LoadViewDetails makes sure the viewer is attached, clears it, and passes it the item together
 * with the tokens from GetHighlightToken. It returns true only when every step finishes without an
 * exception. When the viewer asks for an attachment's bytes, the handler looks up the attachment
 * through m_OnRequestItem and returns its contents. Errors are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;
using Logger;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Widgets.BriroNex.BriroNex;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using SysPreviewControls.UserControls.Task;
namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public class NormalCalendarView : ViewUserControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public viewer instance. Its tag-list setting comes from MessageClass, not from the
        /// designer value.
        /// </summary>
        public DetailCalendarView calendarsViewUserControl1;
        public NormalCalendarView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the viewer and sets IsTagListShow to
            // false.
            calendarsViewUserControl1.IsTagListShow = MessageClass.ShowTagListInContrl;
        }

        #region Overriding functions

        protected override void createPresenter()
        {
            // This method has no try/catch, so a failing presenter constructor throws to the
            // caller.
            ObjViewPresenter = new NormalCalendarViewPresenter();
        }

        override internal bool LoadViewDetails(object p_viewDetails)
        {
            bool returnResult = false;
            Dictionary<string, CoreDataTree.UI.MailPreview.HighlightTokens[]> dictAdvancedSearchParams = null;
            try
            {

                SetNoPreviewImage();

                // Display Viewer
                if (!Controls.Contains(calendarsViewUserControl1))
                {
                    // Adds the viewer only when it is not already a child, so repeated loads do
                    // not add it twice.
                    Controls.Add(calendarsViewUserControl1);
                }

                calendarsViewUserControl1.ClearValues();

                dictAdvancedSearchParams = GetHighlightToken();

                // The highlight tokens are passed in alongside the item.
                calendarsViewUserControl1.AssignValues(p_viewDetails, dictAdvancedSearchParams);

                // Reached only when every earlier step succeeded; any exception leaves the result
                // false.
                returnResult = true;

            }
            catch (Exception exp)
            {
                MainUserControl.LogError("NormalCalendarView", "LoadViewDetails", exp);
            }
            finally
            {

                // Clears only the method's own copy of the reference.
                p_viewDetails = null;
            }
            return returnResult;
        }

        /// <summary>
        /// Reset view controls
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                // The viewer is cleared before base.ResetControl runs. Unlike the journal and
                // contact views, it stays in Controls. An exception in either step is logged.
                calendarsViewUserControl1.ClearValues();

                base.ResetControl();

            }
            catch (Exception exp)
            {
                MainUserControl.LogError("NormalCalendarView", "ResetControl", exp);
            }
        }

        /// <summary>
        /// The event to get attachment data to be displayed.
        /// </summary>
        /// <param name="SelectedAttachmentID"></param>
        private byte[] calendarsViewUserControl1_EventGetSelectedAttachmentData(object SelectedAttachmentID)
        {
            try
            {
                // m_OnRequestItem resolves the ID to an item. A null result or a non-Attachment
                // result throws; the exception is logged and null is returned to the viewer.
                Attachment attachment = (Attachment)m_OnRequestItem(SelectedAttachmentID);
                return attachment.AsArray;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("NormalCalendarView", "calendarsViewUserControl1_EventGetSelectedAttachmentData", exp);
            }
            return null;
        }

        /// <summary>
        /// Disposes the members
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {

                // Disposes the viewer directly when the field is set; Dispose calls this method.
                if (this.calendarsViewUserControl1 != null) this.calendarsViewUserControl1.Dispose();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("NormalCalendarView", "  DisposeMembers", exp);
            }
        }

        /// <summary>
        /// Refresh the controls after the language change
        /// </summary>
        internal override void OnLanguageChanged()
        {
            try
            {
                base.OnLanguageChanged();

                if (this.calendarsViewUserControl1 != null)
                {
                    calendarsViewUserControl1.ChangeLanguage(); //To handle the langauage change
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("NormalCalendarView", "OnLanguageChanged", exp);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Disposes the components container, then the viewer through DisposeMembers, then the base
        /// control. A logged failure in DisposeMembers does not stop base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DisposeMembers();
            }
            catch (Exception exp)
            {
                MainUserControl.LogError("NormalCalendarView", "  Dispose", exp);
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Docks the viewer to fill and hooks its attachment-data request to the handler above,
        /// which is how attachment bytes reach it.
        /// </summary>
        private void InitializeComponent()
        {
            this.calendarsViewUserControl1 = new DetailCalendarView();
            this.SuspendLayout();
            // 
            // calendarsViewUserControl1
            // 
            this.calendarsViewUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendarsViewUserControl1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.calendarsViewUserControl1.IsDisplayed = false;
            this.calendarsViewUserControl1.IsTagListShow = false;
            this.calendarsViewUserControl1.Location = new System.Drawing.Point(0, 0);
            this.calendarsViewUserControl1.Margin = new System.Windows.Forms.Padding(0);
            this.calendarsViewUserControl1.Name = "calendarsViewUserControl1";
            this.calendarsViewUserControl1.Size = new System.Drawing.Size(0, 0);
            this.calendarsViewUserControl1.TabIndex = 0;
            this.calendarsViewUserControl1.ViewContainer = null;
            this.calendarsViewUserControl1.ViewParent = null;
            this.calendarsViewUserControl1.EventGetSelectedAttachmentData += new DetailCalendarView.GetSelectedAttachmentData(this.calendarsViewUserControl1_EventGetSelectedAttachmentData);
            // 
            // NormalCalendarView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.calendarsViewUserControl1);
            this.Name = "NormalCalendarView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);

        }
    }
}

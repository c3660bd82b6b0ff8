/*
 * Previews a contact by hosting a DetailContactView docked to fill this control. LoadViewDetails
 * re-attaches the detail view when ResetControl has removed it, clears it, and returns the result
 * of AssignValues, which receives the item and the highlight tokens. ResetControl runs on the
 * control's thread, detaches every child control and clears the detail view. Dispose disposes the
 * detail view itself and then nulls the field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Widgets.BriroNex.BriroNex;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using SysPreviewControls.UserControls.Contacts;
namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public class NormalContactView : ViewUserControl
    {
        /// <summary>
        /// Label written into log entries by createPresenter and LoadViewDetails.
        /// </summary>
        string CLASS_NAME;
        private System.ComponentModel.IContainer components = null;
        DetailContactView ObjDetailContactView;

        /// <summary>
        /// needed to invoke.
        /// </summary>
        internal delegate void UpdateUI();

        public NormalContactView()
        {
            CLASS_NAME = "NormalContactView";

            // An exception from InitializeComponent is dropped without logging.
            try
            {

                InitializeComponent();
            }
            catch (Exception)
            {
            }

        }
        protected override void createPresenter()
        {
            const string METHOD_NAME = "createPresenter";

            try
            {
                ObjViewPresenter = new NormalContactViewPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
        }

        override internal bool LoadViewDetails(object p_viewDetails)
        {
            const string METHOD_NAME = "LoadViewDetails";
            bool returnResult = false;
            Dictionary<string, CoreDataTree.UI.MailPreview.HighlightTokens[]> dictAdvancedSearchParams = null;
            try
            {
                SetNoPreviewImage();
                // Display Viewer
                if (!Controls.Contains(ObjDetailContactView))
                {
                    Controls.Add(ObjDetailContactView);
                }

                ObjDetailContactView.ClearValues();

                dictAdvancedSearchParams = GetHighlightToken();

                // The return value comes from the detail view itself. An exception leaves it
                // false.
                returnResult = ObjDetailContactView.AssignValues(p_viewDetails, dictAdvancedSearchParams);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {

                p_viewDetails = null;
                dictAdvancedSearchParams = null;
            }
            return returnResult;
        }

        /// <summary>
        /// Refresh the controls after the language change
        /// </summary>
        internal override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            // Passes the currently selected language explicitly. No try/catch surrounds this call,
            // so exceptions reach the caller.
            ObjDetailContactView.ChangeLanguage(ResourceMapper.SelectedLanguage);
        }

        /// <summary>
        /// Reset view controls
        /// </summary>
        internal override void ResetControl()
        {
            // Off the creating thread, Invoke calls ResetControl again on that thread.
            if (InvokeRequired)
            {
                Invoke(new UpdateUI(ResetControl));
            }
            else
            {
                base.ResetControl();

                if (Controls.Contains(ObjDetailContactView))
                {
                    // Removes every child control. LoadViewDetails adds the detail view back on
                    // the next load.
                    Controls.Clear();
                }
                ObjDetailContactView.ClearValues();
            }
        }



        /// <summary>
        /// The detail view is disposed here directly. ResetControl may have detached it from
        /// Controls, and then base.Dispose would not reach it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                if (ObjDetailContactView != null)
                {
                    ObjDetailContactView.Dispose();
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // The field is nulled even when Dispose threw; that exception is dropped silently.
                ObjDetailContactView = null;
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Docks the detail view to fill, with a 2-pixel margin, and adds it as the only child
        /// control.
        /// </summary>
        private void InitializeComponent()
        {
            this.ObjDetailContactView = new DetailContactView();
            this.SuspendLayout();
            // 
            // ObjDetailContactView
            // 
            this.ObjDetailContactView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObjDetailContactView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ObjDetailContactView.IsDisplayed = false;
            this.ObjDetailContactView.Location = new System.Drawing.Point(0, 0);
            this.ObjDetailContactView.Margin = new System.Windows.Forms.Padding(2);
            this.ObjDetailContactView.Name = "ObjDetailContactView";
            this.ObjDetailContactView.Size = new System.Drawing.Size(0, 0);
            this.ObjDetailContactView.TabIndex = 0;
            this.ObjDetailContactView.ViewContainer = null;
            this.ObjDetailContactView.ViewParent = null;
            // 
            // NormalContactView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.Controls.Add(this.ObjDetailContactView);
            this.Name = "NormalContactView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);

        }

    }
}

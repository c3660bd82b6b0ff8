/*
 * Shows a journal item in the preview area by hosting one DetailJournalView docked to fill this
 * control. LoadViewDetails re-attaches the detail view when ResetControl has removed it, clears
 * it, and then hands it the item. ResetControl moves itself onto the control's thread, detaches
 * every child control and clears the detail view. createPresenter and LoadViewDetails log their
 * exceptions instead of letting them out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.BriroNex;
using SysPreviewControls.UserControls.Journal;
namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public class JournalView : ViewUserControl
    {
        /// <summary>
        /// Label written into log entries by createPresenter and LoadViewDetails.
        /// </summary>
        string CLASS_NAME;
        private System.ComponentModel.IContainer components = null;
        DetailJournalView detailJournalView1;


        /// <summary>
        /// needed to invoke.
        /// </summary>
        internal delegate void UpdateUI();

        public JournalView()
        {
            CLASS_NAME = "TaskView";

            InitializeComponent();

        }
        protected override void createPresenter()
        {
            const string METHOD_NAME = "createPresenter";

            try
            {
                ObjViewPresenter = new JournalViewPresenter();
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

                // ResetControl can take the detail view out of Controls, so it is added back here,
                // and only when it is missing.
                if (!Controls.Contains(detailJournalView1))
                {
                    Controls.Add(detailJournalView1);
                }

                // Clears values left from the previously shown item before the new item is
                // assigned.
                detailJournalView1.ClearValues();

                dictAdvancedSearchParams = GetHighlightToken();

                detailJournalView1.AssignValues(p_viewDetails);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {

                // These assignments only touch the method's own copies; the caller's reference to
                // the item is unchanged.
                p_viewDetails = null;
                dictAdvancedSearchParams = null;
            }
            return returnResult;
        }

        internal override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            detailJournalView1.ChangeLanguage();
        }

        /// <summary>
        /// Reset view controls
        /// </summary>
        internal override void ResetControl()
        {
            // Off the creating thread, Invoke calls ResetControl again on that thread, and that
            // second call runs the else branch.
            if (InvokeRequired)
            {
                Invoke(new UpdateUI(ResetControl));
            }
            else
            {
                base.ResetControl();

                if (Controls.Contains(detailJournalView1))
                {
                    // Clear removes every child control, not only the detail view. The field still
                    // holds the instance, so ClearValues below still reaches it.
                    Controls.Clear();
                }
                detailJournalView1.ClearValues();
            }
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }




        /// <summary>
        /// Builds the detail view with the same background colour as the host and docks it to fill.
        /// SuspendLayout and ResumeLayout(false) group the property changes into one layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.detailJournalView1 = new DetailJournalView();
            this.SuspendLayout();
            // 
            // detailJournalView1
            // 
            this.detailJournalView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.detailJournalView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailJournalView1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.detailJournalView1.IsDisplayed = false;
            this.detailJournalView1.Location = new System.Drawing.Point(0, 0);
            this.detailJournalView1.Margin = new System.Windows.Forms.Padding(0);
            this.detailJournalView1.Name = "detailJournalView1";
            this.detailJournalView1.Size = new System.Drawing.Size(0, 0);
            this.detailJournalView1.TabIndex = 0;
            this.detailJournalView1.ViewContainer = null;
            this.detailJournalView1.ViewParent = null;
            // 
            // JournalView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.detailJournalView1);
            this.Name = "JournalView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);

        }

    }
}
